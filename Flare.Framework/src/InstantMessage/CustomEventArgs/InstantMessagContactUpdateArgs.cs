using System;
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.InstantMessage.CustomEventArgs
{
    /// <summary>
    /// Carries the updated contact of a session.
    /// </summary>
    public class InstantMessagContactUpdateArgs : EventArgs
    {
        public InstantMessagContactUpdateArgs(IContact contact)
        {
            this.Contact = contact;
        }

        public IContact Contact { get; private set; }
    }
}
