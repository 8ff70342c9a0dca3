namespace Flare.SessionService.Enums
{
    /// <summary>
    /// Names of conference participant properties used in change notices.
    /// </summary>
    public enum ConferenceParticipantProperties
    {
        DisplayName,
        Id,
        IsModerator,
        HasBeenDemotedFromModerator,
        IsDropped,
        IsLocalUser,
        IsMuted,
        IsVideoMuted,
        IsSelfMuted,
        IsOnHold,
        IsTalking,
        HasJoinedWebConference,
        IsPresenter,
        IsActiveTalker,
        EngineParticipantVideoId,
        EngineParticipantAudioId,
        ParticipationState,
        EngineParticipantId,
        StartTime,
        ParticipantVideoActivity
    }
}
