namespace Flare.SessionService.Enums
{
    /// <summary>
    /// Participant operations; an add is later accepted.
    /// </summary>
    public enum ParticipantOperation
    {
        AddParticipant,
        AddParticipantAccepted,
        RemoveParticipant,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Promote,
        Add = AddParticipant,
        Drop = RemoveParticipant
    }
}
