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
        CallServiceUnavailable,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        None = CallSuccess
    }
}
