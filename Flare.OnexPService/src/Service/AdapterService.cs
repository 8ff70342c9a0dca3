/*
 * Bridges the engine's portal, contact and instant-message login messages to the client's
 * services, and raises its own events for the views. Construction subscribes to login state
 * changes and to engine messages. When the user is logged in and IsIPO is set, it sends a portal
 * login request and a contact list request. The engine's replies then drive the portal connection
 * state, the personal contact list and the IM login state. Engine handlers and readers share the
 * contact list, so every access takes contactsLock and readers get a snapshot. A logout clears the
 * contacts, stops the refresh timer and drops the portal connection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Threading;
using DalteRix.Client.Library.Enumerations;
using Flare.AggregatedContactsService;
using Flare.AggregatedContactsService.Interfaces;
using Flare.CallHistory.CustomEventArgs;
using Flare.CallHistory.Interfaces;
using Flare.CallHistoryService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Enums;
using Flare.InstantMessage.Interfaces;
using Flare.LoginService.CustomEventArgs;
using Flare.LoginService.Enums;
using Flare.LoginService.Interfaces;
using Flare.OnexPService.Interfaces;
using Flare.PresenceService.CustomEventArgs;
using Flare.PresenceService.Interfaces;
using FlarePolicy;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using SparkManager;

namespace Flare.OnexPService.Service
{
    /// <summary>
    /// The adapter service, reached through the engine: it signs in to the portal (the OneXPortal* messages)
    /// after the login, keeps the user's personal contacts, changes the user's password and passes the
    /// presence and instant message services of the client on to the views of IPOfficePolicy.
    /// </summary>
    public class AdapterService : IAdapterService
    {
        /// <summary>
        /// Interval of the timed directory refresh from the phone system.
        /// </summary>
        private static readonly TimeSpan DirectoryUpdateInterval = TimeSpan.FromMinutes(5);

        /// <summary>
        /// Rules of the phone system for user passwords (length and number of character kinds).
        /// </summary>
        private const int MinPasswordLength = 4;
        private const int MaxPasswordLength = 31;
        private const int MinPasswordComplexity = 1;

        private readonly ILoginService loginService;
        private readonly IConfigurationService configService;
        private readonly ILogger logger;
        private readonly IUnityContainer container;
        private readonly IEngine engine;
        /// <summary>
        /// Guards contacts; every read and write of the list goes through this lock.
        /// </summary>
        private readonly object contactsLock = new object();
        /// <summary>
        /// Holds only contacts that have a contact id, at most one per id, each typed
        /// IPOfficePersonal by AddContacts.
        /// </summary>
        private readonly List<IContact> contacts = new List<IContact>();
        private readonly List<IHistoryItem> callHistoryItems = new List<IHistoryItem>();
        /// <summary>
        /// Ticks on the dispatcher of the thread that built the service, and each tick asks the
        /// engine for the directory again.
        /// </summary>
        private readonly DispatcherTimer directoryUpdateTimer;

        private IPresenceService presenceService;
        private bool isIPO;
        /// <summary>
        /// Changed only through SetPortalConnection, which raises ServerLinkStateChanged on each
        /// real change.
        /// </summary>
        private bool isConnectedWithOneXpServer;
        /// <summary>
        /// Cached from the presence service's updates. It stays Unknown until ChangePresenceService
        /// has been read and an update has arrived.
        /// </summary>
        private UserPresenceState selfPresenceState = UserPresenceState.Unknown;
        private string selfPresenceMessage = string.Empty;
        /// <summary>
        /// Set from the engine's IM login event; null while not registered.
        /// </summary>
        private string loggedinUserXMPPId;

        public event EventHandler ContactLoading;
        public event EventHandler SettingsReceived;
        public event EventHandler RetryIPODirectoryUpdate;
        public event EventHandler ServiceChanged;
        public event EventHandler UpdateContactPresence;
        public event EventHandler NotifyCallHistoryReady;
        public event EventHandler AdapterLoggedOut;
        public event EventHandler<PresenceCapabilitiesChangedEventArgs> FilterLoggedinPresence;
        public event EventHandler UpdateContactFan;
        public event EventHandler UpdateFederatedEvent;
        public event EventHandler<HistoryAddedEventArgs> NotifyCallHistoryAdded;
        public event EventHandler<UserPresenceUpdatedEventArgs> UserPresenceUpdatedEvent;
        public event EventHandler<HistoryDeletedEventArgs> NotifyCallHistoryDeleted;
        public event EventHandler PresenceServerDown;
        public event EventHandler<ServerStatusUpdatedEventArgs> ServerLinkStateChanged;
        public event EventHandler<ProcessesIMEvent> ProcessIM;
        public event EventHandler EnabledIMEvent;
        public event EventHandler DisabledIMEvent;
        public event EventHandler DeleteIMSessionEvent;

        public AdapterService(ILoginService loginService, IConfigurationService configService, ILogger logger)
        {
            this.loginService = loginService;
            this.configService = configService;
            this.logger = logger;
            // The engine must already be registered in this container when the service is
            // resolved, because it is resolved here.
            this.container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            this.engine = this.container.Resolve<IEngine>();
            this.directoryUpdateTimer = new DispatcherTimer { Interval = DirectoryUpdateInterval };
            // Ticks only after EnableUpdateDirectoryFromIPOTime starts the timer; a logout stops
            // it.
            this.directoryUpdateTimer.Tick += (sender, e) => this.GetDirectoryFromIPO();

            // From here on, login changes and engine messages drive the rest of the class.
            this.loginService.LoginStatusChanged += this.LoginStatusChangedEventHandler;
            this.engine.MessageReceived += this.EngineMessageReceived;
        }

        #region Properties

        public ReadOnlyCollection<IContact> Contacts
        {
            get
            {
                lock (this.contactsLock)
                {
                    // Copies the list under the lock, so callers can enumerate the copy while
                    // engine messages change the list.
                    return this.contacts.ToList().AsReadOnly();
                }
            }
        }

        public List<IHistoryItem> CallHistoryItems
        {
            // Returns the live list itself, not a copy, so callers see and can change it directly.
            get { return this.callHistoryItems; }
        }

        public bool IsLoginCompleted { get; set; }

        /// <summary>
        /// Whether the client runs under IPOfficePolicy; a change tells the users of the services to fetch them again.
        /// </summary>
        public bool IsIPO
        {
            get { return this.isIPO; }
            set
            {
                // Only a real change raises ServiceChanged; setting the same value again raises
                // nothing.
                if (this.isIPO != value)
                {
                    this.isIPO = value;
                    Raise(this.ServiceChanged);
                }
            }
        }

        public bool IsXMPPLogin { get; set; }

        public IAggregatedContactsService ContactService
        {
            get { return this.container.Resolve<IAggregatedContactsService>(); }
        }

        public ICallHistoryService CallHistoryService
        {
            get { return this.container.Resolve<ICallHistoryService>(); }
        }

        /// <summary>
        /// The presence service; the adapter passes its events on to the views of IPOfficePolicy.
        /// </summary>
        public IPresenceService ChangePresenceService
        {
            get
            {
                // The first read resolves the service and hooks its events once, and later reads
                // return the cached instance. Until something reads this property, no presence
                // event is forwarded and the cached self presence stays Unknown.
                if (this.presenceService == null)
                {
                    this.presenceService = this.container.Resolve<IPresenceService>();
                    this.presenceService.UserPresenceUpdated += this.UserPresenceUpdatedEventHandler;
                    this.presenceService.PresenceCapabilitiesChanged += this.PresenceCapabilitiesChangedEventHandler;
                    this.presenceService.PresenceServerStatusUpdated += this.PresenceServerStatusUpdatedEventHandler;
                    this.presenceService.ContactPresenceUpdated += (sender, e) => Raise(this.UpdateContactPresence);
                    this.presenceService.ContactFederatedPresenceUpdated += (sender, e) => Raise(this.UpdateFederatedEvent);
                }

                return this.presenceService;
            }
        }

        public IInstantMessageService InstantMessageService
        {
            get { return this.container.Resolve<IInstantMessageService>(); }
        }

        public bool IsBasicUser
        {
            // Asked of the capability manager on each read, so the value follows capability
            // changes.
            get { return this.container.Resolve<IFlareCapabilityManager>().CanDo(FlareCapabilityIdentifier.IPOBasicUser); }
        }

        public bool CanDoVideo
        {
            get { return this.container.Resolve<IFlareCapabilityManager>().CanDo(FlareCapabilityIdentifier.VideoCalling); }
        }

        public bool IsConnectedWithOneXpServer
        {
            get { return this.isConnectedWithOneXpServer; }
        }

        public string LoggedinUserXMPPId
        {
            get { return this.loggedinUserXMPPId; }
        }

        public bool CanAllowOutlookContacts
        {
            get
            {
                Value setting = this.configService.GetSettingByName("MicrosoftOutlookContacts");
                // A missing setting counts as false.
                return setting != null && setting.boolValue;
            }
        }

        #endregion Properties

        #region Directory and contacts

        public void Start()
        {
            // Setting IsIPO lets a later LOGGED_IN state start the portal login. If the user is
            // already logged in, the portal login starts now instead.
            this.IsIPO = true;
            if (this.loginService.IsLoggedIn)
            {
                this.LoginToPortal();
            }
        }

        public void GetDirectory()
        {
            Raise(this.ContactLoading);
            // ContactLoading is raised before the request, so views can show loading before the
            // response replaces the list.
            this.engine.SendMessage(new GetContactListRequest());
        }

        public void GetDirectoryFromIPO()
        {
            this.GetDirectory();
        }

        public void EnableUpdateDirectoryFromIPOTime()
        {
            // The first timed refresh comes after one full interval of 5 minutes, not at once.
            this.directoryUpdateTimer.Start();
        }

        public void DisableUpdateDirectoryFromIPOTime()
        {
            this.directoryUpdateTimer.Stop();
        }

        /// <summary>
        /// Asks the engine to add the contact to the personal contacts; the engine's contact events then add it here.
        /// </summary>
        public void AddPersonalContact(IContact contact)
        {
            // Each phone address is sent as a work number. The unformatted form is used, or the
            // displayed address when the unformatted one is null.
            var numbers = contact.PhoneAddresses.Select(address => new ContactNumber { data = address.AddressUnformatted ?? address.Address, type = ContactNumberType.TYPE.WORK }).ToArray();
            this.engine.SendMessage(new AddContactRequest
                {
                    contact = new SparkManager.Contact { firstName = contact.ContactFirstName, lastName = contact.ContactLastName, displayName = contact.DisplayName, URI = contact.ContactActualUri, isBuddy = true, numberList = numbers }
                });
        }

        public void DeletePersonalContact(int contactID)
        {
            // The contact leaves the local list only when a ContactListUpdatedEvent lists this id.
            this.engine.SendMessage(new DeleteContactRequest { id = contactID });
        }

        public IContact GetContactBySysId(string sysId)
        {
            // Searches a snapshot and returns null when no contact matches.
            return this.Contacts.FirstOrDefault(contact => contact.SysJId == sysId);
        }

        public IContact GetContactbyContactID(int? contactID)
        {
            // A null id returns null without searching.
            return contactID.HasValue ? this.Contacts.FirstOrDefault(contact => contact.ContactId == contactID) : null;
        }

        /// <summary>
        /// The personal contact whose URI or phone address is the remote address.
        /// </summary>
        public IContact GetContact(string remoteAddress)
        {
            if (string.IsNullOrWhiteSpace(remoteAddress))
            {
                return null;
            }

            // The raw address is compared with each contact URI, while its phone-formatted form is
            // compared with the phone addresses.
            string phone = ContactAddressHelper.FormatPhoneAddress(remoteAddress);
            return this.Contacts.FirstOrDefault(contact => ContactAddress.CompareAddress(contact.ContactActualUri, remoteAddress)
                || contact.PhoneAddresses.Any(address => ContactAddress.CompareAddress(address.Address, phone)));
        }

        public IContact GetOrGenerateContact(int? contactId, string name, string remoteAddress)
        {
            // Tries the contact id, then the address, then builds a new contact from the name and
            // address. A built contact is not added to the list.
            return this.GetContactbyContactID(contactId) ?? this.GetContact(remoteAddress) ?? ContactBuilder.BuildContact(name, string.Empty, remoteAddress, null);
        }

        #endregion Directory and contacts

        #region Presence and instant messages

        public UserPresenceState SelfPresenceState()
        {
            return this.selfPresenceState;
        }

        public string SelfPresenceMessage()
        {
            return this.selfPresenceMessage;
        }

        public void SetPresenceAndNote(UserPresenceState state, string Message, bool isCalculated)
        {
            // Reading ChangePresenceService here also wires the presence events on first use.
            this.ChangePresenceService.SetPresenceAvailability(state, isCalculated);
            this.ChangePresenceService.SetPresenceNote(Message);
        }

        public void StartIM(string toUser)
        {
            this.InstantMessageService.StartInstantMessageSession(toUser);
        }

        public void SendIM(ProcessesIMEvent processesIMEvent)
        {
            // The delegate is copied first, so a handler removed between the null check and the
            // call cannot leave a null to invoke.
            EventHandler<ProcessesIMEvent> handler = this.ProcessIM;
            if (handler != null)
            {
                handler(this, processesIMEvent);
            }
        }

        public void DisabledIM()
        {
            Raise(this.DisabledIMEvent);
        }

        public void ClearIMSession(string sessionId)
        {
            // DeleteIMSessionEvent is raised only after the end call has returned.
            this.InstantMessageService.EndInstantMessageSession(sessionId);
            Raise(this.DeleteIMSessionEvent);
        }

        #endregion Presence and instant messages

        #region Password

        /// <summary>
        /// Checks the new password against the old one and the rules of the phone system, then stores it
        /// as the user's portal and SIP password in the engine.
        /// </summary>
        public ChangePasswordCode ChangePassword(string oldPassword, string newPassword)
        {
            // The checks run in this order and the first failure is returned, so a wrong old
            // password is reported before any rule on the new one.
            if (!this.IsConnectedWithOneXpServer)
            {
                return ChangePasswordCode.GeneralError;
            }

            // The old password is compared with the locally stored portal password.
            if (oldPassword != this.configService.OnexPServerClientConfig.Password)
            {
                return ChangePasswordCode.CHANGE_PASSWORD_ERROR_USER_NOT_VALID;
            }

            // For example, old "abc1" and new "abc1" fail here even though "abc1" meets the length
            // rules.
            if (newPassword == oldPassword)
            {
                return ChangePasswordCode.CHANGE_PASSWORD_MATCHING_POLICY_FAILED;
            }

            // The length limits are inclusive. With 4 and 31, passwords of 4 or 31 characters
            // pass, while 3 or 32 characters fail.
            IDictionary<string, int> rules = this.GetChangePasswordComplexityRules(false);
            if (newPassword.Length < rules["MinPasswordLength"])
            {
                return ChangePasswordCode.CHANGE_PASSWORD_POLICY_MIN_LENGTH_NEW_PASSWORD;
            }

            if (newPassword.Length > rules["MaxPasswordLength"])
            {
                return ChangePasswordCode.CHANGE_PASSWORD_POLICY_MAX_LENGTH_NEW_PASSWORD;
            }

            // Counts how many of four kinds appear: lower case, upper case, digit and other.
            // "Abc1" scores 3, and with a minimum of 1, any password that passed the length check
            // also passes here.
            int characterKinds = new[] { newPassword.Any(char.IsLower), newPassword.Any(char.IsUpper), newPassword.Any(char.IsDigit), newPassword.Any(c => !char.IsLetterOrDigit(c)) }.Count(kind => kind);
            if (characterKinds < rules["MinPasswordComplexity"])
            {
                return ChangePasswordCode.CHANGE_PASSWORD_TOO_LITTLE_COMPLEX;
            }

            // The same new password goes to both settings in one request, and this method returns
            // without waiting for the engine's reply.
            this.engine.SendMessage(new SetSettingsRequest
                {
                    data = new[]
                        {
                            new Parameter { name = "OneXPortalPassword", value = new Value { stringValue = newPassword } },
                            new Parameter { name = "SipUserPassword", value = new Value { stringValue = newPassword } }
                        }
                });
            // The stored password is updated at once, so the next change must give this one as the
            // old password.
            this.configService.OnexPServerClientConfig.Password = newPassword;
            this.logger.Write(TraceEventType.Information, "ONEXP_ADAPTER: password changed");
            return ChangePasswordCode.CHANGE_PASSWORD_OK;
        }

        public IDictionary<string, int> GetChangePasswordComplexityRules(bool isForceChangePassword)
        {
            // A new dictionary is built on each call, so callers may change it. ChangePassword
            // reads the three keys by these exact names.
            return new Dictionary<string, int>
                {
                    { "MaxPasswordLength", MaxPasswordLength },
                    { "MinPasswordLength", MinPasswordLength },
                    { "MinPasswordComplexity", MinPasswordComplexity }
                };
        }

        #endregion Password

        #region Event handlers

        private void LoginStatusChangedEventHandler(object sender, LoginStatusEventArgs e)
        {
            // IsLoginCompleted records the login, so a later NOT_LOGGED_IN is treated as a logout;
            // all other states are ignored.
            if (e.CurrentState == LoginState.LOGGED_IN)
            {
                this.IsLoginCompleted = true;
                if (this.IsIPO)
                {
                    this.LoginToPortal();
                }
            }
            else if (e.CurrentState == LoginState.NOT_LOGGED_IN && this.IsLoginCompleted)
            {
                // A NOT_LOGGED_IN without a completed login before it does nothing, so repeated
                // logout states clean up only once.
                this.IsLoginCompleted = false;
                this.directoryUpdateTimer.Stop();
                lock (this.contactsLock)
                {
                    this.contacts.Clear();
                }

                // Dropping the link first means views get ServerLinkStateChanged with Down (if the
                // link was up) before AdapterLoggedOut.
                this.SetPortalConnection(false);
                Raise(this.AdapterLoggedOut);
            }
        }

        private void LoginToPortal()
        {
            IClientConfig clientConfig = this.configService.OnexPServerClientConfig;
            // The extension is sent as the portal user name.
            this.engine.SendMessage(new OneXPortalLoginRequest { username = clientConfig.Extension, password = clientConfig.Password, URL = clientConfig.Server });
            // The contact request goes out right after the login request, without waiting for the
            // login status.
            this.GetDirectory();
        }

        private void EngineMessageReceived(object sender, ReceivedEventArgs e)
        {
            if (e.msg is OneXPortalLoginStatusEvent)
            {
                // A status code of 0 means connected; any other code counts as disconnected.
                this.SetPortalConnection(((OneXPortalLoginStatusEvent)e.msg).statusCode == 0);
            }
            else if (e.msg is GetContactListResponse)
            {
                var response = (GetContactListResponse)e.msg;
                // On failure, the current contacts stay as they are and RetryIPODirectoryUpdate is
                // raised instead.
                if ((ReturnCode)response.statusCode != ReturnCode.SUCCESS)
                {
                    Raise(this.RetryIPODirectoryUpdate);
                    return;
                }

                // A successful response replaces the whole list: it is cleared here, then
                // AddContacts refills it.
                lock (this.contactsLock)
                {
                    this.contacts.Clear();
                }

                this.AddContacts(response.list);
            }
            else if (e.msg is ContactsAddedEvent)
            {
                this.AddContacts(((ContactsAddedEvent)e.msg).contacts);
            }
            else if (e.msg is ContactListUpdatedEvent)
            {
                // Deletions arrive as ids only, so contacts without an id are never removed here.
                int[] deleted = ((ContactListUpdatedEvent)e.msg).deletedContacts;
                if (deleted != null && deleted.Length > 0)
                {
                    lock (this.contactsLock)
                    {
                        this.contacts.RemoveAll(contact => contact.HasContactId && deleted.Contains(contact.ContactId.Value));
                    }

                    // Raised whenever ids were listed, even if no local contact matched them.
                    Raise(this.UpdateContactFan);
                }
            }
            else if (e.msg is InstantMessageLoginStatusEvent)
            {
                var login = (InstantMessageLoginStatusEvent)e.msg;
                this.IsXMPPLogin = login.registered;
                // When registered, the user id is kept and IM is enabled; otherwise the id is
                // cleared and DisabledIMEvent is raised.
                this.loggedinUserXMPPId = login.registered ? login.userId : null;
                Raise(login.registered ? this.EnabledIMEvent : this.DisabledIMEvent);
            }
        }

        /// <summary>
        /// The engine's contacts become the user's personal contacts on the phone system.
        /// </summary>
        private void AddContacts(SparkManager.Contact[] engineContacts)
        {
            // A null array adds nothing, but UpdateContactFan is still raised.
            if (engineContacts != null)
            {
                lock (this.contactsLock)
                {
                    foreach (SparkManager.Contact engineContact in engineContacts)
                    {
                        IContact contact = ContactBuilder.BuildContact(engineContact, false);
                        // Contacts without an id are skipped, and so are ids already held, so a
                        // repeated ContactsAddedEvent does not add an entry twice.
                        if (contact.HasContactId && !this.contacts.Any(item => item.ContactId == contact.ContactId))
                        {
                            contact.ContactType = ContactType.IPOfficePersonal;
                            this.contacts.Add(contact);
                        }
                    }
                }
            }

            Raise(this.UpdateContactFan);
        }

        private void SetPortalConnection(bool isConnected)
        {
            // Repeated reports of the same state raise nothing.
            if (this.isConnectedWithOneXpServer == isConnected)
            {
                return;
            }

            this.isConnectedWithOneXpServer = isConnected;
            this.logger.Write(TraceEventType.Information, "ONEXP_ADAPTER: OneXPortal connected={0}", isConnected);

            EventHandler<ServerStatusUpdatedEventArgs> handler = this.ServerLinkStateChanged;
            if (handler != null)
            {
                handler(this, new ServerStatusUpdatedEventArgs(isConnected ? ServerLinkState.Up : ServerLinkState.Down));
            }

            // NotifyCallHistoryReady follows each switch to connected, never a switch to
            // disconnected.
            if (isConnected)
            {
                Raise(this.NotifyCallHistoryReady);
            }
        }

        private void UserPresenceUpdatedEventHandler(object sender, UserPresenceUpdatedEventArgs e)
        {
            // The cache changes only when the update carries a presence, but the event is
            // forwarded either way.
            if (e.UserPresence != null && e.UserPresence.UserPresence != null)
            {
                this.selfPresenceState = e.UserPresence.UserPresence.State;
                this.selfPresenceMessage = e.UserPresence.UserPresence.Message;
            }

            EventHandler<UserPresenceUpdatedEventArgs> handler = this.UserPresenceUpdatedEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void PresenceCapabilitiesChangedEventHandler(object sender, PresenceCapabilitiesChangedEventArgs e)
        {
            EventHandler<PresenceCapabilitiesChangedEventArgs> handler = this.FilterLoggedinPresence;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void PresenceServerStatusUpdatedEventHandler(object sender, PresenceServerStatusUpdatedArgs e)
        {
            // Only a drop is forwarded; a server coming back raises nothing here.
            if (!e.Status)
            {
                Raise(this.PresenceServerDown);
            }
        }

        /// <summary>
        /// The event's value is read at the call site and passed in, so an event with no
        /// subscribers arrives as null and is skipped.
        /// </summary>
        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion Event handlers
    }
}
