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
        SparkMultipleLogin,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        HostNotFound,
        INTERNAL_ERROR,
        InvalidCredential,
        DeviceRegError = SparkRegisterFailed,
        LOGIN_INVALID = SparkLoginFailed,
        LOGOUT_INVALID = SparkLogoutFailed,
        NONE = SparkSuccess,
        None = SparkSuccess,
        ServerUnreachable = SparkNetworkError
    }
}
