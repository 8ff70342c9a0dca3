/*
 * Names the observable properties of a conference participant: identity, moderator and presenter
 * roles, mute, hold, talking, engine ids and participation state.
 */
namespace Flare.SessionService.Enums
{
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
        ParticipantVideoActivity,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        ActiveAudioInputTalking,
        ActiveAudioOutputTalking,
        Direction,
        LocallyModeratedChanged,
        ParticipantDirection,
        ParticipantMutedChange,
        Type,
        WebCollaborationAddress,
        /// <summary>
        /// Aliases share their target's value, so AudioMute and IsParticipantAudioMuted both equal
        /// IsMuted (6), and a switch cannot list more than one of them as separate cases.
        /// </summary>
        AudioMute = IsMuted,
        IsParticipantAudioMuted = IsMuted,
        ParticipantParticipationState = ParticipationState,
        ParticipationStartTime = StartTime,
        VideoMute = IsVideoMuted
    }
}
