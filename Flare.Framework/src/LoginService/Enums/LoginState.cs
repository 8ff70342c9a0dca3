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
        LoginSettings,
        Logoff,
        MonitoringLogout,
        NetworkLost,
        ResumeLogin,
        ResumingSession,
        LOGGED_IN = LoggedIn,
        LOGGING_IN = LoginInProgress,
        LOGGING_OUT = LogoutInProgress,
        Loading = Initial,
        Logged = LoggedIn,
        Logging = LoginInProgress,
        LoggingIn = LoginInProgress,
        LoggingOut = LogoutInProgress,
        Login = LoginReady,
        // MainFlareView.MainWindow's name of the state before the first change ("the initial state").
        Logout = Initial,
        NONE = Initial,
        NOT_LOGGED_IN = LoggedOut,
        None = Initial,
        NotLogged = LoggedOut,
        NotLoggedIn = LoggedOut,
        Ready = LoginReady,
        SignedIn = LoggedIn,
        SignedOut = LoggedOut,
        UNINIT = LoginReady,
        Undefined = Initial
    }
}
