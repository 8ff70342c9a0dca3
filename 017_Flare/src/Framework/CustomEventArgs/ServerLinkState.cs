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
        ConnectivityRestored
    }
}
