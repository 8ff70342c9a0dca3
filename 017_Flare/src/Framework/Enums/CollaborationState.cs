namespace Flare.Framework.Enums
{
    public enum CollaborationState
    {
        UnknownOrError,
        GloballyNotSupported,
        ClientNotSupported,
        AlreadyOpenThisSession,
        AlreadyOpenAnotherSession,
        ReadyToOpenCollaboration,
        ConfigMissing,
        SessionNotSupported,
        NotModeratorAndNotInvited,
        /// <summary>
        /// Keep NotReadyYet as the last value.
        /// </summary>
        NotReadyYet/* last one because it will take some time for some transitions*/
    }
}
