/*
 * Event arguments that carry one contact. The Contact property is null until whoever raises the
 * event sets it.
 */
using System;
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.AggregatedContactsService.CustomEventArgs
{
    public class PresenceUpdatedEventArgs:EventArgs
    {
        private IContact contact;

        public IContact Contact
        {
            get { return contact; }
            set { contact = value; }
        }
    }
}
