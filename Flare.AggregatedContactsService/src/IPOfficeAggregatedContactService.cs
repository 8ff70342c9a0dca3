/*
 * Serves IP Office contacts to the client: reads, additions and deletions go to the adapter
 * service, while an Outlook retrieval coordinator resolved from the Unity container supplies
 * Outlook contacts. Start and adapter update events rebuild two maps, ipoContacts keyed by numeric
 * id and the inherited myContacts keyed by id string or Outlook Guid, then optionally run
 * aggregation across them. The constructor attaches handlers only after the coordinator is
 * resolved, and isStarted gates Outlook merging so that Outlook completion before Start only tags
 * contacts. Adapter logout detaches handlers and stops the service.
 */
namespace Flare.AggregatedContactsService
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;
    using Flare.AggregatedContactsService.CustomEventArgs;
    using Flare.AggregatedContactsService.Interfaces;
    using Flare.Framework.CustomEventArgs;
    using Flare.LoginService.Interfaces;
    using Flare.ConfigurationService.Interfaces;
    using Flare.OnexPService.Interfaces;
    using Flare.PresenceService.Interfaces;
    using Flare.Framework.Utility;
    using Microsoft.Practices.ServiceLocation;
    using Microsoft.Practices.Unity;
    using FlarePolicy;
    using DalteRix.Client.Library.Enumerations;
    
    public class IPOfficeAggregatedContactService : AggregatedContactsService
    {
        private const char space = ' ';
        private IAdapterService adapterService;
        private IFlareCapabilityManager flareCapabilityManager;
        protected IContactRetrievalCoordinator contactRetrievalCoordinator;
        /// <summary>
        /// Set by Start only after AddtoContacts and cleared by Stop; while false, Outlook
        /// completion only tags contacts and merges nothing into myContacts.
        /// </summary>
        private Boolean isStarted = false;
        /// <summary>
        /// IP Office contacts keyed by numeric ContactId, cleared and refilled by AddtoContacts and
        /// handed to ContactAggregatorModule.Run together with myContacts.
        /// </summary>
        private Dictionary<int, IContact> ipoContacts = new Dictionary<int, IContact>();

        public IPOfficeAggregatedContactService (ILoginService loginService, IPresenceService presenceService, IConfigurationService configService, IAdapterService adapterService) : base(loginService,presenceService,configService)
        {
            this.flareCapabilityManager = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IFlareCapabilityManager>(new ResolverOverride[0]);
            this.adapterService = adapterService;
            this.contactRetrievalCoordinator = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IContactRetrievalCoordinator>(new ResolverOverride[0]);
            this.contactRetrievalCoordinator.ResetOutlookContacts();
            this.contactRetrievalCoordinator.Start();
            this.UnRegisterEvents();

            // Removing handlers before adding them means a handler already attached is not
            // attached twice; removing one that is not attached does nothing.
            this.UnRegisteredEvents();
            this.RegisterEvents();
        }

        public override IContact GetContact(string remoteAddress)
        {
            // The address is normalised with FormatPhoneAddress before lookup, so the adapter
            // receives it in that form rather than raw.
            string remoteParty = ContactAddressHelper.FormatPhoneAddress(remoteAddress);
            IContact remoteContact = this.adapterService.GetContact(remoteParty);
            return remoteContact;
        }
        public override IContact GetOrGenerateContact(int? contactId, string name, string phoneAddress)
        {
            IContact remoteContact = this.adapterService.GetOrGenerateContact(contactId, name, phoneAddress);
            return remoteContact;
        }

        public override bool AddContact(IContact contact)
        {
            // Returns true whenever the adapter call returns without throwing; no result from the
            // adapter is checked.
            this.adapterService.AddPersonalContact(contact);
            return true;
        }

        public override bool DeleteContact(int contactId)
        {
            this.adapterService.DeletePersonalContact(contactId);
            return true;
        }

        public override IContact FindMatchingContact(IContact contact, IList<IContact> contacts)
        {
            return ContactMatcher.FindMatchingContact(contact, contacts);
        }

        public override void Start()
        {
            // AddtoContacts runs while isStarted is still false, so its Outlook merge depends only
            // on CanAllowOutlookContacts; the direct handler call below then sees isStarted true.
            this.AddtoContacts();
            isStarted = true;
            this.NotifyContactsLoading();
            this.NotifyContactCapabiltiiesChanged();
            if (!contactRetrievalCoordinator.HasOutlookContactsFetchingCompleted)
            {
                // The handler reads only coordinator and service state, so the null sender and
                // args are not used; with isStarted now true it tags the coordinator's Outlook
                // contacts and may merge them.
                this.OutlookContactsInitializationCompleteEventHandler(null,null);
            }
            this.NotifyContactsReady();
        }

        public override void Stop()
        {
            base.Stop();
            this.NotifyContactsCleared();
            isStarted = false;
        }

        public Contact CreateContact()
        {
            return new Contact();
        }

        public override bool CanDeleteContact(IContact contactToDelete)
        {
            // Only IP Office personal contacts can be deleted; every other ContactType returns
            // false.
            bool canDelete = contactToDelete.ContactType == ContactType.IPOfficePersonal;
            return canDelete;
        }

        void OutlookContactsInitializationCompleteEventHandler(object sender, EventArgs e)
        {
            ContactCapabilities outlookContactCapability = new ContactCapabilities();
            // Outlook contacts may be deleted but not added, the enable-add, enable-delete and
            // contact information flags are off, and video follows the VideoCalling capability.
            outlookContactCapability.canAddContact = false;
            outlookContactCapability.canDeleteContact = true;
            outlookContactCapability.canEnableAddContact = false;
            outlookContactCapability.canEnableDeleteContact = false;
            outlookContactCapability.CanDoVideo = flareCapabilityManager.CanDo (FlareCapabilityIdentifier.VideoCalling);
            outlookContactCapability.canGetContactInformation = false;
            // Tagging runs whether or not the service is started, so contacts are typed Outlook
            // before any merge.
            foreach (IContact contact in contactRetrievalCoordinator.OutlookContacts)
            {
                //flags contact as OUTLOOK and sets contact capabilities.
                contact.ContactType = ContactType.Outlook;
                contact.ContactCapabilities = outlookContactCapability;
            }

            if (this.isStarted && this.adapterService.CanAllowOutlookContacts)
            {
                foreach (IContact contact in ContactsRetriever.OutlookContacts)
                {
                    // Entries are keyed by ContactGuid; a Guid already present, including one
                    // equal to an IP Office id string, keeps the earlier entry.
                    if (!this.myContacts.ContainsKey(contact.ContactGuid))
                    {
                        this.myContacts.Add(contact.ContactGuid, contact);
                    }
                }
                // Aggregation runs only when AllowAggregation is set, after the Outlook entries
                // are in myContacts.
                if (AllowAggregation)
                {
                    ContactAggregatorModule.Run(myContacts, ipoContacts, contactRetrievalCoordinator.OutlookContacts);
                }
            }
        }

        /// <summary>
        /// Detaches the adapter and coordinator handlers; used before RegisterEvents in the
        /// constructor and on adapter logout.
        /// </summary>
        private void UnRegisteredEvents()
        {
            this.adapterService.AdapterLoggedOut -= new EventHandler(this.AdapterLoggedOutHandler);
            this.adapterService.UpdateContactFan -= new EventHandler(this.UpdateContactsHandler);
            this.adapterService.ContactLoading -= new EventHandler(this.ContactLoadingEventHandler);
            this.contactRetrievalCoordinator.DirectorySearchCompleted -= new EventHandler<DirectorySearchEventArgs>(this.DirectorySearchCompletedEventHandler);
            this.contactRetrievalCoordinator.OutlookContactsInitializationComplete -= new EventHandler(this.OutlookContactsInitializationCompleteEventHandler);
        }

        protected override void DirectorySearchCompletedEventHandler(object sender, DirectorySearchEventArgs args)
        {
            // Capabilities are set first so the base handler works with the updated contacts.
            this.DoCustomSearchResultProcessing (args.Results);
            base.DirectorySearchCompletedEventHandler (sender, args);
        }

        internal void DoCustomSearchResultProcessing(IList<IContact> contacts)
        {
            bool canDial = this.flareCapabilityManager.CanDo (FlareCapabilityIdentifier.VideoCalling);
            // Lingering mode turns off adding from search results altogether, whatever the
            // existing contacts are.
            bool enableContactPanelLingering = (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.ContactPanelLingering));
            foreach (IContact c in contacts)
            {
                ContactCapabilities capabilities = new ContactCapabilities();
                capabilities.CanDoVideo = canDial;
                capabilities.canDeleteContact = false;
                capabilities.canAddContact = !enableContactPanelLingering;
                // Full name built as first, space, last, then trimmed: "Ann" and "Lee" give "Ann
                // Lee", and "Ann" with an empty last name gives "Ann".
                string name = (c.ContactFirstName + space + c.ContactLastName).Trim();
                // Each pass of this loop assigns the same value; with no contacts in Contacts,
                // canEnableAddContact keeps the default of a new ContactCapabilities.
                foreach (IContact flareContact in this.Contacts)
                {
                    if (enableContactPanelLingering)
                    {
                        capabilities.canEnableAddContact = false;
                    }
                    else
                    {
                        if (!(this.adapterService.IsConnectedWithOneXpServer))
                        {
                            capabilities.canEnableAddContact = false;
                        }
                        else
                        {
                            // Each item is cast to Contact, so an IContact of another type in
                            // Contacts throws InvalidCastException.
                            foreach (Contact uiContact in this.Contacts)
                            {
                                // The search result's full name is compared with the stored
                                // contact's first name only; a match disables adding and stops the
                                // scan, otherwise the flag ends true.
                                if (uiContact.ContactFirstName == name)
                                {
                                    capabilities.canEnableAddContact = false;
                                    break;
                                }
                                capabilities.canEnableAddContact = true;
                            }
                        }
                    }
                }
                c.ContactCapabilities = capabilities;
            }

            // One capabilities-changed event covers the whole result list after every contact is
            // updated.
            ContactCapabilitiesChangedEventArgs eventArgs = new ContactCapabilitiesChangedEventArgs(contacts);
            this.NotifyContactsCapabilitiesChanged(eventArgs);
        }

        private void AdapterLoggedOutHandler(object sender, EventArgs e)
        {
            // Handlers are detached before stopping, so later adapter events no longer reach this
            // service.
            UnRegisteredEvents();
            this.Stop();
        }

        private void NotifyContactCapabiltiiesChanged()
        {
            ContactCapabilitiesChangedEventArgs eventArgs = new ContactCapabilitiesChangedEventArgs(this.adapterService.Contacts.ToList<IContact>());
            // IsPersonalSelected is true exactly when contact panel lingering is off.
            eventArgs.IsPersonalSelected = !this.flareCapabilityManager.CanDo(FlareCapabilityIdentifier.ContactPanelLingering);
            this.NotifyContactsCapabilitiesChanged(eventArgs);
        }

        private void UpdateContactsHandler(object sender, EventArgs e)
        {
            this.AddtoContacts();

            // Invoke runs NotifyContactsReady on the UI dispatcher and blocks this thread until it
            // finishes; the maps are rebuilt on the raising thread first.
            Application.Current.Dispatcher.Invoke(
            new Action(() =>
            {
                base.NotifyContactsReady();
            }), DispatcherPriority.Normal);
        }

        private void AddtoContacts()
        {
            // Both maps are emptied and rebuilt from scratch, so contacts removed from the adapter
            // disappear; contacts without a ContactId are skipped.
            ipoContacts.Clear();
            this.myContacts.Clear();
            IContact c;
            foreach (IContact ipoContact in this.adapterService.Contacts)
            {
                c = ipoContact;
                if (c.ContactId.HasValue)
                {
                  // Dictionary.Add throws ArgumentException if the adapter returns two contacts
                  // with the same id.
                  ipoContacts.Add(c.ContactId.Value, c);
                  this.myContacts.Add(c.ContactId.Value.ToString(), c);
                }
            }

            // Outlook contacts are added only when the adapter allows them; a Guid already used as
            // a key keeps the earlier contact.
            if (this.adapterService.CanAllowOutlookContacts)
            {
                foreach (IContact outlookContact in ContactsRetriever.OutlookContacts)
                {
                    c = outlookContact;
                    if (!this.myContacts.ContainsKey(c.ContactGuid))
                    {
                        this.myContacts.Add(c.ContactGuid, c);
                    }
                }
                if (AllowAggregation)
                {
                    ContactAggregatorModule.Run(myContacts, ipoContacts, contactRetrievalCoordinator.OutlookContacts);
                }
            }
        }

        private void ContactLoadingEventHandler(object sender, EventArgs e)
        {
            this.NotifyContactsLoading();
        }  

        /// <summary>
        /// Use it for register events.
        /// </summary>
        private void RegisterEvents()
        {
            this.adapterService.AdapterLoggedOut += new EventHandler(this.AdapterLoggedOutHandler);
            this.adapterService.UpdateContactFan += new EventHandler(this.UpdateContactsHandler);
            this.adapterService.ContactLoading += new EventHandler(this.ContactLoadingEventHandler);
            this.adapterService.ServerLinkStateChanged += new EventHandler<ServerStatusUpdatedEventArgs>(this.ServerLinkStateChangedEventHandler);
            this.contactRetrievalCoordinator.DirectorySearchCompleted += new EventHandler<DirectorySearchEventArgs>(this.DirectorySearchCompletedEventHandler);
            this.contactRetrievalCoordinator.OutlookContactsInitializationComplete += new EventHandler(this.OutlookContactsInitializationCompleteEventHandler);
        }

        private void ServerLinkStateChangedEventHandler(object sender, ServerStatusUpdatedEventArgs e)
        {
            this.NotifyContactServerStatusUpdated(e);
        }

        /// <summary>
        /// Check if the contact is already added to contacts; only a contact that is not there yet can be added.
        /// </summary>
        /// <param name="contactToAdd"></param>
        /// <returns></returns>
        public override bool CanAddContact(IContact contactToAdd)
        {
           bool canAdd = !ContactExists(contactToAdd);
           return canAdd;
        }

        /// <summary>
        /// Matches the contact to be added with the contacts added to Flare.
        /// </summary>
        /// <param name="contactToAdd"></param>
        /// <returns></returns>
        private bool ContactExists(IContact contactToAdd)
        {
            bool contactExists = false;
            string name = (contactToAdd.ContactFirstName + space + contactToAdd.ContactLastName).Trim();          

            foreach (Contact c in Contacts)
            {
                // True only for an IP Office personal contact whose first name equals the full
                // name built above; an empty Contacts list returns false.
                if ((c.ContactFirstName == name) && ((c.ContactType == ContactType.IPOfficePersonal)))
                {
                    contactExists = true;
                    break;
                }
                else
                {
                    contactExists = false;
                }
            }   
            return contactExists;
        }
    }
}
