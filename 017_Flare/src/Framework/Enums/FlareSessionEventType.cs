namespace Flare.Framework.Enums
{
    /// <summary>
    /// Members are implicitly numbered, so inserting one in the middle shifts every later value.
    /// </summary>
    public enum FlareSessionEventType
    {
        //Session-Level Operation related Events

        RecoverToSession,

        /// <summary>
        /// Requests that listeners re-read every session property.
        /// </summary>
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

        /// <summary>
        /// Raised repeatedly while a session runs so the elapsed time display updates.
        /// </summary>
        SessionElapsedTimeTick,
        
        AddVideoMediaInProgress,
        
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

        TransferSessionInProgress,

    }
}
