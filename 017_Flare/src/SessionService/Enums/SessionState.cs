namespace Flare.SessionService.Enums
{
    /// <summary>
    /// Session states; several pair a pending stage with failed and done outcomes, e.g. HoldPending
    /// then OnHold or OnHoldFailed.
    /// </summary>
    public enum SessionState
    {
        Initial,
        DialoutFailed,
        Incoming,
        Connecting,
        Ringing,
        Accepting,
        AcceptFailed,
        Active,
        Denied,
        /// <summary>
        /// Denied while the far end is still ringing.
        /// </summary>
        DeniedStillRinging,
        JoinFailed,
        HoldPending,
        OnHoldResponse,
        OnHoldFailed,
        OnHold,
        OffHold,
        OffHoldFailed,
        UnHoldPending,
        IncomingConference,
        ConferenceCreated,
        Ended,
        MoveSessionToConferenceFailed,
        /// <summary>
        /// A merge may be reverted while pending.
        /// </summary>
        MergePending,
        RevertMergePending,
        CreateConferenceFailed,
        CreateSessionFailed,
        Ignored,
        Alert,
        LineInUse,
    }
}
