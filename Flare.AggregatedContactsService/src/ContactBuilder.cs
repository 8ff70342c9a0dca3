/*
 * Turns engine contacts and loose name and address data into Contact objects. Both BuildContact
 * paths fill the addresses first and then call CompleteAddressDataUpdate, so the URI fallback and
 * address notifications see the final set. Populate is shared with Contact.MergeSparkContact,
 * which refreshes an existing contact the same way. Engine numbers go through two lookups that
 * give each address its kind and subtype.
 */
namespace Flare.AggregatedContactsService
{
    using System;
    using Flare.AggregatedContactsService.Enums;
    using Flare.AggregatedContactsService.Interfaces;
    using SparkManager;

    /// <summary>
    /// Builds contacts from engine contacts and from plain contact data.
    /// </summary>
    public static class ContactBuilder
    {
        /// <summary>
        /// Builds a contact from an engine contact. A directory search result has no engine contact id.
        /// </summary>
        public static IContact BuildContact(SparkManager.Contact sparkContact, bool isDirectorySearch)
        {
            var contact = new Contact();
            // A directory search passes true, so the result gets no ContactId even if the engine
            // supplied one.
            Populate(contact, sparkContact, isDirectorySearch);
            contact.CompleteAddressDataUpdate();
            return contact;
        }

        /// <summary>
        /// Passes empty e-mail and chat values, which the six-argument overload then leaves out as
        /// blank.
        /// </summary>
        public static IContact BuildContact(string firstName, string lastName, string uri, Uri imageUri)
        {
            return BuildContact(firstName, lastName, uri, string.Empty, string.Empty, imageUri);
        }

        /// <summary>
        /// Builds a contact that no source holds, e.g. for a call partner; empty addresses are left out.
        /// </summary>
        public static IContact BuildContact(string firstName, string lastName, string uri, string emailAddress, string instantMessageAddress, Uri imageUri)
        {
            // The initializer sets the URI directly, so CompleteAddressDataUpdate keeps it instead
            // of deriving one from the addresses.
            var contact = new Contact
                {
                    ContactFirstName = firstName,
                    ContactLastName = lastName,
                    ContactActualUri = uri,
                    ImageUri = imageUri
                };

            if (!string.IsNullOrWhiteSpace(uri))
            {
                // The URI is stored as a Work phone address rather than a SIP one, so it counts in
                // PhoneAddresses and in ContactMatcher's phone matching.
                contact.ContactAddresses.Add(ContactAddressType.Phone, ContactAddressSubtype.Work, uri);
            }

            if (!string.IsNullOrWhiteSpace(emailAddress))
            {
                contact.ContactAddresses.Add(ContactAddressType.Email, ContactAddressSubtype.Work, emailAddress);
            }

            if (!string.IsNullOrWhiteSpace(instantMessageAddress))
            {
                contact.ContactAddresses.Add(ContactAddressType.Chat, ContactAddressSubtype.Instant, instantMessageAddress);
            }

            contact.CompleteAddressDataUpdate();
            return contact;
        }

        /// <summary>
        /// Copies an engine contact's data into the contact; its addresses replace the earlier ones.
        /// </summary>
        internal static void Populate(Contact contact, SparkManager.Contact sparkContact, bool isDirectorySearch)
        {
            // The id is kept only for a non-directory contact with a positive id: 57 stays 57,
            // while 0 or a directory result gives null.
            contact.ContactId = (!isDirectorySearch && sparkContact.id > 0) ? sparkContact.id : (int?)null;
            // The engine's string id is used first, else the id as text, else null; an empty
            // string id with id 57 gives "57".
            contact.ContactGuid = !string.IsNullOrEmpty(sparkContact.stringId) ? sparkContact.stringId : (contact.ContactId.HasValue ? contact.ContactId.Value.ToString() : null);
            contact.UpdateContactName(sparkContact.firstName, sparkContact.lastName, sparkContact.displayName);
            // This overwrites the URI even with null or empty; the caller's
            // CompleteAddressDataUpdate may then fill it from the SIP or phone addresses.
            contact.ContactActualUri = sparkContact.URI;
            contact.IsBuddy = sparkContact.isBuddy;
            contact.DataSource = sparkContact.dataSource;

            // Without details, MiddleName and Company keep whatever values the contact already
            // had.
            if (sparkContact.details != null)
            {
                contact.MiddleName = sparkContact.details.middleInitials;
                contact.Company = sparkContact.details.company;
            }

            // Only the first non-blank of the three paths is tried. If it is not an absolute URI,
            // ImageUri keeps its earlier value, even when a later path would parse.
            string image = FirstNonEmpty(sparkContact.imageFilePath, sparkContact.ldapImageUrl, sparkContact.ldapImageFilePath);
            Uri imageUri;
            if (image != null && Uri.TryCreate(image, UriKind.Absolute, out imageUri))
            {
                contact.ImageUri = imageUri;
            }

            // Clearing first makes a merge replace the addresses instead of piling them up. The
            // URI is then added before the numbers, so it becomes the first SIP address.
            contact.ContactAddresses.Clear();
            if (!string.IsNullOrWhiteSpace(sparkContact.URI))
            {
                contact.ContactAddresses.Add(ContactAddressType.Sip, ContactAddressSubtype.Work, sparkContact.URI);
            }

            if (sparkContact.numberList != null)
            {
                foreach (ContactNumber number in sparkContact.numberList)
                {
                    // Null entries in the engine's list are skipped.
                    if (number != null)
                    {
                        contact.ContactAddresses.Add(GetAddressType(number), GetAddressSubtype(number), number.data);
                    }
                }
            }
        }

        private static ContactAddressType GetAddressType(ContactNumber number)
        {
            // The e-mail test runs first, so an SMTP handle counts as e-mail whatever its number
            // type. XMPP gives chat, and every other number, including unknown handles, counts as
            // a phone.
            if (number.type == ContactNumberType.TYPE.EMAIL || number.handleType == HandleType.TYPE.SMTP)
            {
                return ContactAddressType.Email;
            }

            if (number.handleType == HandleType.TYPE.XMPP)
            {
                return ContactAddressType.Chat;
            }

            return ContactAddressType.Phone;
        }

        private static ContactAddressSubtype GetAddressSubtype(ContactNumber number)
        {
            switch (number.type)
            {
                case ContactNumberType.TYPE.WORK:
                case ContactNumberType.TYPE.OFFICE:
                    return ContactAddressSubtype.Work;
                case ContactNumberType.TYPE.HOME:
                case ContactNumberType.TYPE.HOME2:
                    return ContactAddressSubtype.Home;
                case ContactNumberType.TYPE.MOBILE:
                    return ContactAddressSubtype.Cell;
                case ContactNumberType.TYPE.HANDLE:
                    // For a handle only XMPP gets a subtype (Instant); the default branch also
                    // catches EMAIL-typed numbers, which get Unspecified.
                    return number.handleType == HandleType.TYPE.XMPP ? ContactAddressSubtype.Instant : ContactAddressSubtype.Unspecified;
                default:
                    return ContactAddressSubtype.Unspecified;
            }
        }

        private static string FirstNonEmpty(params string[] values)
        {
            foreach (string value in values)
            {
                // Whitespace-only values count as empty; the method gives null when every value is
                // blank.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    return value;
                }
            }

            return null;
        }
    }
}
