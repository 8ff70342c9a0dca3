namespace Flare.SessionService.Enums
{
    /// <summary>
    /// Call outcome; CallSuccess is the default value.
    /// </summary>
    public enum SessionError
    {
        CallSuccess,
        CallNoAnswer,
        CallNoSuchUser,
        CallServiceUnavailable
    }
}
