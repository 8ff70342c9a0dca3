using System;
using System.Collections.Generic;
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.AggregatedContactsService.CustomEventArgs
{
    /// <summary>
    /// Carries the contacts whose capabilities changed and whether personal contacts are selected.
    /// </summary>
    public class ContactCapabilitiesChangedEventArgs : EventArgs
    {
        public ContactCapabilitiesChangedEventArgs(IList<IContact> contacts)
        {
            this.Contacts = contacts;
        }

        public IList<IContact> Contacts { get; private set; }

        public bool IsPersonalSelected { get; set; }
    }
}
