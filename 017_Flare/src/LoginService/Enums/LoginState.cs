namespace Flare.LoginService.Enums
{
    /// <summary>
    /// Login lifecycle; Initial comes before LoginReady.
    /// </summary>
    public enum LoginState
    {
        Initial,
        LoginReady,
        LoggedOut,
        LoginInProgress,
        LoggedIn,
        LogoutInProgress,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Idle,
        UNINIT,
        Loading,
        LoginSettings,
        Logoff,
        MonitoringLogout,
        NetworkLost,
        Ready,
        ResumeLogin,
        ResumingSession,
        LOGGED_IN = LoggedIn,
        LOGGING_IN = LoginInProgress,
        LOGGING_OUT = LogoutInProgress,
        Logged = LoggedIn,
        Logging = LoginInProgress,
        LoggingIn = LoginInProgress,
        LoggingOut = LogoutInProgress,
        Login = LoginReady,
        Logout = LoggedOut,
        NONE = Initial,
        NOT_LOGGED_IN = LoggedOut,
        None = Initial,
        NotLogged = LoggedOut,
        NotLoggedIn = LoggedOut,
        SignedIn = LoggedIn,
        SignedOut = LoggedOut,
        Undefined = Initial
    }
}
