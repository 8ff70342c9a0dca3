/*
 * Event data for updated contacts; the constructor takes an IList, but Contacts exposes it to
 * handlers only as an IEnumerable sequence.
 */
using System;
using System.Collections.Generic;
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.AggregatedContactsService.CustomEventArgs
{
    /// <summary>
    /// Carries the contacts that were updated.
    /// </summary>
    public class ContactsUpdatedEventArgs : EventArgs
    {
        public ContactsUpdatedEventArgs(IList<IContact> contacts)
        {
            this.Contacts = contacts;
        }

        public IEnumerable<IContact> Contacts { get; private set; }
    }
}
