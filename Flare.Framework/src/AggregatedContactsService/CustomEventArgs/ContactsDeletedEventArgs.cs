/*
 * Event data for deleted contacts: the list is set once in the constructor, while the reload and
 * failure flags stay settable after the event args are created.
 */
using System;
using System.Collections.Generic;
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.AggregatedContactsService.CustomEventArgs
{
    /// <summary>
    /// Carries the contacts that were deleted.
    /// </summary>
    public class ContactsDeletedEventArgs : EventArgs
    {
        public ContactsDeletedEventArgs(IList<IContact> contacts)
        {
            this.Contacts = contacts;
        }

        public IList<IContact> Contacts { get; private set; }

        public bool IsReloadRequired { get; set; }

        public bool HasDeleteFailed { get; set; }
    }
}
