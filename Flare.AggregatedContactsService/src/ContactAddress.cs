namespace Flare.AggregatedContactsService
{
    using System;
    using Flare.AggregatedContactsService.Enums;
    using Flare.AggregatedContactsService.Interfaces;

    /// <summary>
    /// One address of a contact: its kind, subtype, the cleaned address and the text it was made from.
    /// </summary>
    public class ContactAddress : IContactAddress
    {
        public ContactAddressType AddressType { get; set; }

        public ContactAddressSubtype AddressSubtype { get; set; }

        public string Address { get; set; }

        public string AddressUnformatted { get; set; }

        public ChannelPresenceState ChatPresence { get; set; }

        /// <summary>
        /// Compares two addresses in every part.
        /// </summary>
        public static bool Compare(ContactAddress contactAddress1, ContactAddress contactAddress2)
        {
            return Compare(contactAddress1, contactAddress2, ContactAddressComparison.CompareAll);
        }

        /// <summary>
        /// Compares two addresses in the parts the comparison names; the address itself is always compared.
        /// </summary>
        public static bool Compare(ContactAddress contactAddress1, ContactAddress contactAddress2, ContactAddressComparison comparison)
        {
            if (contactAddress1 == null || contactAddress2 == null)
            {
                return contactAddress1 == contactAddress2;
            }

            if (!CompareAddress(contactAddress1.Address, contactAddress2.Address))
            {
                return false;
            }

            switch (comparison)
            {
                case ContactAddressComparison.CompareAddressOnly:
                    return true;
                case ContactAddressComparison.IgnoreAddressUnformattedAndAddressSubtype:
                    return contactAddress1.AddressType == contactAddress2.AddressType;
                case ContactAddressComparison.IngoreAddressUnformatted:
                    return contactAddress1.AddressType == contactAddress2.AddressType && contactAddress1.AddressSubtype == contactAddress2.AddressSubtype;
                default:
                    return contactAddress1.AddressType == contactAddress2.AddressType && contactAddress1.AddressSubtype == contactAddress2.AddressSubtype
                        && string.Equals(contactAddress1.AddressUnformatted, contactAddress2.AddressUnformatted, StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Addresses are equal when they match ignoring case.
        /// </summary>
        public static bool CompareAddress(string address1, string address2)
        {
            return string.Equals(address1, address2, StringComparison.OrdinalIgnoreCase);
        }

        public override string ToString()
        {
            return string.Format("{0}/{1}: {2}", this.AddressType, this.AddressSubtype, this.Address);
        }
    }
}
