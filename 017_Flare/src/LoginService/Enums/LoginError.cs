namespace Flare.LoginService.Enums
{
    /// <summary>
    /// Login results; SparkSuccess is first, so the default value reads as success.
    /// </summary>
    public enum LoginError
    {
        SparkSuccess,
        SparkRegisterFailed,
        SparkLoginFailed,
        SparkLogoutFailed,
        SparkNetworkError,
        SparkLoginTimeout,
        SparkMultipleLogin
    }
}
