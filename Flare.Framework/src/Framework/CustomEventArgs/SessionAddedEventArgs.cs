using System;
using Flare.SessionService.Interfaces;

namespace Flare.Framework.CustomEventArgs
{
    /// <summary>
    /// Carries a session that was added.
    /// </summary>
    public class SessionAddedEventArgs : EventArgs
    {
        public SessionAddedEventArgs(IFlareSession session)
        {
            this.Session = session;
        }

        public IFlareSession Session { get; private set; }
    }
}
