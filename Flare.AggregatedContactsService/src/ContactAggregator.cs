namespace Flare.AggregatedContactsService
{
    using System.Collections.Generic;
    using Flare.AggregatedContactsService.Interfaces;

    /// <summary>
    /// Merges the contact of another source into the contact that stands for the same person.
    /// </summary>
    public static class ContactAggregator
    {
        /// <summary>
        /// Adds the other contact's addresses, takes its picture if the contact has none and records it as
        /// aggregated. Returns true when the other contact was newly aggregated.
        /// </summary>
        public static bool AppendContactData(Contact contact, Contact otherContact)
        {
            if (contact == null || otherContact == null || ReferenceEquals(contact, otherContact))
            {
                return false;
            }

            if (contact.ContactAddresses.AddNewAddresses(otherContact.ContactAddresses))
            {
                contact.CompleteAddressDataUpdate();
            }

            if (contact.ImageUri == null)
            {
                contact.ImageUri = otherContact.ImageUri;
            }

            if (contact.AggregatedContacts.Contains(otherContact))
            {
                return false;
            }

            contact.AggregatedContacts.Add(otherContact);
            return true;
        }
    }

    /// <summary>
    /// Merges the mail program's contacts into the phone system contacts that stand for the same person.
    /// </summary>
    public static class ContactAggregatorModule
    {
        /// <summary>
        /// Each mail program contact that matches a phone system contact is merged into it and leaves the
        /// shown contacts, which are keyed by phone system id or by mail program guid.
        /// </summary>
        public static void Run(Dictionary<string, IContact> contacts, Dictionary<int, IContact> systemContacts, List<IContact> outlookContacts)
        {
            var candidates = new List<IContact>(systemContacts.Values);
            foreach (IContact outlookContact in outlookContacts)
            {
                Contact match = ContactMatcher.FindMatchingContact(outlookContact, candidates)
                    ?? ContactMatcher.FindMatchingContactByEmailAddress(outlookContact as Contact, candidates);
                if (match != null && ContactAggregator.AppendContactData(match, (Contact)outlookContact) && outlookContact.ContactGuid != null)
                {
                    contacts.Remove(outlookContact.ContactGuid);
                }
            }
        }
    }
}
