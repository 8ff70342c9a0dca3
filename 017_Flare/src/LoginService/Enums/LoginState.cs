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
        LogoutInProgress
    }
}
