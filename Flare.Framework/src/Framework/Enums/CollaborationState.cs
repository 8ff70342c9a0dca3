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
        NotReadyYet,/* last one because it will take some time for some transitions*/
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        CMAutoStart,
        ConferenceLaunchFailed,
        ConferenceUninitialized,
        ConferenceWaitingToBeStarted,
        JoinedMM,
        NotEstablished,
        OtherSessionJoinedMM,
        PMAvailable,
        PMUnavailable
    }
}
