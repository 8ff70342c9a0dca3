/*
 * Session event kinds, numbered implicitly from RecoverToSession = 0 to VideoMediumRemoved = 101.
 * There are no aliases, so all 102 names are distinct values. Request events mostly come as
 * InProgress and Failed pairs. Because numbering is positional, inserting a member shifts every
 * value after it.
 */
namespace Flare.Framework.Enums
{
    public enum FlareSessionEventType
    {
        //Session-Level Operation related Events

        RecoverToSession,

        RefreshAllSessionProperties,
        
        RemoveParticipant,
        
        AddParticipant,

        SessionEnded,
        
        CreateP2PSessionRequestInProgress,
        
        CreateP2PSessionRequestFailed,
        
        CreateAacConferenceRequestInProgress,
        
        CreateAacConferenceRequestFailed,
        
        EndSessionRequestInProgress,
        
        EndSessionRequestFailed,
        
        //P2P, Conference, Lecture, Bridge Related Events 
        
        NewParticipantAdded,

        /// <summary>
        /// NewParticipantAdded above is 11 and ParticipantRemoved is 12, which places the ToBeAdded
        /// and ToBeMerged pairs at 13 to 16.
        /// </summary>
        ParticipantRemoved,

        ToBeAddedParticipantAdded,

        ToBeAddedParticipantRemoved,

        ToBeMergedParticipantAdded,

        ToBeMergedParticipantRemoved,

        HoldSessionRequestInProgress,
        
        HoldSessionRequestFailed,
        
        UnholdSessionRequestInProgress,
        
        UnholdSessionRequestFailed,
        
        SessionMuteRequestInProgress,
        
        SessionMuteRequestFailed,
        
        SessionUnmuteRequestInProgress,
        
        SessionUnmuteRequestFailed,

        SessionElapsedTimeTick,
        
        AddVideoMediaInProgress,
        
        /// <summary>
        /// In the block ending at TransferSessionInProgress, only AddVideoMedia and
        /// RemoveVideoMedia have a Success member beside InProgress and Failed.
        /// </summary>
        AddVideoMediaRequestSuccess,
        
        AddVideoMediaRequestFailed,

        RemoveVideoMediaInProgress,
        
        RemoveVideoMediaRequestSuccess,
        
        RemoveVideoMediaRequestFailed,
        
        PromoteToAacConferenceInProgress,
        
        PromoteToAacConferenceFailed,
        
        PromoteToCollabAacConferenceFailed,
        
        InviteParticipantToAacConferenceInProgress,
        
        InviteParticipantToAacConferenceFailed,

        AcceptSessionRequestFailed,

        AcceptSessionInProgress,

        AcceptAacConferenceRequestFailed,

        IgnoreSessionRequestFailed,

        MergeSessionInProgress,

        MergeP2PToConferenceRequestFailed,

        MergeP2PToP2PRequestFailed,

        /// <summary>
        /// Value 44, the last member before the block that continues at 45 with
        /// AddParticipantMediaCompleted.
        /// </summary>
        TransferSessionInProgress,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        AddParticipantMediaCompleted,
        BlindTransferFailed,
        BlindTransferInitiated,
        BlindTransferPerformed,
        CallInformationLabelChanged,
        CollaborationCapabilityRequestComplete,
        ConferenceFailed,
        CreateConferenceMediaRequested,
        EndSessionMediaCompleted,
        EndSessionMediaRequestInitiated,
        FlareSessionReleased,
        HoldFailed,
        HoldInitiated,
        HoldMediaRequestInitiated,
        HoldPerformed,
        LockRequestInitiated,
        MergePerformed,
        MergeSessionsCompleted,
        MergeSessionsRequestInitiated,
        MuteInitiated,
        MutePerformed,
        NetworkMuteMediaCompleted,
        NetworkUnMuteMediaCompleted,
        /// <summary>
        /// ParticipantAdded is 68, a value separate from AddParticipant (3), NewParticipantAdded
        /// (11) and SessionParticipantAdded (87), so a handler has to match the exact member.
        /// </summary>
        ParticipantAdded,
        ParticipantToAddAdded,
        ParticipantToAddRemoved,
        ParticipantToMergeAdded,
        ParticipantToMergeRemoved,
        PartyJoinPerformed,
        PendingEndCallRequest,
        PendingStartCallRequest,
        ResumeFailed,
        SessionCapabilitiesChanged,
        SessionControlChanged,
        SessionControlledChanged,
        SessionCreated,
        SessionDestroyed,
        SessionEscalationStarted,
        SessionMergeEnded,
        SessionMergeFailed,
        /// <summary>
        /// SessionMergeFailure (85) and SessionMergeFailed (84) are different values despite the
        /// similar names.
        /// </summary>
        SessionMergeFailure,
        SessionMergeStarted,
        SessionParticipantAdded,
        SessionParticipantModification,
        SessionParticipantRemoved,
        SessionRelatedPropertyChanged,
        StateChange,
        TerminateFailed,
        TimerElapsed,
        TransferFailed,
        UnHoldMediaRequestInitiated,
        UnholdInitiated,
        UnholdPerformed,
        UnmuteInitiated,
        UnmutePerformed,
        VideoMediumAdded,
        /// <summary>
        /// Last member, value 101; adding members after it leaves every earlier value unchanged.
        /// </summary>
        VideoMediumRemoved
    }
}
