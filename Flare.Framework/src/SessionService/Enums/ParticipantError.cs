namespace Flare.SessionService.Enums
{
    /// <summary>
    /// Result of a participant add or remove.
    /// </summary>
    public enum ParticipantError
    {
        ParticipantSuccess,
        ParticipantAddFailed,
        ParticipantRemoveFailed,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        None = ParticipantSuccess
    }
}
