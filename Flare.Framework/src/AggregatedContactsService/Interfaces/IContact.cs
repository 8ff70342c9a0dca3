using System.Collections.Generic;
using System;
using System.ComponentModel;
using DalteRix.Client.Library.Enumerations;
using SparkManager;
using Flare.AggregatedContactsService.Enums;
using Flare.AggregatedContactsService.CustomEventArgs;

namespace Flare.AggregatedContactsService.Interfaces
{
    /// <summary>
    /// A contact merged from the engine and Outlook sources. PropertyChanged lets the UI bind to
    /// it.
    /// </summary>
    public interface IContact
    {
        #region Details
        //"first last"
        string SearchKey { get; }

        //the unique identifier of a contact, may be null for an outlook contact
        string ContactGuid { get; }

        string ContactFirstName { get; set; }

        string ContactLastName {get;set;}

        //the remote address flare talks to for this contact
        string ContactActualUri { get; }

        string MiddleName { get; }

        //first + middle + last name
        string DisplayName { get; }
        
        string FullName { get; }

        string Company { get; }
        
        void UpdateContactName(string firstName, string lastName, string displayName);
        
        /// <summary>
        /// Merges data from an engine (SparkManager) contact into this one.
        /// </summary>
        void MergeSparkContact(Contact sparkContact);

        #endregion Details

        #region Addresses
        IList<IContactAddress> AllAddresses { get; }
        IList<IContactAddress> PhoneAddresses { get; }
        IList<IContactAddress> EmailAddresses { get; }
        IList<IContactAddress> ChatAddresses { get; }
        IList<IContactAddress> UnspecifiedAddresses { get; }

        /// <summary>
        /// The source contacts merged into this one, when IsAggregated is true.
        /// </summary>
        IList<IContact> AggregatedContacts { get; }

        /// <summary>
        /// Default addresses may be null or empty when the matching Has flag is false.
        /// </summary>
        string DefaultPhoneAddress { get; }
        string DefaultEmailAddress { get; }
        string DefaultChatAddress { get; }

        bool HasPhoneAddress { get; }
        bool HasEmailAddress { get; }
        bool HasChatAddress { get; }
        bool HasUnspecifiedAddress { get; }
        bool HasContactActualUri { get; }

        #endregion Addresses

        #region Presence

        /// <summary>
        /// Supports providing a quick reference for (sorting) where
        /// the identifier represents an associated time event
        ///  -- personal,system,community,outlook(not in system)
        /// </summary>
        int? ContactId { get; }
        /// <summary>
        /// False for contacts with no engine id, such as Outlook contacts.
        /// </summary>
        bool HasContactId { get; }

        /// <summary>
        /// Supports providing a sort key - normally uses firstname+lastname together with contactid
        /// id in front to ensure uniqueness
        /// 
        /// Also used for grouping
        /// </summary>
        string SortableKey { get; }

        #endregion Presence

        #region UI
        //will be true if this is in contact lists (personal, system, community)
        //will be false if we have found this an outlook contact or added to community list
        bool IsBuddy { get; }

        Uri ImageUri { get; set; }

        event PropertyChangedEventHandler PropertyChanged;
        #endregion UI

        #region DataSource
        /// <summary>
        /// Which store the contact came from. This decides whether edits and deletes are allowed.
        /// </summary>
        ContactDataSource.TYPE DataSource { get; }
        bool IsAggregated { get; }
        #endregion DataSource

        #region Presence

        UserPresenceState Presence { get; set; }

        string PresenceMessage { get; set; }

        ChannelPresenceState ContactVideoPresence { get; set; }
        ChannelPresenceState ContactVoicePresence { get; set; }
        ChannelPresenceState ContactIMPresence { get; set; }
        ChannelPresenceState ContactSocialPresence { get; set; }

        #endregion Presence

       
        #region Sys

        string SysJId { get; set; }
        string Data { get; set; }
        ContactType ContactType { get; set; }

        #endregion Sys
        
        /// <summary>
        /// IM presence for each federated address, keyed by address.
        /// </summary>
        IDictionary<string, ChannelPresenceState> FederatedIMPresence { get; }
        
        ContactCapabilities ContactCapabilities { get; set; }
    }
}
