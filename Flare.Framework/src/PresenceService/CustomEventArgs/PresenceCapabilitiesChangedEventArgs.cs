using System;

namespace Flare.PresenceService.CustomEventArgs
{
    /// <summary>
    /// Carries which presence states may be shown now.
    /// </summary>
    public class PresenceCapabilitiesChangedEventArgs : EventArgs
    {
        public PresenceCapabilitiesChangedEventArgs(PresenceCapabilites presenceCapabilites)
        {
            this.PresenceCapabilites = presenceCapabilites;
        }

        public PresenceCapabilites PresenceCapabilites { get; private set; }
    }
}
