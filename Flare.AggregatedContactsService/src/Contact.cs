/*
 * Holds one person's contact data (names, addresses, identity, presence and system fields) and
 * raises PropertyChanged for the properties that listeners bind to. Addresses live in one
 * ContactAddresses collection, and the phone, e-mail, chat and unspecified lists are asked of it
 * by type on each read. Any code that changes addresses must then call CompleteAddressDataUpdate,
 * so an empty URI is filled and listeners refresh. Contacts merged in from other sources sit in
 * AggregatedContacts, and SearchKey, SortableKey, FullName and DisplayName are worked out from the
 * name fields on every read.
 */
namespace Flare.AggregatedContactsService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using DalteRix.Client.Library.Enumerations;
    using Flare.AggregatedContactsService.CustomEventArgs;
    using Flare.AggregatedContactsService.Enums;
    using Flare.AggregatedContactsService.Interfaces;
    using SparkManager;

    /// <summary>
    /// A contact of the engine, a directory or the mail program, possibly merged with the contacts of other sources
    /// that stand for the same person.
    /// </summary>
    public class Contact : IContact
    {
        /// <summary>
        /// Joins the name parts in SearchKey and FullName.
        /// </summary>
        private const char space = ' ';

        /// <summary>
        /// Read-only reference: ContactAddresses and AllAddresses both hand out this same
        /// collection, so callers change it in place rather than replace it.
        /// </summary>
        private readonly ContactAddresses contactAddresses = new ContactAddresses();
        /// <summary>
        /// Filled by ContactAggregator.AppendContactData, which skips a contact that is already
        /// present; IsAggregated is true once the list has any entry.
        /// </summary>
        private readonly List<IContact> aggregatedContacts = new List<IContact>();
        /// <summary>
        /// Returned as it is by FederatedIMPresence, so callers fill it directly and no change
        /// notification is raised for it.
        /// </summary>
        private readonly Dictionary<string, ChannelPresenceState> federatedIMPresence = new Dictionary<string, ChannelPresenceState>();

        private string contactFirstName;
        private string contactLastName;
        private string displayName;
        private Uri imageUri;
        private UserPresenceState presence;
        private string presenceMessage;
        private ChannelPresenceState contactVideoPresence;
        private ChannelPresenceState contactVoicePresence;
        private ChannelPresenceState contactIMPresence;
        private ChannelPresenceState contactSocialPresence;

        public event PropertyChangedEventHandler PropertyChanged;

        #region Details

        public string SearchKey
        {
            // A missing name adds nothing and Trim drops the leftover space, so first "Ann" with a
            // null last name gives "Ann".
            get { return (this.ContactFirstName + space + this.ContactLastName).Trim(); }
        }

        /// <summary>
        /// Populate sets this to the engine's string id, else to the numeric id as text;
        /// ContactAggregatorModule uses it as the key for removing a merged contact.
        /// </summary>
        public string ContactGuid { get; set; }

        public string ContactFirstName
        {
            get { return this.contactFirstName; }
            set { this.contactFirstName = value; this.OnPropertyChanged("ContactFirstName"); }
        }

        public string ContactLastName
        {
            get { return this.contactLastName; }
            set { this.contactLastName = value; this.OnPropertyChanged("ContactLastName"); }
        }

        /// <summary>
        /// The setter raises no notification; CompleteAddressDataUpdate raises "ContactActualUri"
        /// once the addresses are settled.
        /// </summary>
        public string ContactActualUri { get; set; }

        public string MiddleName { get; set; }

        /// <summary>
        /// The display name given by the source, else the full name.
        /// </summary>
        public string DisplayName
        {
            // A blank or whitespace-only value falls back to FullName, so " " with "Ann" and "Lee"
            // reads as "Ann Lee"; the setter still stores the raw value.
            get { return string.IsNullOrWhiteSpace(this.displayName) ? this.FullName : this.displayName; }
            set { this.displayName = value; this.OnPropertyChanged("DisplayName"); }
        }

        public string FullName
        {
            // Blank parts are skipped, so "Ann", null, "Lee" gives "Ann Lee" with no double space,
            // and all-blank parts give an empty string.
            get { return string.Join(space.ToString(), new[] { this.ContactFirstName, this.MiddleName, this.ContactLastName }.Where(name => !string.IsNullOrWhiteSpace(name))); }
        }

        public string Company { get; set; }

        /// <summary>
        /// Each setter raises its own PropertyChanged, so listeners get three events, in this
        /// order.
        /// </summary>
        public void UpdateContactName(string firstName, string lastName, string displayName)
        {
            this.ContactFirstName = firstName;
            this.ContactLastName = lastName;
            this.DisplayName = displayName;
        }

        /// <summary>
        /// Takes the names, addresses and picture of an updated engine contact.
        /// </summary>
        public void MergeSparkContact(SparkManager.Contact sparkContact)
        {
            // Populate clears and rebuilds the addresses, resets the id and overwrites the URI;
            // the URI is filled from the addresses afterwards only if it came in empty.
            ContactBuilder.Populate(this, sparkContact, false);
            this.CompleteAddressDataUpdate();
        }

        #endregion Details

        #region Addresses

        /// <summary>
        /// All addresses; after changing them call CompleteAddressDataUpdate.
        /// </summary>
        public ContactAddresses ContactAddresses
        {
            get { return this.contactAddresses; }
        }

        public IList<IContactAddress> AllAddresses
        {
            get { return this.contactAddresses; }
        }

        public IList<IContactAddress> PhoneAddresses
        {
            get { return this.contactAddresses.GetAddresses(ContactAddressType.Phone); }
        }

        public IList<IContactAddress> EmailAddresses
        {
            get { return this.contactAddresses.GetAddresses(ContactAddressType.Email); }
        }

        public IList<IContactAddress> ChatAddresses
        {
            get { return this.contactAddresses.GetAddresses(ContactAddressType.Chat); }
        }

        public IList<IContactAddress> UnspecifiedAddresses
        {
            get { return this.contactAddresses.GetAddresses(ContactAddressType.Unspecified); }
        }

        public IList<IContact> AggregatedContacts
        {
            get { return this.aggregatedContacts; }
        }

        /// <summary>
        /// Null when the contact has no address of this kind; HasPhoneAddress and the others test
        /// the same typed lists.
        /// </summary>
        public string DefaultPhoneAddress
        {
            get { return FirstAddress(this.PhoneAddresses); }
        }

        public string DefaultEmailAddress
        {
            get { return FirstAddress(this.EmailAddresses); }
        }

        public string DefaultChatAddress
        {
            get { return FirstAddress(this.ChatAddresses); }
        }

        public bool HasPhoneAddress
        {
            get { return this.PhoneAddresses.Count > 0; }
        }

        public bool HasEmailAddress
        {
            get { return this.EmailAddresses.Count > 0; }
        }

        public bool HasChatAddress
        {
            get { return this.ChatAddresses.Count > 0; }
        }

        public bool HasUnspecifiedAddress
        {
            get { return this.UnspecifiedAddresses.Count > 0; }
        }

        public bool HasContactActualUri
        {
            get { return !string.IsNullOrEmpty(this.ContactActualUri); }
        }

        /// <summary>
        /// To be called after the addresses changed: a contact without a URI takes its first SIP address,
        /// else its first phone address, and listeners are told about the address properties.
        /// </summary>
        public void CompleteAddressDataUpdate()
        {
            if (!this.HasContactActualUri)
            {
                // The order is the first SIP address, then the first phone address, then null. For
                // example, an engine contact with no URI and the phone number "201" gets "201". A
                // URI that is already set is never replaced.
                this.ContactActualUri = FirstAddress(this.contactAddresses.Where(address => address.AddressType == ContactAddressType.Sip).ToList()) ?? this.DefaultPhoneAddress;
            }

            this.OnPropertyChanged("AllAddresses");
            this.OnPropertyChanged("PhoneAddresses");
            this.OnPropertyChanged("EmailAddresses");
            this.OnPropertyChanged("ChatAddresses");
            this.OnPropertyChanged("ContactActualUri");
        }

        #endregion Addresses

        #region Identity

        /// <summary>
        /// Populate leaves this null for directory results and for engine ids that are zero or
        /// negative.
        /// </summary>
        public int? ContactId { get; set; }

        public bool HasContactId
        {
            get { return this.ContactId.HasValue; }
        }

        /// <summary>
        /// The contact id in front of first and last name, so equal names stay apart.
        /// </summary>
        public string SortableKey
        {
            // For example, id 12 with "Ann" and "Lee" gives "12AnnLee", and no id gives "AnnLee".
            get { return (this.ContactId.HasValue ? this.ContactId.Value.ToString() : string.Empty) + this.ContactFirstName + this.ContactLastName; }
        }

        public bool IsBuddy { get; set; }

        public Uri ImageUri
        {
            get { return this.imageUri; }
            set { this.imageUri = value; this.OnPropertyChanged("ImageUri"); }
        }

        public ContactDataSource.TYPE DataSource { get; set; }

        public bool IsAggregated
        {
            // True as soon as one contact of another source has been merged in.
            get { return this.aggregatedContacts.Count > 0; }
        }

        #endregion Identity

        #region Presence

        public UserPresenceState Presence
        {
            get { return this.presence; }
            set { this.presence = value; this.OnPropertyChanged("Presence"); }
        }

        public string PresenceMessage
        {
            get { return this.presenceMessage; }
            set { this.presenceMessage = value; this.OnPropertyChanged("PresenceMessage"); }
        }

        public ChannelPresenceState ContactVideoPresence
        {
            get { return this.contactVideoPresence; }
            set { this.contactVideoPresence = value; this.OnPropertyChanged("ContactVideoPresence"); }
        }

        public ChannelPresenceState ContactVoicePresence
        {
            get { return this.contactVoicePresence; }
            set { this.contactVoicePresence = value; this.OnPropertyChanged("ContactVoicePresence"); }
        }

        public ChannelPresenceState ContactIMPresence
        {
            get { return this.contactIMPresence; }
            set { this.contactIMPresence = value; this.OnPropertyChanged("ContactIMPresence"); }
        }

        public ChannelPresenceState ContactSocialPresence
        {
            get { return this.contactSocialPresence; }
            set { this.contactSocialPresence = value; this.OnPropertyChanged("ContactSocialPresence"); }
        }

        public IDictionary<string, ChannelPresenceState> FederatedIMPresence
        {
            get { return this.federatedIMPresence; }
        }

        #endregion Presence

        #region Sys

        public string SysJId { get; set; }

        public string Data { get; set; }

        public ContactType ContactType { get; set; }

        public ContactCapabilities ContactCapabilities { get; set; }

        #endregion Sys

        public override string ToString()
        {
            // Null fields print as empty text between the quotes.
            return string.Format("Contact(id='{0}', firstName='{1}', lastName='{2}', uri='{3}')", this.ContactId, this.ContactFirstName, this.ContactLastName, this.ContactActualUri);
        }

        private static string FirstAddress(IList<IContactAddress> addresses)
        {
            // The list must not be null; an empty list gives null, which lets callers chain a
            // fallback with ??.
            return addresses.Count > 0 ? addresses[0].Address : null;
        }

        private void OnPropertyChanged(string propertyName)
        {
            // The handler is copied first, so a listener that unsubscribes between the check and
            // the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
