/*
 * Names the observable properties of a conference: identity, creation, moderation, lock, music,
 * tones, video, mute, hold, participant limits and counts, start time and web-conference state.
 */
namespace Flare.SessionService.Enums
{
    public enum ConferenceProperties
    {
        Id,
        Name,
        IsCreated,
        IsModerator,
        IsLectureModeOn,
        IsLocked,
        IsMusicOn,
        IsEntryExitTonesOn,
        IsVideoEnabled,
        IsAudioMuted,
        IsHeld,
        MaxNumberOfParticipantsReached,
        ConferenceParticipantCount,
        MaxNumberOfParticipantsAllowed,
        ContinueAfterModeratorHangup,
        StartTime,
        WebConferenceUri,
        IsWebConferenceActive,
        MaxNumberOfVideoStreams,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Direction,
        IsCallBeingRecorded,
        IsDeleted,
        IsEndOnModeratorDrop,
        IsEscalated,
        IsLocallyHeld,
        IsLocallyModerated,
        IsVideoMuted,
        RootSipConferencingAddress,
        TargetId,
        isUnlocked,
        /// <summary>
        /// Each alias equals its target's value, so ConferenceHeldStatusChanged is IsHeld (10).
        /// ToString on such a value may return either name, and switch cases cannot list both.
        /// </summary>
        ConferenceHeldStatusChanged = IsHeld,
        ConferenceId = Id,
        ConferenceLabel = Name,
        ConferenceMuted = IsAudioMuted,
        IsConferenceMusicOn = IsMusicOn,
        IsConferenceVideoEnabled = IsVideoEnabled,
        NumberOfParticipantsReached = MaxNumberOfParticipantsReached
    }
}
