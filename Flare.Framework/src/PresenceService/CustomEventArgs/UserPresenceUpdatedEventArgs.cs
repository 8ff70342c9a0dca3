using System;
using Flare.PresenceService.Interfaces;

namespace Flare.PresenceService.CustomEventArgs
{
    /// <summary>
    /// Carries the user's own presence after it changed.
    /// </summary>
    public class UserPresenceUpdatedEventArgs : EventArgs
    {
        public UserPresenceUpdatedEventArgs(IPresenceData userPresence)
        {
            this.UserPresence = userPresence;
        }

        public IPresenceData UserPresence { get; private set; }

        /// <summary>
        /// Text of the presence for the log.
        /// </summary>
        public string Dump()
        {
            return this.UserPresence == null ? "UserPresence=null" : "UserPresence=" + this.UserPresence;
        }
    }
}
