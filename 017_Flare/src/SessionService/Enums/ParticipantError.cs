namespace Flare.SessionService.Enums
{
    /// <summary>
    /// Result of a participant add or remove.
    /// </summary>
    public enum ParticipantError
    {
        ParticipantSuccess,
        ParticipantAddFailed,
        ParticipantRemoveFailed
    }
}
