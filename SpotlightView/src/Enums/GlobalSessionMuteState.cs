namespace SpotlightView.Enums
{
    /// <summary>
    /// Mute state at session state manager level
    /// </summary>
    public enum GlobalSessionMuteState
    {
        /// <summary>
        /// Indicates session active and complete in mute 
        /// </summary>
        Muted,

        /// <summary>
        /// Indicates not a single session is currently in mute, while a few or all are in pending 
        /// </summary>
        MutePending,

        /// <summary>
        /// Indicates session active and complete in unmute 
        /// </summary>
        Unmuted,

        /// <summary>
        /// Indicates not a single session is currently in unmute, while a few or all are in pending 
        /// </summary>
        UnmutePending
    }
}
