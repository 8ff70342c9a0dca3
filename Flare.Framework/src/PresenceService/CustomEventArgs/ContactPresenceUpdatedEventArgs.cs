/*
 * Immutable event data carrying the list of changed contact presences; the constructor stores the
 * list as given, without copying it or checking it for null.
 */
using System;
using System.Collections.Generic;
using Flare.PresenceService.Interfaces;

namespace Flare.PresenceService.CustomEventArgs
{
    /// <summary>
    /// Carries the presences of contacts that changed.
    /// </summary>
    public class ContactPresenceUpdatedEventArgs : EventArgs
    {
        public ContactPresenceUpdatedEventArgs(IList<IPresenceData> contactPresences)
        {
            this.ContactPresences = contactPresences;
        }

        public IList<IPresenceData> ContactPresences { get; private set; }
    }
}
