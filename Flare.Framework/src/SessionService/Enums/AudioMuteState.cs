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
        UnMutePending,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Muting = MutePending,
        NotMuted = UnMuted,
        UnMuting = UnMutePending,
        UnmutePending = UnMutePending
    }
}
