/*
 * Immutable event data pairing an instant message session with the remote state it has moved to;
 * both are set once by the constructor and cannot change afterwards.
 */
using System;
using Flare.InstantMessage.Enums;
using Flare.InstantMessage.Interfaces;

namespace Flare.InstantMessage.CustomEventArgs
{
    /// <summary>
    /// Carries the new remote state of a session.
    /// </summary>
    public class InstantMessageSessionStateChangedEventArgs : EventArgs
    {
        public InstantMessageSessionStateChangedEventArgs(IInstantMessageSession session, InstantMessageState state)
        {
            this.Session = session;
            this.State = state;
        }

        public IInstantMessageSession Session { get; private set; }

        public InstantMessageState State { get; private set; }
    }
}
