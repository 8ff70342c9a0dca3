namespace Flare.SessionService.Enums
{
    /// <summary>
    /// NetworkIncoming is kept apart from Incoming.
    /// </summary>
    public enum SessionDirection
    {
        Incoming,
        NetworkIncoming,
        OutGoing
    }
}
