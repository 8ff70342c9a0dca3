namespace Flare.SessionService.Enums
{
    /// <summary>
    /// NetworkIncoming is kept apart from Incoming.
    /// </summary>
    public enum SessionDirection
    {
        Incoming,
        NetworkIncoming,
        OutGoing,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Over,
        Undefined,
        Unknown,
        INBOUND = Incoming,
        In = Incoming,
        Out = OutGoing,
        Outgoing = OutGoing
    }
}
