using System;

namespace Flare.InstantMessage.CustomEventArgs
{
    /// <summary>
    /// Carries no data; the event itself signals that the instant message capabilities changed.
    /// </summary>
    public class InstantMessageCapabilitiesChangedEventArgs : EventArgs
    {
    }
}
