namespace Flare.SessionService.Enums
{
    /// <summary>
    /// Participant operations; an add is later accepted.
    /// </summary>
    public enum ParticipantOperation
    {
        AddParticipant,
        AddParticipantAccepted,
        RemoveParticipant
    }
}
