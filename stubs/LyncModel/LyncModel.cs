// Stand-in for Microsoft.Lync.Model: one local client whose own contact carries an availability.
// No such client runs here, so the client stays signed out until someone signs it in.
using System;
using System.Collections.Generic;

namespace Microsoft.Lync.Model
{
    public enum ClientState
    {
        SignedOut,
        SignedIn
    }

    public enum ContactAvailability
    {
        None = 0,
        Free = 3500,
        FreeIdle = 5000,
        Busy = 6500,
        BusyIdle = 7500
    }

    public enum ContactInformationType
    {
        Availability
    }

    public class ContactInformationChangedEventArgs : EventArgs
    {
        public ContactInformationChangedEventArgs(IEnumerable<ContactInformationType> changed)
        {
            this.ChangedContactInformation = changed;
        }

        public IEnumerable<ContactInformationType> ChangedContactInformation { get; private set; }
    }

    public class Contact
    {
        private ContactAvailability availability;

        public event EventHandler<ContactInformationChangedEventArgs> ContactInformationChanged;

        public object GetContactInformation(ContactInformationType type)
        {
            // Ignores the type and always returns the availability field, which nothing sets, so
            // it stays None; the real Lync contact reports its current presence.
            return this.availability;
        }
    }

    public class Self
    {
        public Contact Contact { get; } = new Contact();
    }

    public class LyncClient
    {
        private static readonly LyncClient client = new LyncClient();

        public ClientState State { get; set; }

        public Self Self { get; } = new Self();

        public static LyncClient GetClient()
        {
            return client;
        }
    }
}
