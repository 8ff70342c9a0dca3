using System;
using Flare.InstantMessage.Interfaces;

namespace Flare.InstantMessage.CustomEventArgs
{
    /// <summary>
    /// Carries the instant message session an event is about.
    /// </summary>
    public class InstantMessageSessionEventArgs : EventArgs
    {
        public InstantMessageSessionEventArgs(IInstantMessageSession session)
        {
            this.Session = session;
        }

        public IInstantMessageSession Session { get; private set; }
    }
}
