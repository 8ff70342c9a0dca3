namespace Flare.Framework.CustomEventArgs
{
    /// <summary>
    /// ConnectivityLost and ConnectivityRestored are transitions, unlike the steady states Down and
    /// Up.
    /// </summary>
    public enum ServerLinkState
    {
        Down,
        Up,
        ConnectivityLost,
        ConnectivityRestored,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        UnableToConnect,
        Unknown,
        ConnectionDown = Down,
        ConnectionUp = Up
    }
}
