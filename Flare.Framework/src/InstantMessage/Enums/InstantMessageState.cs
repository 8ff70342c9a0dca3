namespace Flare.InstantMessage.Enums
{
    /// <summary>
    /// Chat states of a remote party; Undefined differs from None so an unknown state is not read
    /// as an explicit none.
    /// </summary>
    public enum InstantMessageState
    {
        Undefined,
        None,
        Active,
        Composing,
        Paused,
        Gone,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Incoming,
        Standby,
        Closed,
        Typing = Composing
    }
}
