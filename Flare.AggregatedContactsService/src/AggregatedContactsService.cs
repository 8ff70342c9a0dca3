/*
 * Keeps the client's list of shown contacts in a dictionary guarded by contactsLock. The list is
 * filled and emptied by the contact retrieval coordinator's events, and each of those events is
 * passed on to this service's listeners. Add and delete requests are sent to the engine, and each
 * request id is kept in pendingAdds or pendingDeletes until the engine's reply with that id
 * arrives. Only failed replies raise an event here; successful ones show up later through the
 * coordinator. Presence updates are written onto the shown contacts by contact number. Lookups
 * search a copied snapshot of the dictionary.
 */
namespace Flare.AggregatedContactsService
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Flare.AggregatedContactsService.CustomEventArgs;
    using Flare.AggregatedContactsService.Enums;
    using Flare.AggregatedContactsService.Interfaces;
    using Flare.ConfigurationService.Interfaces;
    using Flare.Framework.CustomEventArgs;
    using Flare.LoginService.Interfaces;
    using Flare.PresenceService.CustomEventArgs;
    using Flare.PresenceService.Interfaces;
    using Microsoft.Practices.ServiceLocation;
    using Microsoft.Practices.Unity;
    using SparkManager;

    /// <summary>
    /// The contacts the client shows: engine and mail program contacts from the contact retrieval coordinator,
    /// kept up to date from its events, with the contacts' presence from the presence service. Adding and
    /// deleting personal contacts goes to the engine, which answers with contact list events.
    /// </summary>
    public class AggregatedContactsService : IAggregatedContactsService
    {
        /// <summary>
        /// Protected so derived services can reach the same dependencies.
        /// </summary>
        protected readonly ILoginService loginService;
        protected readonly IPresenceService presenceService;
        protected readonly IConfigurationService configService;

        /// <summary>
        /// The shown contacts, keyed by engine contact id or, for the mail program's contacts, by their guid.
        /// </summary>
        protected readonly Dictionary<string, IContact> myContacts = new Dictionary<string, IContact>();

        /// <summary>
        /// The engine and coordinator come from the container, not from the constructor's
        /// parameters.
        /// </summary>
        private readonly IEngine engine;
        private readonly IContactRetrievalCoordinator coordinator;
        /// <summary>
        /// Maps an engine request id to the contact sent with it. An entry leaves only when a reply
        /// with that id is handled.
        /// </summary>
        private readonly Dictionary<int, IContact> pendingAdds = new Dictionary<int, IContact>();
        private readonly Dictionary<int, IContact> pendingDeletes = new Dictionary<int, IContact>();
        /// <summary>
        /// Guards only myContacts; each pending map is locked on itself.
        /// </summary>
        private readonly object contactsLock = new object();

        public event EventHandler ContactsLoading;
        public event EventHandler ContactsReady;
        public event EventHandler ContactsCleared;
        public event EventHandler<ContactsAddedEventArgs> ContactsAdded;
        public event EventHandler<ContactsDeletedEventArgs> ContactsDeleted;
        public event EventHandler<ContactsUpdatedEventArgs> ContactsUpdated;
        public event EventHandler<DirectorySearchEventArgs> DirectorySearchCompleted;
        public event EventHandler<ContactCapabilitiesChangedEventArgs> ContactsCapabilitiesChanged;
        public event EventHandler<ServerStatusUpdatedEventArgs> ContactServerStatusUpdated;

        public AggregatedContactsService(ILoginService loginService, IPresenceService presenceService, IConfigurationService configService)
        {
            this.loginService = loginService;
            this.presenceService = presenceService;
            this.configService = configService;
            // ServiceLocator.Current must already be set when this service is built.
            IUnityContainer container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            this.engine = container.Resolve<IEngine>();
            this.coordinator = container.Resolve<IContactRetrievalCoordinator>();
            // Handlers are wired only after both engine and coordinator are assigned, because they
            // use both.
            this.RegisterEvents();
        }

        /// <summary>
        /// The shown contacts.
        /// </summary>
        public IList<IContact> Contacts
        {
            get
            {
                lock (this.contactsLock)
                {
                    // The values are copied while the lock is held, so callers get a snapshot that
                    // later events do not change. Each get makes a new list.
                    return this.myContacts.Values.ToList();
                }
            }
        }

        /// <summary>
        /// Whether the mail program's contacts may be merged into the contacts standing for the same person.
        /// </summary>
        protected virtual bool AllowAggregation
        {
            get { return true; }
        }

        public virtual void Start()
        {
            // Only the coordinator is started; the event handlers were attached in the
            // constructor.
            this.coordinator.Start();
        }

        public virtual void Stop()
        {
            this.coordinator.Stop();
        }

        public virtual IContact GetChatContact(string chatAddress)
        {
            // A null address is treated as empty. The formatted form is compared against every
            // chat address, and the first match in the dictionary's value order wins.
            string address = ContactAddressHelper.FormatAddress(chatAddress ?? string.Empty);
            return this.Contacts.FirstOrDefault(contact => contact.ChatAddresses.Any(chat => ContactAddress.CompareAddress(chat.Address, address)));
        }

        /// <summary>
        /// The shown contact whose URI or one of whose addresses is the remote address.
        /// </summary>
        public virtual IContact GetContact(string remoteAddress)
        {
            return this.FindMatchingContactFromUri(remoteAddress, this.Contacts);
        }

        public virtual IContact GetContact(string guid, string remoteAddress)
        {
            // A contact matched by guid is preferred. A null or empty guid falls through to the
            // address lookup.
            return this.FindMatchingContactFromGuid(guid, this.Contacts) ?? this.GetContact(remoteAddress);
        }

        public virtual IContact GetOrGenerateContact(int? contactId, string name, string phoneAddress)
        {
            return this.GetOrGenerateContact(contactId, name, phoneAddress, null);
        }

        /// <summary>
        /// The engine contact with the id, else the shown contact with the address, else a new contact
        /// that no source holds.
        /// </summary>
        public virtual IContact GetOrGenerateContact(int? contactId, string name, string phoneAddress, string chatAddress)
        {
            // Lookup order: engine contact by id, then a shown contact by phone address, then by
            // chat address. For example, with no id, a blank phone address and a chat address
            // given, only the chat lookup runs.
            IContact contact = contactId.HasValue ? this.coordinator.GetEngineContact(contactId.Value) : null;
            if (contact == null && !string.IsNullOrWhiteSpace(phoneAddress))
            {
                contact = this.GetContact(phoneAddress);
            }

            if (contact == null && !string.IsNullOrWhiteSpace(chatAddress))
            {
                contact = this.GetChatContact(chatAddress);
            }

            // A built contact is not put into myContacts, so CheckIfFlareContact returns false for
            // it.
            return contact ?? ContactBuilder.BuildContact(name, string.Empty, phoneAddress, string.Empty, chatAddress, null);
        }

        /// <summary>
        /// A contact can be added when it has a name and no shown contact stands for the same person.
        /// </summary>
        public virtual bool CanAddContact(IContact contactToAdd)
        {
            // FindMatchingContact is virtual, so a derived class decides what counts as the same
            // person.
            return contactToAdd != null && !string.IsNullOrWhiteSpace(contactToAdd.SearchKey) && this.FindMatchingContact(contactToAdd, this.Contacts) == null;
        }

        /// <summary>
        /// Asks the engine to add the contact to the personal contacts; the engine's contact events then
        /// add it to the shown contacts, and a failed reply is reported as a failed add.
        /// </summary>
        public virtual bool AddContact(IContact contact)
        {
            if (!this.CanAddContact(contact))
            {
                return false;
            }

            var request = new AddContactRequest { contact = ToEngineContact(contact) };
            // Sending and recording happen under one lock, so a reply handled on another thread
            // waits until its request id is stored.
            lock (this.pendingAdds)
            {
                this.engine.SendMessage(request);
                this.pendingAdds[request.requestId] = contact;
            }

            // True means the request was sent, not that the engine accepted it.
            return true;
        }

        /// <summary>
        /// Only the engine's own contacts can be deleted.
        /// </summary>
        public virtual bool CanDeleteContact(IContact contactToDelete)
        {
            // HasContactId is checked first so that ContactId.Value is read only when it has a
            // value.
            return contactToDelete != null && contactToDelete.HasContactId && this.coordinator.GetEngineContact(contactToDelete.ContactId.Value) != null;
        }

        /// <summary>
        /// Asks the engine to delete the contact; the engine's contact events then remove it, and a failed
        /// reply is reported as a failed delete.
        /// </summary>
        public virtual bool DeleteContact(int contactId)
        {
            // Only engine contacts can be deleted; an id the coordinator does not know returns
            // false without a request.
            IContact contact = this.coordinator.GetEngineContact(contactId);
            if (contact == null)
            {
                return false;
            }

            var request = new DeleteContactRequest { id = contactId };
            // Same ordering as in AddContact: the reply handler takes this lock too.
            lock (this.pendingDeletes)
            {
                this.engine.SendMessage(request);
                this.pendingDeletes[request.requestId] = contact;
            }

            return true;
        }

        public int StartDirectorySearch(string searchInput)
        {
            // The coordinator's value is returned as it is; results arrive through
            // DirectorySearchCompleted.
            return this.coordinator.StartDirectorySearch(searchInput);
        }

        public virtual IContact FindMatchingContact(IContact contact, IList<IContact> contacts)
        {
            return ContactMatcher.FindMatchingContact(contact, contacts);
        }

        public IContact FindMatchingContactFromGuid(string guid, IList<IContact> contacts)
        {
            // A null or empty guid returns null instead of matching contacts whose guid is also
            // empty.
            return string.IsNullOrEmpty(guid) ? null : contacts.FirstOrDefault(contact => contact.ContactGuid == guid);
        }

        public IContact FindMatchingContactFromUri(string uri, IList<IContact> contacts)
        {
            if (string.IsNullOrWhiteSpace(uri))
            {
                return null;
            }

            // The URI is compared as given against ContactActualUri. Each stored address is
            // compared against both the formatted address and the formatted phone form.
            string address = ContactAddressHelper.FormatAddress(uri);
            string phone = ContactAddressHelper.FormatPhoneAddress(uri);
            return contacts.FirstOrDefault(contact => ContactAddress.CompareAddress(contact.ContactActualUri, uri)
                || contact.AllAddresses.Any(item => ContactAddress.CompareAddress(item.Address, address) || ContactAddress.CompareAddress(item.Address, phone)));
        }

        public void AddInstantMessageAddressForContact(int contactId, string address)
        {
            // The as-cast leaves the method doing nothing for unknown ids and for IContact types
            // other than Contact.
            var contact = this.coordinator.GetEngineContact(contactId) as Contact;
            if (contact != null && !contact.ContactAddresses.Contains(ContactAddressHelper.FormatAddress(address), ContactAddressType.Chat))
            {
                contact.ContactAddresses.Add(ContactAddressType.Chat, ContactAddressSubtype.Instant, address);
                // Called only when a chat address was just added.
                contact.CompleteAddressDataUpdate();
            }
        }

        public virtual void Reset()
        {
            lock (this.contactsLock)
            {
                // Unlike a coordinator clear, this removes the mail program's contacts as well.
                // The event is raised after the lock is released.
                this.myContacts.Clear();
            }

            this.NotifyContactsCleared();
        }

        public bool CheckIfFlareContact(IContact contact)
        {
            lock (this.contactsLock)
            {
                // Only contacts held in the dictionary count, so a contact built by
                // GetOrGenerateContact gives false.
                return contact != null && this.myContacts.ContainsValue(contact);
            }
        }

        /// <summary>
        /// Detaches the handlers of the coordinator's, engine's and presence events.
        /// </summary>
        protected void UnRegisterEvents()
        {
            this.coordinator.ContactsLoading -= this.CoordinatorContactsLoading;
            this.coordinator.ContactsReady -= this.CoordinatorContactsReady;
            this.coordinator.ContactsCleared -= this.CoordinatorContactsCleared;
            this.coordinator.ContactsAdded -= this.CoordinatorContactsAdded;
            this.coordinator.ContactsDeleted -= this.CoordinatorContactsDeleted;
            this.coordinator.ContactsUpdated -= this.CoordinatorContactsUpdated;
            this.coordinator.DirectorySearchCompleted -= this.DirectorySearchCompletedEventHandler;
            this.engine.MessageReceived -= this.EngineMessageReceived;
            // The presence service may be null; it is then neither attached nor detached.
            if (this.presenceService != null)
            {
                this.presenceService.ContactPresenceUpdated -= this.ContactPresenceUpdatedEventHandler;
            }
        }

        protected virtual void DirectorySearchCompletedEventHandler(object sender, DirectorySearchEventArgs args)
        {
            // The handler is copied into a local so that an unsubscribe between the check and the
            // call cannot leave a null delegate.
            EventHandler<DirectorySearchEventArgs> handler = this.DirectorySearchCompleted;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        protected void NotifyContactsLoading()
        {
            Raise(this.ContactsLoading);
        }

        protected void NotifyContactsReady()
        {
            Raise(this.ContactsReady);
        }

        protected void NotifyContactsCleared()
        {
            Raise(this.ContactsCleared);
        }

        protected void NotifyContactsCapabilitiesChanged(ContactCapabilitiesChangedEventArgs args)
        {
            EventHandler<ContactCapabilitiesChangedEventArgs> handler = this.ContactsCapabilitiesChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        protected void NotifyContactServerStatusUpdated(ServerStatusUpdatedEventArgs args)
        {
            EventHandler<ServerStatusUpdatedEventArgs> handler = this.ContactServerStatusUpdated;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        private void RegisterEvents()
        {
            // Detaching first keeps a second call from attaching each handler twice. Removing a
            // handler that is not attached has no effect.
            this.UnRegisterEvents();
            this.coordinator.ContactsLoading += this.CoordinatorContactsLoading;
            this.coordinator.ContactsReady += this.CoordinatorContactsReady;
            this.coordinator.ContactsCleared += this.CoordinatorContactsCleared;
            this.coordinator.ContactsAdded += this.CoordinatorContactsAdded;
            this.coordinator.ContactsDeleted += this.CoordinatorContactsDeleted;
            this.coordinator.ContactsUpdated += this.CoordinatorContactsUpdated;
            this.coordinator.DirectorySearchCompleted += this.DirectorySearchCompletedEventHandler;
            this.engine.MessageReceived += this.EngineMessageReceived;
            if (this.presenceService != null)
            {
                this.presenceService.ContactPresenceUpdated += this.ContactPresenceUpdatedEventHandler;
            }
        }

        private void CoordinatorContactsLoading(object sender, EventArgs e)
        {
            this.NotifyContactsLoading();
        }

        private void CoordinatorContactsReady(object sender, EventArgs e)
        {
            this.NotifyContactsReady();
        }

        /// <summary>
        /// Cleared engine contacts leave the shown contacts; the mail program's contacts stay.
        /// </summary>
        private void CoordinatorContactsCleared(object sender, EventArgs e)
        {
            lock (this.contactsLock)
            {
                // Keys are copied with ToList before removal, because the dictionary cannot change
                // while it is being enumerated. For example, with keys "12" (a contact with an id)
                // and a guid key, only "12" is removed.
                foreach (string key in this.myContacts.Where(item => item.Value.HasContactId).Select(item => item.Key).ToList())
                {
                    this.myContacts.Remove(key);
                }
            }

            this.NotifyContactsCleared();
        }

        private void CoordinatorContactsAdded(object sender, ContactsAddedEventArgs e)
        {
            lock (this.contactsLock)
            {
                foreach (IContact contact in e.Contacts)
                {
                    // A contact with neither an id nor a guid has a null key and is skipped. A key
                    // already present is overwritten by the newer contact.
                    string key = GetKey(contact);
                    if (key != null)
                    {
                        this.myContacts[key] = contact;
                    }
                }
            }

            // Listeners run after contactsLock is released and receive the coordinator's arguments
            // unchanged.
            EventHandler<ContactsAddedEventArgs> handler = this.ContactsAdded;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void CoordinatorContactsDeleted(object sender, ContactsDeletedEventArgs e)
        {
            lock (this.contactsLock)
            {
                foreach (IContact contact in e.Contacts)
                {
                    string key = GetKey(contact);
                    if (key != null)
                    {
                        // Removing a key that is not present has no effect.
                        this.myContacts.Remove(key);
                    }
                }
            }

            EventHandler<ContactsDeletedEventArgs> handler = this.ContactsDeleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void CoordinatorContactsUpdated(object sender, ContactsUpdatedEventArgs e)
        {
            // myContacts is not changed here; the update is only passed on.
            EventHandler<ContactsUpdatedEventArgs> handler = this.ContactsUpdated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// A failed add or delete reply tells the listeners that the contact is not added or is still there.
        /// </summary>
        private void EngineMessageReceived(object sender, ReceivedEventArgs e)
        {
            // The reply is checked as an add response first. Anything that is neither an add nor a
            // delete response is ignored.
            var addResponse = e.msg as AddContactResponse;
            if (addResponse != null)
            {
                IContact added;
                lock (this.pendingAdds)
                {
                    // Replies whose id is not pending, such as replies to requests sent elsewhere,
                    // are ignored.
                    if (!this.pendingAdds.TryGetValue(addResponse.requestId, out added))
                    {
                        return;
                    }

                    this.pendingAdds.Remove(addResponse.requestId);
                }

                EventHandler<ContactsAddedEventArgs> addedHandler = this.ContactsAdded;
                // A successful add raises nothing here; the contact arrives through the
                // coordinator's ContactsAdded event.
                if ((ReturnCode)addResponse.statusCode != ReturnCode.SUCCESS && addedHandler != null)
                {
                    addedHandler(this, new ContactsAddedEventArgs(new List<IContact> { added }, false) { HasAddFailed = true });
                }

                return;
            }

            var response = e.msg as DeleteContactResponse;
            if (response == null)
            {
                return;
            }

            IContact contact;
            lock (this.pendingDeletes)
            {
                if (!this.pendingDeletes.TryGetValue(response.requestId, out contact))
                {
                    return;
                }

                this.pendingDeletes.Remove(response.requestId);
            }

            // A successful delete raises nothing here; the removal comes through the coordinator's
            // ContactsDeleted event.
            if ((ReturnCode)response.statusCode != ReturnCode.SUCCESS)
            {
                EventHandler<ContactsDeletedEventArgs> handler = this.ContactsDeleted;
                if (handler != null)
                {
                    handler(this, new ContactsDeletedEventArgs(new List<IContact> { contact }) { HasDeleteFailed = true });
                }
            }
        }

        /// <summary>
        /// The presence the engine reports for a contact id is set on the shown contact with that id.
        /// </summary>
        private void ContactPresenceUpdatedEventHandler(object sender, ContactPresenceUpdatedEventArgs e)
        {
            foreach (IPresenceData presence in e.ContactPresences)
            {
                IContact contact;
                lock (this.contactsLock)
                {
                    // The contact number is turned into a decimal string, so only contacts keyed
                    // by engine id can match. Only the lookup holds the lock; the writes to the
                    // contact below do not.
                    this.myContacts.TryGetValue(presence.ContactNumber.ToString(), out contact);
                }

                // Unknown contacts and entries without a user presence are skipped, and the rest
                // of the batch goes on.
                if (contact == null || presence.UserPresence == null)
                {
                    continue;
                }

                contact.Presence = presence.UserPresence.State;
                contact.PresenceMessage = presence.UserPresence.Message;
                foreach (IChannelPresence channel in presence.ChannelPresences)
                {
                    // Channels not listed leave the contact unchanged. IM and EnterpriseIM write
                    // the same property, so the later channel in the list wins.
                    switch (channel.Channel)
                    {
                        case Flare.PresenceService.Enums.CommunicationChannel.Video:
                            contact.ContactVideoPresence = channel.State;
                            break;
                        case Flare.PresenceService.Enums.CommunicationChannel.Voice:
                            contact.ContactVoicePresence = channel.State;
                            break;
                        case Flare.PresenceService.Enums.CommunicationChannel.IM:
                        case Flare.PresenceService.Enums.CommunicationChannel.EnterpriseIM:
                            contact.ContactIMPresence = channel.State;
                            break;
                        case Flare.PresenceService.Enums.CommunicationChannel.SocialNetwork:
                            contact.ContactSocialPresence = channel.State;
                            break;
                    }
                }
            }
        }

        private static string GetKey(IContact contact)
        {
            // The engine id as a decimal string (42 gives "42"), else the guid. This keeps the
            // keys consistent with the presence lookup.
            return contact.HasContactId ? contact.ContactId.Value.ToString() : contact.ContactGuid;
        }

        private static SparkManager.Contact ToEngineContact(IContact contact)
        {
            var numbers = new List<ContactNumber>();
            foreach (IContactAddress address in contact.PhoneAddresses)
            {
                // The unformatted phone address is sent when there is one, else the formatted one.
                numbers.Add(new ContactNumber { data = address.AddressUnformatted ?? address.Address, type = ToNumberType(address.AddressSubtype) });
            }

            foreach (IContactAddress address in contact.EmailAddresses)
            {
                numbers.Add(new ContactNumber { data = address.Address, type = ContactNumberType.TYPE.EMAIL });
            }

            foreach (IContactAddress address in contact.ChatAddresses)
            {
                // Every chat address is sent as an XMPP handle.
                numbers.Add(new ContactNumber { data = address.Address, type = ContactNumberType.TYPE.HANDLE, handleType = HandleType.TYPE.XMPP });
            }

            return new SparkManager.Contact
                {
                    firstName = contact.ContactFirstName,
                    lastName = contact.ContactLastName,
                    displayName = contact.DisplayName,
                    URI = contact.ContactActualUri,
                    isBuddy = true,
                    numberList = numbers.ToArray()
                };
        }

        private static ContactNumberType.TYPE ToNumberType(ContactAddressSubtype subtype)
        {
            // Work, Home and Cell map to their engine types, and every other subtype becomes
            // OTHER.
            switch (subtype)
            {
                case ContactAddressSubtype.Work:
                    return ContactNumberType.TYPE.WORK;
                case ContactAddressSubtype.Home:
                    return ContactNumberType.TYPE.HOME;
                case ContactAddressSubtype.Cell:
                    return ContactNumberType.TYPE.MOBILE;
                default:
                    return ContactNumberType.TYPE.OTHER;
            }
        }

        private void Raise(EventHandler handler)
        {
            // A null handler means no listeners are attached.
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
