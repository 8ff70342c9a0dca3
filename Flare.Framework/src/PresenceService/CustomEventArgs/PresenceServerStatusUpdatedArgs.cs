using System;

namespace Flare.PresenceService.CustomEventArgs
{
    /// <summary>
    /// Carries whether the presence server is reachable and whether the user is to be told.
    /// </summary>
    public class PresenceServerStatusUpdatedArgs : EventArgs
    {
        public PresenceServerStatusUpdatedArgs(bool status, bool notifyUser)
        {
            this.Status = status;
            this.NotifyUser = notifyUser;
        }

        public bool Status { get; private set; }

        public bool NotifyUser { get; private set; }
    }
}
