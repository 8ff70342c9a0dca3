using System;
using Flare.SessionService.Interfaces;

namespace Flare.Framework.CustomEventArgs
{
    /// <summary>
    /// Carries the session object that replaced another for the same call.
    /// </summary>
    public class SessionObjectChangedEventArgs : EventArgs
    {
        public SessionObjectChangedEventArgs(IFlareSession newFlareSession, IFlareSession oldFlareSession)
        {
            this.NewFlareSession = newFlareSession;
            this.OldFlareSession = oldFlareSession;
        }

        public IFlareSession NewFlareSession { get; private set; }

        public IFlareSession OldFlareSession { get; private set; }
    }
}
