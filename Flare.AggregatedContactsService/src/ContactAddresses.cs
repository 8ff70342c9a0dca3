namespace Flare.AggregatedContactsService
{
    using System.Collections.Generic;
    using Flare.AggregatedContactsService.Enums;
    using Flare.AggregatedContactsService.Interfaces;

    /// <summary>
    /// AggregatedContactAddress contains a list of ContactAddress.
    /// </summary>
    public class ContactAddresses : List<IContactAddress>
    {
        /// <summary>
        /// Contains the address.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        /// <param name="ignoreAddressUnformatted">
        /// The ignore Address Unformatted.
        /// </param>
        /// <returns>
        /// True if it does
        /// </returns>
        public bool Contains(IContactAddress item, bool ignoreAddressUnformatted)
        {
            // The item is cast to ContactAddress, so any other IContactAddress implementation
            // throws InvalidCastException here.
            return ContainsAddress(this, (ContactAddress)item, ignoreAddressUnformatted);
        }

        /// <summary>
        /// Checks to see if the given address is already part of the list.
        /// </summary>
        /// <param name="address">
        /// Address to compare to.
        /// </param>
        /// <returns>
        /// Returns true/false depending on if the address is present or not.
        /// </returns>
        public bool Contains(string address)
        {
            // A null type means the match is on address alone, whatever kind the stored entry is.
            return ContainsAddress(this, address, null);
        }

        /// <summary>
        /// Checks to see if the given address/type is already part of the list.
        /// </summary>
        /// <param name="address">
        /// Address to compare to.
        /// </param>
        /// <param name="type">
        /// Type of the adddress.
        /// </param>
        /// <returns>
        /// Returns true/false depending on if the address is present or not.
        /// </returns>
        public bool Contains(string address, ContactAddressType type)
        {
            return ContainsAddress(this, address, type);
        }

        /// <summary>
        /// Adds the supplied address to the list of ContactAddresses
        /// </summary>
        /// <param name="type">
        /// Address Type of the address to add
        /// </param>
        /// <param name="subtype">
        /// AddressSubType of the address to add
        /// </param>
        /// <param name="address">
        /// Address to add
        /// </param>
        /// <returns>
        /// Returns true/false depending on if the address was added
        /// </returns>
        public bool Add(ContactAddressType type, ContactAddressSubtype subtype, string address)
        {
            // The caller's raw text is kept as AddressUnformatted, while the cleaned form becomes
            // Address; phone numbers get the stricter phone cleaning.
            var formattedAddress = address;
            if (ContactAddressType.Phone == type)
            {
                formattedAddress = ContactAddressHelper.FormatPhoneAddress(formattedAddress);
            }
            else
            {
                formattedAddress = ContactAddressHelper.FormatAddress(formattedAddress);
            }

            return Add(type, subtype, formattedAddress, address);
        }

        /// <summary>
        /// Adds the supplied address to the list of ContactAddresses
        /// </summary>
        /// <param name="type">
        /// Address Type of the address to add
        /// </param>
        /// <param name="subtype">
        /// AddressSubType of the address to add
        /// </param>
        /// <param name="address">
        /// Address to add
        /// </param>
        /// <param name="addressUnformatted">
        /// The addressUnformatted.
        /// </param>
        /// <returns>
        /// Returns true/false depending on if the address was added
        /// </returns>
        public bool Add(
            ContactAddressType type, ContactAddressSubtype subtype, string address, string addressUnformatted)
        {
            // Checked after cleaning, so an input that cleans down to nothing, such as "+" or
            // "sip:", is rejected and false is returned. No duplicate check is made here.
            if (string.IsNullOrWhiteSpace(address))
            {
                return false;
            }

            var contactAddressToAdd = new ContactAddress
                {
                    AddressType = type,
                    AddressSubtype = subtype,
                    Address = address,
                    AddressUnformatted = addressUnformatted
                };

            Add(contactAddressToAdd);
            return true;
        }

        /// <summary>
        /// Adds a ContactAddresses to this aggregated contact address.
        /// </summary>
        /// <param name="contactAddresses">Additional address to add.</param>
        /// <returns>True if new addresses added.</returns>
        public bool AddNewAddresses(ContactAddresses contactAddresses)
        {
            // Returns true only if at least one address from the other list was not already
            // present; entries are added by reference, not copied.
            return MergeAddresses(this, contactAddresses);
        }

        /// <summary>
        /// The get addresses.
        /// </summary>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <returns>
        /// The <see cref="List{IContactAddress}"/>.
        /// </returns>
        public List<IContactAddress> GetAddresses(ContactAddressType type)
        {
            switch (type)
            {
                case ContactAddressType.Phone:
                    return GetPhoneAddresses(this);
                case ContactAddressType.Email:
                    return GetEmailAddresses(this);
                case ContactAddressType.Chat:
                    return GetChatAddresses(this);
                case ContactAddressType.Unspecified:
                    return GetUnspecifiedAddresses(this);
                default:
                    // An unknown type gives an empty list rather than null, so callers can iterate
                    // without checking.
                    return new ContactAddresses();
            }
        }

        /// <summary>
        /// Compares if contact addresses are same or not.
        /// </summary>
        /// <param name="contactAddresses1">he contactAddresses1.</param>
        /// <param name="contactAddresses2">he contactAddresses2.</param>
        /// <param name="ignoreAddressUnformatted">
        /// The ignore Address Unformatted param.
        /// </param>
        /// <returns>Returns same or not</returns>
        public static bool Compare(
            IList<IContactAddress> contactAddresses1, IList<IContactAddress> contactAddresses2, bool ignoreAddressUnformatted)
        {
            // Lists are equal only if they have the same length and match element by element in
            // the same order, so the same addresses in a different order compare as unequal.
            var contactAddressComparison = ContactAddressComparison.CompareAll;
            if (ignoreAddressUnformatted)
            {
                contactAddressComparison = ContactAddressComparison.IngoreAddressUnformatted;
            }

            if (contactAddresses1.Count == contactAddresses2.Count)
            {
                for (int i = 0; i < contactAddresses1.Count; i++)
                {
                    // Both lists must hold ContactAddress instances, or the cast throws.
                    var contactAddress1 = (ContactAddress)contactAddresses1[i];
                    var contactAddress2 = (ContactAddress)contactAddresses2[i];
                    if (ContactAddress.Compare(contactAddress1, contactAddress2, contactAddressComparison) == false)
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the sorted addresses of the specified type.
        /// </summary>
        /// <param name="type">Address type.</param>
        /// <param name="primaryPhone">Default number dialed.</param>
        /// <returns>List of IContactAddress.</returns>
        public List<IContactAddress> GetAddresses(ContactAddressType type, string primaryPhone)
        {
            switch (type)
            {
                case ContactAddressType.Phone:
                    // With no default number this gives the plain priority ordering.
                    if (string.IsNullOrEmpty(primaryPhone))
                    {
                        return GetPhoneAddresses(this);
                    }

                    return GetPhoneAddresses(this, primaryPhone);
                case ContactAddressType.Email:
                    return GetEmailAddresses(this);
                case ContactAddressType.Chat:
                    return GetChatAddresses(this);
                case ContactAddressType.Unspecified:
                    return GetUnspecifiedAddresses(this);
                default:
                    return new ContactAddresses();
            }
        }

        /// <summary>
        /// Checks to see if the contact addresses is already part of the list.
        /// </summary>
        /// <param name="contactAddresses">
        /// Contact Addresses.
        /// </param>
        /// <param name="contactAddressToCompare">
        /// The contact Address To Compare.
        /// </param>
        /// <param name="ignoreAddressUnformatted">
        /// The ignore Address Unformatted.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool ContainsAddress(ContactAddresses contactAddresses, ContactAddress contactAddressToCompare,  bool ignoreAddressUnformatted)
        {
            var contactAddressComparison = ContactAddressComparison.CompareAll;
            if (ignoreAddressUnformatted)
            {
                contactAddressComparison = ContactAddressComparison.IngoreAddressUnformatted;
            }

            // Every element must be a ContactAddress, because the foreach casts each one.
            foreach (ContactAddress contactAddress in contactAddresses)
            {
                if (ContactAddress.Compare(contactAddress, contactAddressToCompare, contactAddressComparison))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks to see if the address/type is already part of the list.
        /// </summary>
        /// <param name="contactAddresses">
        /// The contact Addresses.
        /// </param>
        /// <param name="addressToCompare">
        /// The address To Compare.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool ContainsAddress(ContactAddresses contactAddresses, string addressToCompare, ContactAddressType? type)
        {
            foreach (ContactAddress contactAddress in contactAddresses)
            {
                // An entry is skipped when a type is given and differs, or when its address does
                // not match; the first entry that passes gives true.
                if ((type != null && (contactAddress.AddressType != type)) || !ContactAddress.CompareAddress(contactAddress.Address, addressToCompare))
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// The merge addresses.
        /// </summary>
        /// <param name="primaryContactAddresses">
        /// The primary contact addresses.
        /// </param>
        /// <param name="secondaryContactAddresses">
        /// The secondary contact addresses.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private static bool MergeAddresses(ContactAddresses primaryContactAddresses, ContactAddresses secondaryContactAddresses)
        {
            bool returnResult = false;

            foreach (ContactAddress secondaryAddress in secondaryContactAddresses)
            {
                bool addressMatch = false;
                foreach (ContactAddress primaryAddress in primaryContactAddresses)
                {
                    // This uses the default Compare overload, not the ignoreAddressUnformatted
                    // choice offered by Contains.
                    if (ContactAddress.Compare(primaryAddress, secondaryAddress))
                    {
                        addressMatch = true;
                        break;
                    }
                }

                if (addressMatch == false)
                {
                    // Adding to the primary list while looping over the secondary is allowed only
                    // because the two are different lists; merging a list into itself would change
                    // the list being enumerated and throw.
                    primaryContactAddresses.Add(secondaryAddress);
                    returnResult = true;
                }
            }

            return returnResult;
        }

        /// <summary>
        /// The get phone addresses.
        /// </summary>
        /// <param name="contactAddresses">
        /// The contact addresses.
        /// </param>
        /// <returns>
        /// The <see cref="ContactAddresses"/>.
        /// </returns>
        private static ContactAddresses GetPhoneAddresses(ContactAddresses contactAddresses)
        {
            var phoneAddresses = new ContactAddresses();

            // Ordering is Work, Cell, Home, Unspecified, and entries keep their original order
            // within each subtype. A phone entry with any other subtype is left out of the result
            // entirely.
            var phoneSubTypePriority = new List<ContactAddressSubtype>
            {
                ContactAddressSubtype.Work,
                ContactAddressSubtype.Cell,
                ContactAddressSubtype.Home,
                ContactAddressSubtype.Unspecified
            };

            foreach (var subType in phoneSubTypePriority)
            {
                foreach (var contactAddress in contactAddresses)
                {
                    if (contactAddress.AddressType != ContactAddressType.Phone)
                    {
                        continue;
                    }

                    if (contactAddress.AddressSubtype == subType)
                    {
                        phoneAddresses.Add(contactAddress);
                    }
                }
            }

            return phoneAddresses;
        }

        /// <summary>
        /// The get phone addresses.
        /// </summary>
        /// <param name="contactAddresses">
        /// The contact addresses.
        /// </param>
        /// <param name="primaryPhone">
        /// The primary Phone.
        /// </param>
        /// <returns>
        /// The <see cref="ContactAddresses"/>.
        /// </returns>
        private static ContactAddresses GetPhoneAddresses(ContactAddresses contactAddresses, string primaryPhone)
        {
            // The list is built fresh by GetPhoneAddresses, so removing from it does not touch
            // this collection.
            ContactAddresses sortedList = GetPhoneAddresses(contactAddresses);
            ContactAddresses returnResult;

            if (!string.IsNullOrEmpty(primaryPhone))
            {
                // The default is matched against the raw, uncleaned text, so "555-1234" will not
                // find an entry stored as "5551234" unformatted. Only the first match is used, and
                // it can be of any address type, not just phone.
                IContactAddress primaryAddressItem = contactAddresses.Find(item => item.AddressUnformatted == primaryPhone);
            
                returnResult = new ContactAddresses();
                if (primaryAddressItem != null)
                {
                    // The chosen default goes first, and Remove drops it from the sorted tail so
                    // it is not listed twice. If it was not a phone, Remove finds nothing and it
                    // still leads the list.
                    returnResult.Add(primaryAddressItem);
                    sortedList.Remove(primaryAddressItem);
                }

                returnResult.AddRange(sortedList);
            }
            else
            {
                returnResult = sortedList;
            }

            return returnResult;
        }

        /// <summary>
        /// The get email addresses.
        /// </summary>
        /// <param name="contactAddresses">
        /// The contact addresses.
        /// </param>
        /// <returns>
        /// The <see cref="ContactAddresses"/>.
        /// </returns>
        private static ContactAddresses GetEmailAddresses(ContactAddresses contactAddresses)
        {
            var emailAddresses = new ContactAddresses();
            
            foreach (var contactAddress in contactAddresses)
            {
                if (contactAddress.AddressType == ContactAddressType.Email)
                {
                    emailAddresses.Add(contactAddress);
                }
            }

            return emailAddresses;
        }

        /// <summary>
        /// The get chat addresses.
        /// </summary>
        /// <param name="contactAddresses">
        /// The contact addresses.
        /// </param>
        /// <returns>
        /// The <see cref="ContactAddresses"/>.
        /// </returns>
        private static ContactAddresses GetChatAddresses(ContactAddresses contactAddresses)
        {
            var chatAddresses = new ContactAddresses();

            // Chat ordering is Instant, Personal, Unspecified, Google, AIM; chat entries with any
            // other subtype are dropped.
            var chatSubTypePriority = new List<ContactAddressSubtype>
            {
                ContactAddressSubtype.Instant,
                ContactAddressSubtype.Personal,
                ContactAddressSubtype.Unspecified,
                ContactAddressSubtype.Google,
                ContactAddressSubtype.AIM
            };

            foreach (var subType in chatSubTypePriority)
            {
                foreach (var contactAddress in contactAddresses)
                {
                    if (contactAddress.AddressType != ContactAddressType.Chat)
                    {
                        continue;
                    }

                    if (contactAddress.AddressSubtype == subType)
                    {
                        chatAddresses.Add(contactAddress);
                    }
                }
            }

            return chatAddresses;
        }

        /// <summary>
        /// The get unspecified addresses.
        /// </summary>
        /// <param name="contactAddresses">
        /// The contact addresses.
        /// </param>
        /// <returns>
        /// The <see cref="ContactAddresses"/>.
        /// </returns>
        private static ContactAddresses GetUnspecifiedAddresses(ContactAddresses contactAddresses)
        {
            var unspecifiedAddresses = new ContactAddresses();
            
            foreach (var contactAddress in contactAddresses)
            {
                if (contactAddress.AddressType == ContactAddressType.Unspecified)
                {
                    unspecifiedAddresses.Add(contactAddress);
                }
            }

            return unspecifiedAddresses;
        }
    }
}
