namespace Flare.SessionService.Enums
{
    /// <summary>
    /// Mute states with pending stages between request and confirmation.
    /// </summary>
    public enum AudioMuteState
    {
        MutePending,
        Muted,
        UnMuted,
        UnMutePending
    }
}
