using System;
using System.Collections.Generic;
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.AggregatedContactsService.CustomEventArgs
{
    /// <summary>
    /// Carries the contacts that were added and whether the views must reload all contacts.
    /// </summary>
    public class ContactsAddedEventArgs : EventArgs
    {
        public ContactsAddedEventArgs(IList<IContact> contacts, bool isReloadRequired)
        {
            this.Contacts = contacts;
            this.IsReloadRequired = isReloadRequired;
        }

        public IList<IContact> Contacts { get; private set; }

        public bool IsReloadRequired { get; private set; }

        public bool HasAddFailed { get; set; }
    }
}
