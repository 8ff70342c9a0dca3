using Flare.AggregatedContactsService.Enums;

namespace Flare.AggregatedContactsService.Interfaces
{
    /// <summary>
    /// One address of a contact, typed by kind and subtype.
    /// </summary>
    public interface IContactAddress
    {
        ContactAddressType AddressType { get; }
        ContactAddressSubtype AddressSubtype { get; }

        //the formatted form of the phone number being used for this contact
        string Address { get; }

        //used to distinguish empty strings after formatting
        string AddressUnformatted { get; }

        ChannelPresenceState ChatPresence { get; set; }

    }
}
