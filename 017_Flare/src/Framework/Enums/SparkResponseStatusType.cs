namespace Flare.Framework.Enums
{
    /// <summary>
    /// Status codes for requests and events on calls, conferences and settings; members have no
    /// explicit values, so each value is its position and inserting or reordering renumbers every
    /// later member.
    /// </summary>
    public enum SparkResponseStatusType
    {
        /// <summary>
        /// First member, so a default-initialized SparkResponseStatusType field reads as InProgress
        /// rather than as an unset value.
        /// </summary>
        InProgress,
        Success,
        Failed,
        SessionReqTimeout,
        AddParticipantToConferenceReqInProgress,
        AddParticipantToConferenceReqSuccess,
        AddParticipantToConferenceReqFailed,
        ParticipantEnteredEventSuccess,
        ParticipantEnteredThroughUpdatedEventSuccess,
        AddParticipantToConferenceEventFailed,
        AddParticipantToConferenceEventNeverConnected,
        UpdateParticipantEventSuccess,
        MuteParticipantReqInProgress,
        MuteParticipantReqSuccess,
        MuteParticipantReqFailed,
        MuteParticipantEventSuccess,
        MuteParticipantEventFailed,
        LectureModeReqInProgress,
        LectureModeReqSuccess,
        LectureModeReqFailed,
        LectureModeEventSuccess,
        LectureModeEventFailed,
        EndConferenceReqInProgress,
        EndConferenceReqSuccess,
        EndConferenceEventSuccess,
        EndConferenceEventFailed,
        KillConferenceReqInProgress,
        KillConferenceReqSuccess,
        KillConferenceReqFailed,
        KillConferenceEventSuccess,
        KillConferenceEventFailed,
        ParticipantTypeChangeReqInProgress,
        ParticipantTypeChangeReqSuccess,
        ParticipantTypeChangeReqFailed,
        ParticipantTypeChangeEventSuccess,
        ParticipantTypeChangeEventFailed,
        DropParticipantReqInProgress,
        DropParticipantReqSuccess,
        DropParticipantReqFailed,
        DropParticipantEventSuccess,
        DropParticipantEventFailed,
        ContinuationReqInProgress,
        ContinuationReqSuccess,
        ContinuationReqFailed,
        ContinuationEventSuccess,
        ContinuationEventFailed,
        LockReqInProgress,
        LockReqSuccess,
        LockReqFailed,
        LockEventSuccess,
        LockEventFailed,
        EnterExitToneReqInProgress,
        EnterExitToneReqSuccess,
        EnterExitToneReqFailed,
        EnterExitToneEventSuccess,
        EnterExitToneEventFailed,

        /// <summary>
        /// Hold and resume report only outcomes here, with no request-in-progress stage as the
        /// moderator operations above have.
        /// </summary>
        ConferenceHoldSuccess,
        ConferenceHoldFailed,
        ConferenceResumeSuccess,
        ConferenceResumeReqInvalidState,

        CreateConferenceReqInProgress,
        CreateConferenceReqSuccess,
        CreateConferenceReqFailed,
        CreateConferenceEventSuccess,
        CreateConferenceEventFailed,
        ConferenceUpdatedEvent,

        AcceptConferenceReqInProgress,
        AcceptConferenceReqSuccess,
        AcceptConferenceReqFailed,

        LocalMuteStateEventSuccess,

        LocalUnmuteReqSuccess,
        LocalUnmuteReqFailed,
        LocalMuteReqSuccess,
        LocalMuteReqFailed,

        /// <summary>
        /// Moving a session into a conference reports the request result, the participant joining,
        /// the old session ending and unexpected endings of either side as separate stages.
        /// </summary>
        MoveSessionToConferenceReqInProgress,
        MoveSessionToConferenceReqSuccess,
        MoveSessionToConferenceReqFailed,
        MoveSessionToConferenceParticipantEnteredEventSuccess,
        MoveSessionToConferenceParticipantEnteredEventFailed,
        MoveSessionToConferenceParticipantEventNeverConnected,
        MoveSessionToConferenceSessionEndedEventSuccess,
        MoveSessionToConferenceSuccess,
        MoveSessionToConferenceUnexpectedConferenceEndedEvent,
        MoveSessionToConferenceUnexpectedSessionEndedEvent,

        MergeP2PToP2PUnexpectedConferenceEndedEvent,

        /// <summary>
        /// Promotion failures are split by stage (create, merge, invite) so a caller can tell which
        /// step of the promotion broke.
        /// </summary>
        PromotedToConferenceSessionEndedEventSuccess,
        PromoteToConferenceReqFailed,
        PromoteToConferenceCreateEventFailed,
        PromoteToConferenceMergeEventFailed,
        PromoteToConferenceInviteParticipantEventFailed,
        PromoteToConferenceParticipantEnteredEventSuccess,
        PromoteToConferenceParticipantEnteredThroughUpdateEventSuccess,

        //Failure reasons
        PromoteToConferenceCreateReqFailed,
        /// <summary>
        /// Request-level failures for promotion steps, distinct from the event-level failures
        /// listed above.
        /// </summary>
        PromoteToConferenceMergeReqFailed,
        PromoteToConferenceAddParticipantfReqFailed,

        MergeP2PSessionsCreateConferenceReqFailed,

        //Related to Settings
        SetSettingReqSuccess,
        SetSettingReqFailed,

        AcceptSessionReqSuccess,
        AcceptSessionReqFailed,

        TransferSessionReqFailed,
        /// <summary>
        /// Transfer failure carries distinct reasons so callers can report SRTP mismatch or target
        /// timeout apart from a generic failure.
        /// </summary>
        TransferSessionReqFailedWithSRTPMissMatch,
        TransferSessionReqFailedWithTargetTimeout,
        TransferSessionReqSuccess,

        JoinLineInUseReqSuccess,
        JoinLineInUseReqFailed,
        JoinLineInUseCompleted,


        CreateP2PSessionReqFailed,
        CreateAacConferenceFailed,
        EndSessionReqFailed,
        HoldSessionReqFailed,
        UnholdP2PSessionReqFailed,
        UnholdConferenceReqFailed,
        DeviceMuteReqSuccess,
        DeviceMuteReqFailed,
        DeviceUnmuteReqSuccess,
        DeviceUnmuteReqFailed,
        SessionMuteReqFailed,
        SessionUnmuteReqFailed,
        AddVideoMediaReqFailed,
        AddVideoMediaReqSuccess,
        RemoveVideoMediaReqFailed,
        PromoteToAacConferenceReqFailed,
        PromoteToCollabAacConferenceReqFailed,
        InviteParticipantToAacConferenceReqFailed,
        RemoveVideoMediaReqSuccess,

        IgnoreSessionReqSuccess,
        IgnoreSessionReqFailed,


        MergeP2PToConferenceFailed,
        MergeP2PToP2PFailed,

        /// <summary>
        /// Last member, used when no session is available to report on.
        /// </summary>
        NA // Session not available
    }
}
