using System;
using Flare.AggregatedContactsService.Interfaces;
using Flare.InstantMessage.Interfaces;

namespace Flare.InstantMessage.CustomEventArgs
{
    /// <summary>
    /// Carries a message sent or received and the contact on the other side.
    /// </summary>
    public class InstantMessageEventArgs : EventArgs
    {
        public InstantMessageEventArgs(IInstantMessage message, IContact contact)
        {
            this.Message = message;
            this.Contact = contact;
        }

        public IInstantMessage Message { get; private set; }

        public IContact Contact { get; private set; }
    }
}
