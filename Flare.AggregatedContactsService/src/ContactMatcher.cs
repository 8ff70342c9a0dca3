namespace Flare.AggregatedContactsService
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Flare.AggregatedContactsService.Interfaces;

    /// <summary>
    /// Finds the contact of another source that stands for the same person.
    /// </summary>
    public static class ContactMatcher
    {
        /// <summary>
        /// A contact matches on the engine contact id, else on the URI, else on a shared phone address.
        /// </summary>
        public static Contact FindMatchingContact(IContact contact, IList<IContact> contacts)
        {
            if (contact == null || contacts == null)
            {
                return null;
            }

            if (contact.HasContactId)
            {
                IContact match = contacts.FirstOrDefault(c => c.HasContactId && c.ContactId == contact.ContactId);
                if (match != null)
                {
                    return (Contact)match;
                }
            }

            if (contact.HasContactActualUri)
            {
                IContact match = contacts.FirstOrDefault(c => ContactAddress.CompareAddress(c.ContactActualUri, contact.ContactActualUri));
                if (match != null)
                {
                    return (Contact)match;
                }
            }

            foreach (IContactAddress phone in contact.PhoneAddresses)
            {
                IContact match = contacts.FirstOrDefault(c => c.PhoneAddresses.Any(other => ContactAddress.CompareAddress(other.Address, phone.Address)));
                if (match != null)
                {
                    return (Contact)match;
                }
            }

            return null;
        }

        /// <summary>
        /// A contact matches when the first names are equal and the two share an e-mail address.
        /// </summary>
        public static Contact FindMatchingContactByEmailAddress(Contact contact, List<IContact> contacts)
        {
            if (contact == null || string.IsNullOrWhiteSpace(contact.ContactFirstName) || !contact.HasEmailAddress)
            {
                return null;
            }

            return (Contact)contacts.FirstOrDefault(c => string.Equals(c.ContactFirstName, contact.ContactFirstName, StringComparison.OrdinalIgnoreCase)
                && c.EmailAddresses.Any(email => contact.EmailAddresses.Any(other => ContactAddress.CompareAddress(email.Address, other.Address))));
        }

        /// <summary>
        /// Two results of mail program searches are the same mail program contact when their ids are equal, or, without
        /// ids, when their names and default e-mail addresses are equal.
        /// </summary>
        public static bool MatchOutlookContacts(IContact contact1, IContact contact2)
        {
            if (!string.IsNullOrEmpty(contact1.ContactGuid) && !string.IsNullOrEmpty(contact2.ContactGuid))
            {
                return contact1.ContactGuid == contact2.ContactGuid;
            }

            return string.Equals(contact1.ContactFirstName, contact2.ContactFirstName, StringComparison.OrdinalIgnoreCase)
                && string.Equals(contact1.ContactLastName, contact2.ContactLastName, StringComparison.OrdinalIgnoreCase)
                && ContactAddress.CompareAddress(contact1.DefaultEmailAddress, contact2.DefaultEmailAddress);
        }
    }
}
