namespace Flare.SessionService.Enums
{
    /// <summary>
    /// Names of conference properties used in change notices.
    /// </summary>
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
        MaxNumberOfVideoStreams
    }
}
