namespace Flare.Framework.Enums
{
    /// <summary>
    /// Init is the default value and is different from Undefined.
    /// </summary>
    public enum ParticipationState
    {
        Init,
        Undefined,
        Connecting,
        Merging,
        Connected,
        ConnectedNoAudio,   // state for lectures, represents to attendees what is known about the lecture
        Dropped,
        NeverConnected,     // This state is used for lectures if provided by an event of the FCP (as moderator should never happen)
        Failed,
        NA,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Active,
        Any,
        Busy,
        Canceling,
        Consulted,
        Consulting,
        DIALING_IN_PROGRESS,
        Dialing,
        Disconnected,
        Ended,
        Established,
        Exited,
        FailedMerging,
        Fault,
        Held,
        INITIATED,
        IN_PROGRESS,
        I_Joined,
        InCall,
        Invited,
        LocalOnHold,
        New,
        NoLongerConferencing,
        NotYetInvited,
        OnHold,
        Queued,
        Rejected,
        RemoteOnHold,
        Removed,
        Retrieving,
        Ringing,
        Talking,
        ToBeMerged,
        Idle,
        PendingActive,
        PendingInactive,
        Inactive,
        InactiveNoResponse,
        FAILED = Failed,
        Dial = Dialing,
        Unknown = Undefined,
        INVITED = Invited
    }
}
