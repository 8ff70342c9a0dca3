/*
 * Keeps a contacts cache in step with engine messages, login state and configuration settings, and
 * raises events when contacts are cleared, loading, ready, added, updated, deleted or found by a
 * directory search. Engine contacts arrive unsolicited after login. A timer started on LoggedIn
 * bounds that wait, and an expected count taken from the first list event or list response decides
 * when retrieval is complete. Outlook contacts come from two directory searches: a pictureless one
 * fills the cache, and a second one with optimumPerformance off supplies images. User directory
 * searches share the same request map, keyed by an incrementing id, and LDAP results get a second
 * pictures pass and are matched against engine and Outlook contacts. Shared boolean flags, and the
 * order in which they are set, decide which branch each later message takes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Configuration;
using System.Windows.Threading;
using DalteRix.Modules.Common.Base.Enums;
using Galdevia.UCA.Logger;
using Flare.AggregatedContactsService.Constants;
using Flare.AggregatedContactsService.CustomEventArgs;
using Flare.AggregatedContactsService.Enums;
using Flare.AggregatedContactsService.Interfaces;
using Flare.ConfigurationService.CustomEventArgs;
using Flare.ConfigurationService.Interfaces;
using Flare.LoginService.CustomEventArgs;
using Flare.LoginService.Enums;
using Flare.LoginService.Interfaces;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using SparkManager;

namespace Flare.AggregatedContactsService.Service
{
    /// <summary>
    /// ContactRetrievalCoordinator class.
    /// </summary>
    public class ContactRetrievalCoordinator : IContactRetrievalCoordinator
    {
        #region Private Fields
        /// <summary>
        /// The engine that search requests are sent to; its MessageReceived event drives every
        /// engine contact change and search result here.
        /// </summary>
        private IEngine engine;
        private readonly ILoginService loginService;
        private ILogger logger;
        private readonly IConfigurationService configService;
        /// <summary>
        /// Backing store for Cache. The Outlook and engine contact lists exposed by this class are
        /// read straight from it, so it must be injected before any event handler runs.
        /// </summary>
        private IContactsCache contactsCache;
        #region Engine Contacts State
        /// <summary>
        /// Set once engine contact initialization completes (by count, by timeout or by
        /// ContactManagementEvent), and cleared only by ResetEngineContacts. While it is false,
        /// added contacts are announced as part of the initial load.
        /// </summary>
        private bool receivedAllEngineContacts = false;
        /// <summary>
        /// Number of engine contacts the initial load should produce. It stays null until the first
        /// ContactListUpdatedEvent with additions or a GetContactListResponse supplies it, and only
        /// an exact match with the cache count completes the load.
        /// </summary>
        private int? expectedEngineContactsCount;
        /// <summary>
        /// True from LoggedIn starting the wait until completion or Stop. While it is set, Outlook
        /// additions, picture updates and ContactsReady are held back, and the engine completion
        /// announces the Outlook contacts instead.
        /// </summary>
        private bool engineContactsInitializationInProgress = false;
        #endregion
        #region Outlook Contacts State
        /// <summary>
        /// True once the first (pictureless) Outlook search has been processed. It also routes the
        /// next Outlook search response to the picture update instead of the initial load.
        /// </summary>
        private bool retrievedAllPicturelessOutlookContacts = false;
        /// <summary>
        /// Stops a second pictureless Outlook search from being sent while one is pending; it is
        /// cleared on completion, on failure or on reset.
        /// </summary>
        private bool picturelessOutlookContactsRetrievalInProgress = false;
        /// <summary>
        /// Set when the Outlook pictures pass finishes, or when there are no Outlook contacts to
        /// fetch pictures for.
        /// </summary>
        private bool outlookContactsPictureDownloadCompleted = false;
        /// <summary>
        /// Asks for the Outlook cache to be cleared and refetched when engine contacts next finish.
        /// It is set on LoggingIn after a full Outlook load, or when a full load produced no
        /// Outlook contacts.
        /// </summary>
        private bool reloadOutlookContacts = false;
        /// <summary>
        /// Exposed as HasOutlookContactsFetchingCompleted; it is set whenever
        /// OutlookContactsInitializationComplete is raised and cleared by ResetOutlookContacts.
        /// </summary>
        private bool hasOutlookContactsFetchingCompleted = false;
        #endregion
        #region LDAP Contacts State
        /// <summary>
        /// True while the follow-up LDAP pictures search is pending. A successful final LDAP
        /// response with this false is handled as the first pass, and with it true as the pictures
        /// pass; one flag serves all concurrent LDAP searches.
        /// </summary>
        private bool ldapContactsWithPicturesRetrievalInProgress = false;
        /// <summary>
        /// Last LDAP connect failure reported by the engine. It is kept until the next LDAP search
        /// completion copies it into its results and resets it to NoError.
        /// </summary>
        private LdapConnectFailure ldapFailureType = LdapConnectFailure.NoError;
        #endregion
        /// <summary>
        /// Searches awaiting a final response, keyed by search id. A response whose id is absent,
        /// because it was never sent from here or was cancelled by ClearPendingRequests, is
        /// ignored.
        /// </summary>
        private readonly Dictionary<int, DirectorySearch> pendingDirectorySearchRequests = new Dictionary<int, DirectorySearch>();
        /// <summary>
        /// Last id handed out; it is incremented before use, so the first search gets 1.
        /// </summary>
        private int searchId = 0;
        /// <summary>
        /// Bounds the wait for unsolicited engine contacts after login; its interval comes from the
        /// ContactsLoadingTimeout app setting, read in the constructor.
        /// </summary>
        public DispatcherTimer contactsTimer;
        #endregion

        #region Public Properties
        /// <summary>
        /// Set by Unity property injection after the constructor has run, so the constructor itself
        /// cannot use it.
        /// </summary>
        [Dependency]
        public IContactsCache Cache
        {
            get
            {
                return contactsCache;
            }
            set
            {
                contactsCache = value;
            }
        }
        /// <summary>
        /// May stay null; Log skips writing while it is.
        /// </summary>
        [Dependency]
        public ILogger Logger
        {
            get
            {
                return logger;
            }
            set
            {
                logger = value;
            }
        }
        /// <summary>
        /// Filled from the container in the constructor. Assigning a new engine here does not
        /// subscribe to its MessageReceived event, although later sends go to the new one.
        /// </summary>
        public IEngine Engine
        {
            get
            {
                return engine;
            }
            set
            {
                engine = value;
            }
        }

        /// <summary>
        /// Outlook Contacts.
        /// </summary>
        public List<IContact> OutlookContacts
        {
            // Reads through to the cache on each access and returns the cache's own list.
            get
            {
                return contactsCache.OutlookContacts;
            }
        }
        /// <summary>
        /// Engine Contacts.
        /// </summary>
        public Dictionary<int, IContact> EngineContacts
        {
            get
            {
                return contactsCache.EngineContacts;
            }
        }
        /// <summary>
        /// Lets callers check whether an Outlook load has finished since the last
        /// ResetOutlookContacts, even if they subscribed after the event was raised.
        /// </summary>
        public bool HasOutlookContactsFetchingCompleted
        {
            get
            {
                return hasOutlookContactsFetchingCompleted;
            }
        }
        #endregion Public Properties

        #region Events
        /// <summary>
        /// Occurs when the contact list has been cleared of all contacts. This indicates that the contact retrieval engine
        /// is in the process of retrieving Outlook contact information for the next login.
        /// </summary>
        public event EventHandler ContactsCleared;

        /// <summary>
        /// Occurs when the contact retrieval process has started and is currently in progress.
        /// </summary>
        public event EventHandler ContactsLoading;

        /// <summary>
        /// Occurs when the initial contact retrieval process is complete. If Outlook contacts are enabled, then
        /// at least the photo-less version is available.
        /// </summary>
        public event EventHandler ContactsReady;

        /// <summary>
        /// Occurs when <see cref="ContactRetrievalCoordinator"/> has added new contacts to <see cref="EngineContacts"/> or <see cref="OutlookContacts"/>.
        /// </summary>
        public event EventHandler<ContactsAddedEventArgs> ContactsAdded;

        /// <summary>
        /// Occurs when <see cref="ContactRetrievalCoordinator"/> has deleted contacts from <see cref="EngineContacts"/> or <see cref="OutlookContacts"/>.
        /// </summary>
        public event EventHandler<ContactsDeletedEventArgs> ContactsDeleted;

        /// <summary>
        /// Occurs when <see cref="ContactRetrievalCoordinator"/> has updated contacts in <see cref="EngineContacts"/> or <see cref="OutlookContacts"/>.
        /// </summary>
        public event EventHandler<ContactsUpdatedEventArgs> ContactsUpdated;

        /// <summary>
        /// Occurs when <see cref="ContactRetrievalCoordinator"/> has retrieved the results of a directory search.
        /// </summary>
        public event EventHandler<DirectorySearchEventArgs> DirectorySearchCompleted;

        /// <summary>
        /// Occurs when <see cref="ContactRetrievalCoordinator"/> has completed initial retrieval of data from Outlook contacts.
        /// </summary>
        public event EventHandler OutlookContactsInitializationComplete;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactRetrievalCoordinator"/> class.
        /// </summary>
        /// <param name="loginService">The login service.</param>
        /// <param name="configService">The configuration service.</param>
        public ContactRetrievalCoordinator(ILoginService loginService, IConfigurationService configService)
        {
            #region Input Validation
            // Both services are subscribed to in RegisterEvents and read throughout the class, so
            // a null argument is rejected here.
            if (loginService == null)
            {
                throw new ArgumentNullException("loginService");
            }
            if (configService == null)
            {
                throw new ArgumentNullException("configService");
            }
            #endregion

            this.loginService = loginService;
            this.configService = configService;
            // The engine comes from the global service locator, not from a constructor parameter,
            // and must resolve before RegisterEvents subscribes to it.
            this.engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();
            contactsTimer = new DispatcherTimer();
            // The setting is in milliseconds and is converted to ticks. For example, 30000 becomes
            // 30000 * 10000 ticks, a 30 second interval; a non-numeric value throws
            // FormatException here.
            contactsTimer.Interval = new TimeSpan(Convert.ToInt64(ConfigurationManager.AppSettings["ContactsLoadingTimeout"], CultureInfo.InvariantCulture) * TimeSpan.TicksPerMillisecond);
            // Subscriptions are made during construction, so handlers can run before Cache and
            // Logger have been injected.
            RegisterEvents();
        }

        /// <summary>
        /// Registers to various events
        /// </summary>
        private void RegisterEvents()
        {
            loginService.LoginStatusChanged += loginService_LoginStatusChanged;
            configService.SettingUpdated += configService_SettingUpdated;
            engine.MessageReceived += Engine_MessageReceived;
            // A DispatcherTimer raises Tick on the dispatcher of the thread that created it, here
            // the constructing thread.
            contactsTimer.Tick += contactsTimerElapsed;
        }

        /// <summary>
        /// Unregister from various events
        /// </summary>
        protected void UnRegisterEvents()
        {
            // Removes the four handlers RegisterEvents added, using whichever engine the engine
            // field holds at the time.
            loginService.LoginStatusChanged -= loginService_LoginStatusChanged;
            configService.SettingUpdated -= configService_SettingUpdated;
            engine.MessageReceived -= Engine_MessageReceived;
            contactsTimer.Tick -= contactsTimerElapsed;
        }

        #region Public Methods
        /// <summary>
        /// Returns an instance of Contact containing data representing a contact with the specified id. In URI format it represents the contactId as follows:
        ///     sip:contactId@_unresolved
        ///
        /// </summary>
        /// <param name="contactId">Id of the contact.</param>
        /// <returns>IContact instance containing a contact with the specified id, or null if no contact was found.</returns>
        public IContact GetEngineContact(int contactId)
        {
            return contactsCache.GetEngineContact(contactId);
        }

        /// <summary>
        /// Initiates contact data retrieval.
        /// </summary>
        public virtual void Start()
        {
            // With Outlook enabled, ContactsReady comes later, from the pictureless search
            // response or from its failure. Otherwise subscribers are told at once that the list
            // is cleared and ready.
            if (AllowOutlookContacts)
            {
                RequestPicturelessOutlookContacts();
            }
            else
            {
                NotifyContactsCleared();
                NotifyContactsReady();
            }
        }

        /// <summary>
        /// Stops the contact retrieval process.
        /// </summary>
        public virtual void Stop()
        {
            // Only halts the engine wait. receivedAllEngineContacts and the caches are left as
            // they are, so a later engine message can still complete initialization.
            contactsTimer.Stop();
            engineContactsInitializationInProgress = false;
        }

        public int StartDirectorySearch(string searchInput)
        {
            // Public searches run in optimum performance mode; the LDAP pictures pass repeats the
            // same input with that mode turned off.
            return StartDirectorySearch(searchInput, true);
        }

        /// <summary>
        /// Initiates a directory search.
        /// </summary>
        /// <param name="searchInput">The contact name, or portion of name, for which to search.</param>
        /// <param name="optimumPerformance">Whether the search is requested in optimum performance mode.</param>
        /// <returns>An integer that uniquely identifies the search request.</returns>
        private int StartDirectorySearch(string searchInput, bool optimumPerformance)
        {
            // Only the Galdevia Exchange and PPM directories are searched here, each one only if
            // its setting is on. If both are off, the request is still sent with no directories
            // and an id is returned.
            var searchDirectories = new List<FlareSearchDirectory>();
            if (IsDirectoryEnabled(FlareSearchDirectory.GaldeviaExchange))
            {
                searchDirectories.Add(FlareSearchDirectory.GaldeviaExchange);
            }
            if (IsDirectoryEnabled(FlareSearchDirectory.Ppm))
            {
                searchDirectories.Add(FlareSearchDirectory.Ppm);
            }

            return SendDirectorySearchRequest(searchInput, searchDirectories, AggregatedContactsServiceConstants.MaxSearchResults, optimumPerformance);
        }

        #endregion Public Methods

        #region Message Received Event Handlers

        /// <summary>
        /// Dispatches each engine message by its runtime type. One branch runs per message, and
        /// messages of any other type are ignored.
        /// </summary>
        private void Engine_MessageReceived(object sender, ReceivedEventArgs args)
        {
            BaseMessage msg = args.msg;
            if (msg is ContactListUpdatedEvent)
            {
                var listUpdatedEvent = (ContactListUpdatedEvent)msg;
                // Only the first list update with additions, arriving before any count is known,
                // sets the expected count and stops the timeout; from then on completion is judged
                // by count. Example: an event listing 5 added ids sets the target to 5, and a
                // later one listing 2 more leaves it at 5.
                if ((!receivedAllEngineContacts) && (!expectedEngineContactsCount.HasValue))
                {
                    if ((listUpdatedEvent.addedContacts != null) && (listUpdatedEvent.addedContacts.Length > 0))
                    {
                        contactsTimer.Stop();
                        expectedEngineContactsCount = listUpdatedEvent.addedContacts.Length;
                        Log("INIT_CONTACTS: Pending retrieval of '{0}' engine contacts", expectedEngineContactsCount);
                    }
                }
                // Deletions are applied in every state, including during initialization.
                if ((listUpdatedEvent.deletedContacts != null) && (listUpdatedEvent.deletedContacts.Length > 0))
                {
                    DeleteEngineContacts(listUpdatedEvent.deletedContacts);
                }
            }
            else if (msg is ContactManagementEvent)
            {
                // An enabled contact-management event that arrives while initialization is still
                // running ends the load with whatever has arrived. This lets a login with no
                // engine contacts complete without waiting for the timer.
                if (((ContactManagementEvent)msg).isEnabled && !receivedAllEngineContacts)
                {
                    Log("INIT_CONTACTS: No engine contacts retrieved for this login");
                    FinishedReceivingEngineContacts();
                }
                else
                {
                    Log("INIT_CONTACTS: ContactManagementEvent Received isEnabled = {0}  receivedAllEngineContacts = {1}", ((ContactManagementEvent)msg).isEnabled, receivedAllEngineContacts);
                }
            }
            else if (msg is ContactsAddedEvent)
            {
                var addedEvent = (ContactsAddedEvent)msg;
                var addedEngineContacts = addedEvent.contacts;
                // Batches can arrive before or after the expected count is known;
                // AddEngineContacts checks for completion after each one.
                AddEngineContacts(addedEngineContacts);
            }
            else if (msg is ContactsUpdatedEvent)
            {
                var updatedEvent = (ContactsUpdatedEvent)msg;
                var updatedEngineContacts = updatedEvent.contacts;
                // Updates are merged and announced whatever the initialization state.
                UpdateEngineContacts(updatedEngineContacts);
            }
            else if (msg is GetContactListResponse)
            {
                // A full list response is used only before initialization completes. It sets the
                // expected count to its own length, so a null or empty list gives 0 and, if the
                // cache is empty, completes the load at once.
                if (!receivedAllEngineContacts)
                {
                    contactsTimer.Stop();
                    var listResponse = (GetContactListResponse)msg;
                    var addedEngineContacts = listResponse.list;
                    expectedEngineContactsCount = (addedEngineContacts != null) ? addedEngineContacts.Length : 0;
                    AddEngineContacts(addedEngineContacts);
                }
            }
            else if (msg is LDAPConnectFailedEvent)
            {
                // Records the failure type for the next LDAP search result; it does not end any
                // search itself.
                ProcessEvent((LDAPConnectFailedEvent)msg);
            }
            else if (msg is SearchContactsResponse)
            {
                var response = (SearchContactsResponse)msg;
                int searchRequestId = response.searchRequestId;
                var returnCode = (ReturnCode)response.statusCode;

                // Unknown ids include searches dropped by ClearPendingRequests, whose late
                // responses are discarded here.
                if (!pendingDirectorySearchRequests.ContainsKey(searchRequestId))
                {
                    return;
                }

                DirectorySearch search = pendingDirectorySearchRequests[searchRequestId];

                // A failed Outlook search still raises ContactsReady, so subscribers are not left
                // loading. retrievedAllPicturelessOutlookContacts stays false, so the next Ready
                // login or setting change requests the contacts again.
                if (SearchRequestFailed(response))
                {
                    pendingDirectorySearchRequests.Remove(searchRequestId);
                    if (search.IsOutlookSearch)
                    {
                        picturelessOutlookContactsRetrievalInProgress = false;
                        NotifyContactsReady();
                    }
                    else
                    {
                        // For a failed directory search the completion event is still raised,
                        // carrying any pending LDAP connect failure and whatever results earlier
                        // continue responses added.
                        ldapContactsWithPicturesRetrievalInProgress = false;
                        if (ldapFailureType != LdapConnectFailure.NoError)
                        {
                            search.LdapConnectError = ldapFailureType;
                            ldapFailureType = LdapConnectFailure.NoError;
                        }
                        NotifyDirectorySearchCompleted(searchRequestId, search);
                    }
                }
                else
                {
                    List<IContact> searchResults = ExtractSearchResults(search, response);
                    // Results accumulate on the search object across searchContinue responses;
                    // only a success or searchEnd response goes on to process them.
                    search.Results.AddRange(searchResults);

                    if (response.statusCode == (uint)ReturnCode.searchContinue)
                    {
                        return; // Wait for the rest of the responses
                    }

                    // One Outlook path serves both passes. Before the pictureless load is
                    // recorded, the results fill the cache; after that, they are handled as
                    // picture updates.
                    if (search.IsOutlookSearch)
                    {
                        if (!retrievedAllPicturelessOutlookContacts)
                        {
                            ProcessRetrievedPicturelessOutlookContacts(search.Results);
                        }
                        else
                        {
                            UpdateOutlookContactsImages(search.Results);
                            // Raised again after the pictures pass, so
                            // OutlookContactsInitializationComplete fires once for each pass.
                            OutlookContactsInitializationFinished();
                        }
                    }
                    else
                    {
                        // First LDAP pass: report the results, then, if there are any, start a
                        // second search with the same input and optimumPerformance off. Its
                        // response is handled with the flag set and reported again under its own
                        // new id.
                        if (!ldapContactsWithPicturesRetrievalInProgress)
                        {
                            ProcessRetrievedLdapContacts(searchRequestId, search);
                            if (search.ResultsCount > 0)
                            {
                                ldapContactsWithPicturesRetrievalInProgress = true;
                                RequestLdapContactsPictures(search.InputString);
                            }
                        }
                        else
                        {
                            ldapContactsWithPicturesRetrievalInProgress = false;
                            ProcessRetrievedLdapContacts(searchRequestId, search);
                        }
                    }

                    // Dictionary.Remove returns false without throwing if the follow-up request
                    // already removed this entry through ClearPendingRequests.
                    pendingDirectorySearchRequests.Remove(searchRequestId);
                }
            }
        }

        /// <summary>
        /// Any status other than success, searchContinue or searchEnd counts as a failure and is
        /// logged with the engine's reason.
        /// </summary>
        private bool SearchRequestFailed(SearchContactsResponse response)
        {
            bool failed = false;
            if (response.statusCode != (uint)ReturnCode.success && response.statusCode != (uint)ReturnCode.searchContinue && response.statusCode != (uint)ReturnCode.searchEnd)
            {
                LogWarning("DIRECTORY_SEARCH: Search failed with code '{0}' and reason '{1}'", (ReturnCode)response.statusCode, response.reason);
                failed = true;
            }
            return failed;
        }
        #endregion Message Received Event Handlers

        #region Login Service Event Handlers
        private void loginService_LoginStatusChanged(object source, LoginStatusEventArgs e)
        {
            // Changes whose previous state is None, and changes carrying unreachable-server,
            // invalid-credential or host-not-found errors, leave contact state untouched.
            if (e.PreviousState == LoginState.None)
            {
                return;
            }

            if (e.HasError && (e.Error == LoginError.ServerUnreachable || e.Error == LoginError.InvalidCredential || e.Error == LoginError.HostNotFound))
            {
                return;
            }

            // Ready replays or retries the Outlook load, LoggedIn starts the engine wait,
            // LoggingIn may schedule an Outlook reload, Idle clears engine contacts, and
            // NotLoggedIn clears both caches when Outlook is off.
            switch (e.CurrentState)
            {
                case LoginState.Ready:
                    if (AllowOutlookContacts)
                    {
                        // A completed Outlook load is replayed as a loading, added and ready
                        // sequence; with an empty cache nothing is raised.
                        if (retrievedAllPicturelessOutlookContacts)
                        {
                            if (OutlookContacts.Count > 0)
                            {
                                NotifyContactsLoading();
                                NotifyOutlookContactsAdded(OutlookContacts, false);
                                NotifyContactsReady();
                            }
                        }
                        else
                        {
                            // Previous login Outlook retrieval timeout, so try again...
                            Log("LoginReady: Did not fully retrieve Outlook contact before. Request for Pictureless outlook contact.");
                            RequestPicturelessOutlookContacts();
                        }
                    }
                    break;
                case LoginState.LoggedIn:
                    ExpectUnsolicitedEngineContacts();
                    break;
                case LoginState.LoggingIn:
                    // Only set to True if all contacts(engine and outlook) have been retrieved. if Outlook contacts download is 'in progress', then no need to set here. After finishing Pictures download, this flag will be set.
                    if (retrievedAllPicturelessOutlookContacts && outlookContactsPictureDownloadCompleted)
                    {
                        reloadOutlookContacts = true;
                    }
                    break;
                case LoginState.Idle:
                    // Clearing engine state here makes the next LoggedIn start a fresh wait and
                    // timer.
                    ResetEngineContacts();
                    break;
                case LoginState.NotLoggedIn:
                    // Outlook contacts are kept across logouts while the setting is on. With it
                    // off, both caches are emptied, but only if either holds anything, so an
                    // already empty state raises no events.
                    if (!AllowOutlookContacts && (OutlookContacts.Count > 0 || EngineContacts.Count > 0))
                    {
                        ResetOutlookContacts();
                        ResetEngineContacts();
                    }
                    break;
            }
        }
        #endregion Login Service Event Handlers

        #region Configuration Service event handlers
        /// <summary>
        /// Handles the Setting Changed event raised by configuration service.
        /// </summary>
        private void configService_SettingUpdated(object sender, SettingUpdatedEventArgs e)
        {
            // Setting names are compared exactly, and any other setting is ignored.
            if (e.SettingName == "MicrosoftOutlookContacts")
            {
                if (loginService.IsLoggedIn)
                {
                    // Configuration is not supported during an active IQ login session.
                    return;
                }

                // Turning Outlook on either replays a finished load or starts the pictureless
                // search.
                if (AllowOutlookContacts)
                {
                    if (retrievedAllPicturelessOutlookContacts)
                    {
                        if (OutlookContacts.Count > 0)
                        {
                            NotifyContactsLoading();
                            NotifyOutlookContactsAdded(OutlookContacts, false);
                            NotifyContactsReady();
                        }
                    }
                    else
                    {
                        RequestPicturelessOutlookContacts();
                    }
                }
                else
                {
                    // Turning Outlook off clears the engine contact cache when Outlook contacts
                    // are cached, which raises ContactsCleared and ContactsReady. It also drops
                    // pending Outlook searches so their responses are ignored; the Outlook cache
                    // itself is left as it is.
                    if (OutlookContacts.Count > 0)
                    {
                        ResetEngineContacts();
                    }

                    ClearPendingRequests(FlareSearchDirectory.MicrosoftOutlook);
                }
            }
            else if (e.SettingName == "ContactsDisplayNameOrder")
            {
                // A display order change is applied only while logged out with Outlook on: both
                // caches are cleared and the Outlook contacts are fetched again.
                if (loginService.IsLoggedIn || !AllowOutlookContacts)
                {
                    return;
                }

                ResetEngineContacts();
                ResetOutlookContacts();
                RequestPicturelessOutlookContacts();
            }
        }
        #endregion Configuration Service event handlers
        private void contactsTimerElapsed(object sender, EventArgs e)
        {
            // The timer stops itself first, so it fires once, then finishes the load with whatever
            // engine contacts have arrived.
            contactsTimer.Stop();
            if (!receivedAllEngineContacts)
            {
                LogWarning("INIT_CONTACTS: Engine contacts were not retrieved in the allocated time interval.");
                FinishedReceivingEngineContacts();
            }
        }

        #region Private Properties
        private bool AllowOutlookContacts
        {
            get
            {
                // Read from configuration on each access, so it follows setting changes.
                return IsDirectoryEnabled(FlareSearchDirectory.MicrosoftOutlook);
            }
        }
        #endregion Private Properties

        #region Private Helper Methods
        /// <summary>
        /// Filters a directory response in three steps. GetContactsFromResponse drops engine-id
        /// contacts and nameless LDAP entries. Next, Galdevia-sourced contacts that carry a contact
        /// id are removed. Last, any contact is removed whose data source maps to a directory this
        /// search did not ask for.
        /// </summary>
        private List<IContact> ExtractSearchResults(DirectorySearch search, SearchContactsResponse response)
        {
            // HINT: Everything is List<> from here to push upwards
            var searchResults = GetContactsFromResponse(response.results, true);

            // Only keep contacts corresponding to the directory requested. Otherwise we'll also get database contacts
            searchResults.RemoveAll(contact => contact.HasContactId && contact.DataSource == SparkManager.ContactDataSource.TYPE.GALDEVIA);
            searchResults.RemoveAll(contact => !search.Directories.Contains(FlareSearchDirectoryHelper.ConvertContactDataSourceToDirectory(contact.DataSource)));

            return searchResults;
        }
        /// <summary>
        /// Maps raw engine contacts, adds them to the cache and announces what the cache reports as
        /// added. Before initialization completes, batches are announced without reload and checked
        /// against the expected count; afterwards, a non-empty addition is announced with
        /// isReloadRequired true.
        /// </summary>
        private void AddEngineContacts(SparkManager.Contact[] engineContacts)
        {
            var mappedContacts = GetContactsFromResponse(engineContacts, false);
            var addedContacts = contactsCache.AddEngineContacts(mappedContacts);
            if (!receivedAllEngineContacts)
            {
                NotifyEngineContactsAdded(addedContacts, false);

                // Completion needs exact equality. Example: with 3 expected, a batch of 2 gives a
                // count of 2 and keeps waiting, and a batch of 1 then gives 3 and finishes. A
                // count that passes the target does not complete here; the timer was already
                // stopped when the target was set, so only a ContactManagementEvent ends that
                // load.
                if ((expectedEngineContactsCount.HasValue) && (EngineContacts.Count == expectedEngineContactsCount))
                {
                    Log("INIT_CONTACTS: Retrieved '{0}' out of '{1}' engine contacts.", EngineContacts.Count, expectedEngineContactsCount);
                    FinishedReceivingEngineContacts();
                }
            }
            else
            {
                NotifyEngineContactsAdded(addedContacts, addedContacts.Count > 0);
            }
        }

        private void UpdateEngineContacts(SparkManager.Contact[] updatedEngineContacts)
        {
            // The cache merges the raw contacts and returns the affected ones; the update event is
            // raised even when that list is empty.
            var mappedContacts = contactsCache.MergeEngineContacts(updatedEngineContacts);
            NotifyContactsUpdated(mappedContacts);
        }

        private void DeleteEngineContacts(int[] deletedContactIds)
        {
            // ContactsDeleted is raised only when the cache actually removed something, so unknown
            // ids produce no event.
            var removedContacts = contactsCache.RemoveEngineContacts(deletedContactIds);
            if (removedContacts.Count > 0)
            {
                NotifyContactsDeleted(removedContacts);
            }
        }

        /// <summary>
        /// Runs on LoggedIn. If the engine load is not done yet, it marks it in progress, starts
        /// the timeout and tells subscribers the list is cleared and loading. If the load is done
        /// and has not been reset since, nothing is restarted.
        /// </summary>
        private void ExpectUnsolicitedEngineContacts()
        {
            if (!receivedAllEngineContacts)
            {
                Log("INIT_CONTACTS: Engine contacts initialization started. Starting Engine contacts timer (interval='{0} * 100 ns')", contactsTimer.Interval);
                engineContactsInitializationInProgress = true;
                contactsTimer.Start();
                NotifyContactsCleared();
                NotifyContactsLoading();
            }
            else
            {
                Log("INIT_CONTACTS: Engine contacts are already initialized.");
            }
        }

        /// <summary>
        /// A finished load is replayed and a pending one is left alone. Otherwise an Outlook search
        /// with empty input and no result limit is sent, and its response goes through
        /// ProcessRetrievedPicturelessOutlookContacts.
        /// </summary>
        private void RequestPicturelessOutlookContacts()
        {
            if (retrievedAllPicturelessOutlookContacts)
            {
                NotifyContactsLoading();
                Log("INIT_CONTACTS: Outlook contacts are already initialized.");
                NotifyOutlookContactsAdded(OutlookContacts, false);
                NotifyContactsReady();
            }
            else if (picturelessOutlookContactsRetrievalInProgress)
            {
                Log("INIT_CONTACTS: Outlook contacts initialization in progress.");
            }
            else
            {
                Log("INIT_CONTACTS: Outlook contacts initialization started.");
                picturelessOutlookContactsRetrievalInProgress = true;
                NotifyContactsLoading();
                // This overload passes null for optimumPerformance, so that field of the request
                // is not assigned.
                SendDirectorySearchRequest(string.Empty, FlareSearchDirectory.MicrosoftOutlook, null);
            }
        }

        /// <summary>
        /// Completes the engine load once per reset; later calls do nothing until
        /// ResetEngineContacts clears receivedAllEngineContacts. With Outlook enabled, it then
        /// either announces the cached Outlook contacts and raises ContactsReady, or fetches them.
        /// </summary>
        private void FinishedReceivingEngineContacts()
        {
            if (!receivedAllEngineContacts)
            {
                Log("INIT_CONTACTS: Engine contacts initialization completed (count='{0}').", EngineContacts.Count);
                contactsTimer.Stop();
                engineContactsInitializationInProgress = false;
                receivedAllEngineContacts = true;
                if (AllowOutlookContacts)
                {
                    // Both Outlook passes have finished but found nothing, so a reload is flagged
                    // and this login searches Outlook again.
                    if (!reloadOutlookContacts && retrievedAllPicturelessOutlookContacts && outlookContactsPictureDownloadCompleted && OutlookContacts.Count == 0)
                    {
                        //If Outlook contacts are picture-less and no outlook contacts then do reload.
                        reloadOutlookContacts = true;
                    }
                    // A reload clears the Outlook cache and re-announces every engine contact
                    // after ContactsCleared. The reset turns
                    // retrievedAllPicturelessOutlookContacts off, so control then goes to
                    // RequestPicturelessOutlookContacts below instead of announcing Outlook
                    // contacts.
                    if (reloadOutlookContacts)
                    {
                        ResetOutlookContacts();

                        // Notify observers that we are about to have more contacts available
                        NotifyContactsCleared();
                        NotifyEngineContactsAdded(new List<IContact>(EngineContacts.Values), false);
                        reloadOutlookContacts = false;
                    }
                    if (retrievedAllPicturelessOutlookContacts)
                    {

                        // Outlook contacts held back during engine initialization are announced
                        // here, with isReloadRequired true.
                        NotifyOutlookContactsAdded(OutlookContacts, true);
                        NotifyContactsReady();
                    }
                    else
                    {
                        RequestPicturelessOutlookContacts();
                    }
                }
                else
                {
                    NotifyContactsReady();
                }
            }
        }

        /// <summary>
        /// Handles the final response of the first Outlook search; the guard makes a repeated call
        /// do nothing.
        /// </summary>
        private void ProcessRetrievedPicturelessOutlookContacts(List<IContact> searchResults)
        {
            if (!retrievedAllPicturelessOutlookContacts)
            {
                Log("INIT_CONTACTS: Outlook contacts initialization completed (count='{0}').", searchResults.Count);
                if (searchResults.Count > 0)
                {
                    contactsCache.AddOutlookContacts(searchResults);

                    OutlookContactsInitializationFinished();

                    // While engine contacts are loading, the addition is not announced here;
                    // FinishedReceivingEngineContacts announces the cached Outlook contacts later.
                    if (!engineContactsInitializationInProgress)
                    {
                        NotifyOutlookContactsAdded(searchResults, true);
                    }
                }
                else
                {
                    OutlookContactsInitializationFinished();
                }

                picturelessOutlookContactsRetrievalInProgress = false;
                // This must be true before RequestOutlookContactsPictures below, which throws
                // otherwise, and before the pictures response arrives, so that the response is
                // routed to UpdateOutlookContactsImages.
                retrievedAllPicturelessOutlookContacts = true;

                // ContactsReady is held back while an engine load runs or a login is in LoggingIn;
                // in the engine-loading case, FinishedReceivingEngineContacts raises it.
                if (!engineContactsInitializationInProgress && loginService.CurrentState != LoginState.LoggingIn)
                {
                    NotifyContactsReady();
                }
                /*
                 *If there are some Outlook contacts, get the pictures. Check for OutlookContacts.Count > 0 is required for the following scenario.
                 After UCIDFO picture request is completed, grab Outlook Picture request is initiated and before its completion, New login is requested and
                 if there are no engine contacts then we will not be finding any Outlook contacts. While handling that search this condition will be hit
                 and if there is no matching conditions like above, it will result in exception since to get pictures, there should be at least one Outlook contact available.
                **/
                if (OutlookContacts.Count > 0)
                {
                    RequestOutlookContactsPictures();
                }
                else
                {
                    // With no contacts there is no pictures pass. Marking the download complete
                    // lets FinishedReceivingEngineContacts detect an empty full load and flag a
                    // reload.
                    outlookContactsPictureDownloadCompleted = true;
                }
            }
        }

        /// <summary>
        /// Matches the results to engine and Outlook contacts in place, attaches any pending LDAP
        /// failure and clears it, then raises DirectorySearchCompleted.
        /// </summary>
        private void ProcessRetrievedLdapContacts(int searchRequestId, DirectorySearch search)
        {
            MatchDirectoryResultsToFlareContacts(search.Results);
            if (ldapFailureType != LdapConnectFailure.NoError)
            {
                search.LdapConnectError = ldapFailureType;
                ldapFailureType = LdapConnectFailure.NoError;
            }
            NotifyDirectorySearchCompleted(searchRequestId, search);
        }

        private void RequestOutlookContactsPictures()
        {
            // The pictures response is told apart from the first pass only by
            // retrievedAllPicturelessOutlookContacts, so that flag must already be set.
            if (!retrievedAllPicturelessOutlookContacts)
            {
                LogError("INIT_CONTACTS: Invalid call to RequestOutlookContactsPictures.");
                throw new InvalidOperationException("RequestOutlookContactsPictures");
            }

            Log("INIT_CONTACTS: Retrieving pictures for Outlook contacts.");
            const bool optimumPerformanceRequested = false;
            // The same empty-input Outlook search as the first pass, but with optimumPerformance
            // explicitly false and no result limit.
            SendDirectorySearchRequest(string.Empty, FlareSearchDirectory.MicrosoftOutlook, null, optimumPerformanceRequested);
        }

        private void RequestLdapContactsPictures(string searchInput)
        {
            Log("CONTACTS: Retrieving pictures for LDAP contacts.");
            // Repeats the public search across whichever Galdevia and PPM directories are
            // currently enabled; like every new request, it first drops pending PPM searches.
            StartDirectorySearch(searchInput, false);
        }

        /// <summary>
        /// Copies image URIs from the pictures pass onto cached Outlook contacts and, outside
        /// engine initialization, onto aggregated engine contacts that include them. It then
        /// announces the changed contacts.
        /// </summary>
        private void UpdateOutlookContactsImages(List<IContact> searchResults)
        {
            var updatedContacts = new List<IContact>();
            foreach (var searchContact in searchResults)
            {
                Contact cachedContact = null;

                /* If image uri is of form "*.ashx", we must have already processed this contact earlier as we should not get *.ashx image uri again */
                if (ImageHelper.IsAvatar(searchContact.ImageUri))
                {
                    continue;
                }

                // Each result is matched against the whole Outlook cache. With several matches
                // only the first is updated; with none, the result is skipped.
                var matchedContacts = OutlookContacts.FindAll(contact => ContactMatcher.MatchOutlookContacts(contact, searchContact));
                if ((matchedContacts != null) && (matchedContacts.Count > 0))
                {

                    if (matchedContacts.Count > 1)
                    {
                        LogError("INIT_CONTACTS: More than one cached Outlook contact matched the updated (picture) contact, using the first one.");
                    }
                    cachedContact = (Contact)matchedContacts[0];
                }
                else
                {
                    LogError("INIT_CONTACTS: No cached Outlook contact was found that matched the updated (picture) contact '{0} {1}'.", searchContact.ContactFirstName, searchContact.ContactLastName);
                    continue;
                }

                /* At this point, we know this contact's image is either outlook default image (*.emf) or default LDAP image. */

                cachedContact.ImageUri = searchContact.ImageUri;
                // The cached contact object is changed in place, so everything holding a reference
                // to it sees the new image.
                updatedContacts.Add(cachedContact);

                Log("INIT_CONTACTS: Updating picture for Outlook contact '{0} {1}'.", cachedContact.ContactFirstName, cachedContact.ContactLastName);

                //If Engine contacts initializationis in progress, updating aggregation list for engine contacts is not required, as when engine contacts are resolved, common contacts will be calculated using Uis.
                if (!engineContactsInitializationInProgress)
                {
                    foreach (var engineContact in EngineContacts.Values)
                    {
                        var contact = (Contact)engineContact;
                        // An aggregated engine contact containing this Outlook contact takes its
                        // image and replaces it in the update list, so subscribers receive the
                        // engine contact instead. If two engine contacts aggregate the same one,
                        // both end up in the list.
                        if (contact.IsAggregated && contact.AggregatedContacts.Contains(cachedContact))
                        {
                            contact.ImageUri = cachedContact.ImageUri;
                            updatedContacts.Remove(cachedContact);
                            updatedContacts.Add(contact);
                            Log("INIT_CONTACTS: Updating picture for aggregated engine contact '{0} {1}'.", contact.ContactFirstName, contact.ContactLastName);
                        }
                    }
                }
            }

            Log("INIT_CONTACTS: Finished Retrieving pictures for Outlook contacts ({0} updated).", updatedContacts.Count);
            // Marked complete even if nothing matched; FinishedReceivingEngineContacts checks this
            // when deciding on a reload.
            outlookContactsPictureDownloadCompleted = true;
            if (updatedContacts.Count > 0)
            {
                // Updates made during engine initialization are not announced; the cached contacts
                // already hold the new images.
                if (!engineContactsInitializationInProgress)
                {
                    NotifyContactsUpdated(updatedContacts);
                }
            }
        }

        /// <summary>
        /// Clears the Outlook cache and every Outlook progress flag without raising any event,
        /// unlike ResetEngineContacts; the next request starts a fresh pictureless search.
        /// </summary>
        public void ResetOutlookContacts()
        {
            contactsCache.ClearOutlookContacts();
            retrievedAllPicturelessOutlookContacts = false;
            outlookContactsPictureDownloadCompleted = false;
            picturelessOutlookContactsRetrievalInProgress = false;
            hasOutlookContactsFetchingCompleted = false;
            Log("UNINIT_CONTACTS: Outlook contacts cleared.");
        }

        /// <summary>
        /// Clears the engine cache and completion state so the next LoggedIn waits again, then
        /// raises ContactsCleared and ContactsReady. The in-progress flag and the timer are left
        /// unchanged.
        /// </summary>
        private void ResetEngineContacts()
        {
            contactsCache.ClearEngineContacts();
            receivedAllEngineContacts = false;
            expectedEngineContactsCount = null;
            Log("UNINIT_CONTACTS: Engine contacts cleared.");
            NotifyContactsCleared();
            NotifyContactsReady();
        }

        /// <summary>
        /// Maps raw engine contacts to IContact; null input gives an empty list.
        /// </summary>
        private List<IContact> GetContactsFromResponse(SparkManager.Contact[] list, bool isDirectorySearch)
        {
            var contactList = new List<IContact>();
            if (list != null)
            {
                foreach (var contact in list)
                {
                    if (isDirectorySearch)
                    {
                        // In directory results, entries with a positive id are skipped, and LDAP
                        // entries whose first and last names are both blank are dropped.
                        if (contact.id > 0)
                        {
                            continue;
                        }
                        if ((contact.dataSource == ContactDataSource.TYPE.LDAP) && (string.IsNullOrWhiteSpace(contact.firstName) && string.IsNullOrWhiteSpace(contact.lastName)))
                        {
                            //Do not show contacts with blank names.
                            continue;
                        }
                    }

                    var newContact = ContactBuilder.BuildContact(contact, isDirectorySearch);
                    // Video capability is read from configuration when the contact is built, so
                    // later changes do not affect contacts already mapped.
                    newContact.ContactCapabilities = new ContactCapabilities()
                    {
                        CanDoVideo = configService.IsVideoEnabled
                    };
                    contactList.Add(newContact);
                }
            }
            return contactList;
        }

        /// <summary>
        /// These overloads wrap a single directory in a list and pass null for any argument not
        /// given.
        /// </summary>
        private int SendDirectorySearchRequest(string searchInput, FlareSearchDirectory searchDirectory, int? maxResults)
        {
            var searchDirectories = new List<FlareSearchDirectory>();
            searchDirectories.Add(searchDirectory);

            return SendDirectorySearchRequest(searchInput, searchDirectories, maxResults);
        }

        private int SendDirectorySearchRequest(string searchInput, FlareSearchDirectory searchDirectory, int? maxResults, bool? optimumPerformance)
        {
            var searchDirectories = new List<FlareSearchDirectory>();
            searchDirectories.Add(searchDirectory);

            return SendDirectorySearchRequest(searchInput, searchDirectories, maxResults, optimumPerformance);
        }

        private int SendDirectorySearchRequest(string searchInput, List<FlareSearchDirectory> searchDirectories, int? maxResults)
        {
            return SendDirectorySearchRequest(searchInput, searchDirectories, maxResults, null);
        }

        private int SendDirectorySearchRequest(string searchInput, List<FlareSearchDirectory> searchDirectories, int? maxResults, bool? optimumPerformance)
        {
            // Ids start at 1 and rise by one per request; the caller gets the same id, and it is
            // matched against the response's searchRequestId.
            searchId++;
            var searchRequest = new SearchContactsRequest();
            searchRequest.number = string.Empty;
            searchRequest.name = searchInput;
            searchRequest.searchRequestId = searchId;
            searchRequest.directoryType = FlareSearchDirectoryHelper.ConvertDirectoryListToString(searchDirectories);
            // count is assigned, and countSpecified is true, only when maxResults has a value;
            // optimumPerformance is likewise left unassigned when null.
            searchRequest.countSpecified = maxResults.HasValue;

            if (optimumPerformance.HasValue)
            {
                searchRequest.optimumPerformance = optimumPerformance.Value;
            }

            if (maxResults.HasValue)
            {
                searchRequest.count = maxResults.Value;
            }

            Log("DIRECTORY_SEARCH: Search started (searhId='{0}', input='{1}', directories='{2}', maxResults='{3}')", searchId, searchInput, searchRequest.directoryType, maxResults);

            // Every new search, whatever its directories, first drops pending searches that
            // include PPM, so only the newest PPM search's results are reported.
            ClearPendingRequests(FlareSearchDirectory.Ppm);

            var search = new DirectorySearch(searchRequest);
            // The entry is stored before SendMessage, so a response delivered during the send can
            // still find it.
            pendingDirectorySearchRequests.Add(searchId, search);
            engine.SendMessage(searchRequest);
            return searchId;
        }

        /// <summary>
        /// Ids are collected first, because removing from the dictionary while enumerating its keys
        /// would throw InvalidOperationException.
        /// </summary>
        private void ClearPendingRequests(FlareSearchDirectory directory)
        {
            var searchIdsToBeCancelled = new List<int>();
            foreach (var searchId in pendingDirectorySearchRequests.Keys)
            {
                DirectorySearch search = pendingDirectorySearchRequests[searchId];
                if (search.Directories.Contains(directory))
                {
                    searchIdsToBeCancelled.Add(searchId);
                }
            }

            if (searchIdsToBeCancelled.Count > 0)
            {
                // HACK: There really is no way to cancel an LDAP search before it returns. So we just assume 
                // that they will return, and ignore their results when they do.
                Log("CLEAR_PENDING_SEARCH: Cancelling {0} previous {1} search(es)", searchIdsToBeCancelled.Count, directory);
                foreach (var searchId in searchIdsToBeCancelled)
                {
                    pendingDirectorySearchRequests.Remove(searchId);
                }
            }
        }

        /// <summary>
        /// True when any pending search includes the directory; ProcessEvent uses it to decide
        /// whether an LDAP failure is relevant.
        /// </summary>
        private bool HasPendingRequests(FlareSearchDirectory directory)
        {
            foreach (var searchId in pendingDirectorySearchRequests.Keys)
            {
                DirectorySearch search = pendingDirectorySearchRequests[searchId];
                if (search.Directories.Contains(directory))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Maps a directory to its boolean setting; an unmapped directory or a missing setting
        /// counts as disabled.
        /// </summary>
        private bool IsDirectoryEnabled(FlareSearchDirectory directory)
        {
            var settingName = string.Empty;
            switch (directory)
            {
                case FlareSearchDirectory.GaldeviaExchange:
                    settingName = "GaldeviaSearchDirectory";
                    break;
                case FlareSearchDirectory.Ppm:
                    settingName = "PPMContacts";
                    break;
                case FlareSearchDirectory.MicrosoftOutlook:
                    settingName = "MicrosoftOutlookContacts";
                    break;
            }

            if (!string.IsNullOrEmpty(settingName))
            {
                var setting = configService.GetSettingByName(settingName);
                if (setting != null)
                {
                    if (setting.boolValue)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the engine contacts into a list and replaces matching directory results with
        /// them. It then merges Outlook data into the list as it stands after that replacement.
        /// </summary>
        private void MatchDirectoryResultsToFlareContacts(List<IContact> directoryContacts)
        {
            var contactToUse = new List<IContact>(EngineContacts.ToDictionary(item => item.Key, item => item.Value).Values);
            MatchReplaceContacts(directoryContacts, contactToUse);
            MatchMergeContacts(directoryContacts, OutlookContacts);
        }

        /// <summary>
        /// Matches the list of given contacts to with the matching contact from the given list of engine contacts, and updates the given contact list
        /// </summary>
        /// <param name="contactsToAffect">The contacts to be affected.</param>
        /// <param name="contactsToUse">The eng contacts.</param>
        protected void MatchReplaceContacts(List<IContact> contactsToAffect, List<IContact> contactsToUse)
        {
            Log("MATCH_REPLACE: Matching directory results to engine contacts");
            bool contactFound = false;
            // An index loop is used because elements are replaced in place, which foreach does not
            // allow; contactsToUse is copied by ToList for each result.
            for (int i = 0; i < contactsToAffect.Count; i++)
            {
                var matchingContact = (Contact)ContactMatcher.FindMatchingContact(contactsToAffect[i], contactsToUse.ToList());

                if (matchingContact != null)
                {
                    Log("MATCH_REPLACE: Replacing directory results contact with matching engine contact (id='{0}', firstName='{1}', lastName='{2}', uri='{3}')",
                        matchingContact.ContactId.Value,
                        matchingContact.ContactFirstName,
                        matchingContact.ContactLastName,
                        matchingContact.ContactActualUri);

                    contactsToAffect[i] = matchingContact;
                    contactFound = true;
                }
            }
            // The found flag only selects a log line; the list has already been changed in place.
            if (!contactFound)
            {
                Log("MATCH_REPLACE: No matching engine contacts found");
            }
        }

        /// <summary>
        /// Matches the list of given contacts to with the matching contact from the given list of Outlook contacts, and merges the contact data
        /// </summary>
        /// <param name="contactsToAffect">The contacts to be affected.</param>
        /// <param name="contactsToUse">The outlook contacts</param>
        protected void MatchMergeContacts(List<IContact> contactsToAffect, List<IContact> contactsToUse)
        {
            Log("MATCH_MERGE: Matching directory results to Outlook contacts");
            bool contactFound = false;
            foreach (var contactToAffect in contactsToAffect)
            {
                var matchingContact = (Contact)ContactMatcher.FindMatchingContact(contactToAffect, contactsToUse.ToList());

                // find another match based on firstname and email address
                if (matchingContact == null)
                {
                    matchingContact = ContactMatcher.FindMatchingContactByEmailAddress((Contact)contactToAffect, contactsToUse.ToList());
                }
                // contactFound becomes true if any AppendContactData call returns true; as in the
                // replace step, it only affects logging.
                if (matchingContact != null)
                {
                    Log("MATCH_MERGE: Replacing directory result contact with matching Outlook contact (id='{0}', firstName='{1}', lastName='{2}', uri='{3}')",
                        matchingContact.ContactId.HasValue ? matchingContact.ContactId.Value : -1,
                        matchingContact.ContactFirstName ?? "",
                        matchingContact.ContactLastName ?? "",
                        matchingContact.ContactActualUri ?? "");

                    // merge contact data together.
                    contactFound |= ContactAggregator.AppendContactData((Contact)contactToAffect, matchingContact);
                }
            }
            if (!contactFound)
            {
                Log("MATCH_MERGE: No matching Outlook contacts found");
            }
        }

        /// <summary>
        /// Records an LDAP connect failure only while a Galdevia Exchange search is pending;
        /// otherwise the event is dropped. An unrecognized code is logged and leaves any earlier
        /// failure type in place.
        /// </summary>
        private void ProcessEvent(LDAPConnectFailedEvent msg)
        {
            if (!HasPendingRequests(FlareSearchDirectory.GaldeviaExchange))
            {
                return;
            }

            switch ((ReturnCode)msg.errorCode)
            {
                case ReturnCode.protocolConnectionFailed:
                    ldapFailureType = DalteRix.Modules.Common.Base.Enums.LdapConnectFailure.SecureConnectError;
                    break;
                case ReturnCode.LDAP_INVALID_CREDENTIALS:
                    ldapFailureType = DalteRix.Modules.Common.Base.Enums.LdapConnectFailure.InValidCredentialError;
                    break;
                case ReturnCode.LDAP_OPERATIONS_ERROR:
                    ldapFailureType = DalteRix.Modules.Common.Base.Enums.LdapConnectFailure.OperationsError;
                    break;
                default:
                    logger.Write(TraceEventType.Warning, "Unrecognized LDAP error code received. ErrorCode={0}", msg.errorCode);
                    break;
            }
        }
        #region Notification Methods
        /// <summary>
        /// Sets the flag read by HasOutlookContactsFetchingCompleted before raising the event, and
        /// raises it with a null sender, unlike the other events here.
        /// </summary>
        private void OutlookContactsInitializationFinished()
        {
            hasOutlookContactsFetchingCompleted = true;
            if (OutlookContactsInitializationComplete != null)
            {
                OutlookContactsInitializationComplete(null, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Each Notify method raises its event only when there are subscribers, and the handlers
        /// run synchronously on the calling thread.
        /// </summary>
        private void NotifyContactsCleared()
        {
            if (ContactsCleared != null)
            {
                ContactsCleared(this, EventArgs.Empty);
            }
        }

        private void NotifyContactsLoading()
        {
            if (ContactsLoading != null)
            {
                ContactsLoading(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Logs on every call, so repeated ready notifications each appear in the log.
        /// </summary>
        private void NotifyContactsReady()
        {
            Log("INIT_CONTACTS: Notifying observers that contacts initialization has completed (contacts now ready).");
            if (ContactsReady != null)
            {
                ContactsReady(this, EventArgs.Empty);
            }
        }

        private void NotifyEngineContactsAdded(IList<IContact> contacts, bool isReloadRequired)
        {
            Log("ADD_CONTACT: Notifying observers that new engine contacts were added (addedContactsCount='{0}')", contacts.Count);
            if (ContactsAdded != null)
            {
                var evtArgs = new ContactsAddedEventArgs(contacts, isReloadRequired);
                ContactsAdded(this, evtArgs);
            }
        }

        /// <summary>
        /// Engine and Outlook additions raise the same ContactsAdded event; only the log text
        /// differs.
        /// </summary>
        private void NotifyOutlookContactsAdded(IList<IContact> contacts, bool isReloadRequired)
        {
            Log("ADD_CONTACT: Notifying observers that new Outlook contacts were added (addedContactsCount='{0}')", contacts.Count);
            if (ContactsAdded != null)
            {
                var evtArgs = new ContactsAddedEventArgs(contacts, isReloadRequired);
                ContactsAdded(this, evtArgs);
            }
        }

        private void NotifyContactsDeleted(IList<IContact> contacts)
        {
            Log("DELETE_CONTACT: Notifying observers that engine contacts were deleted (deletedContactsCount='{0}')", contacts.Count);
            if (ContactsDeleted != null)
            {
                var evtArgs = new ContactsDeletedEventArgs(contacts);
                ContactsDeleted(this, evtArgs);
            }
        }

        private void NotifyContactsUpdated(IList<IContact> contacts)
        {
            Log("UPDATE_CONTACT: Notifying observers that contacts were updated (updatedContactsCount='{0}')", contacts.Count);
            if (ContactsUpdated != null)
            {
                var evtArgs = new ContactsUpdatedEventArgs(contacts);
                ContactsUpdated(this, evtArgs);
            }
        }

        /// <summary>
        /// Passes the search's input, directories, accumulated results and LDAP failure under the
        /// given id.
        /// </summary>
        private void NotifyDirectorySearchCompleted(int searchId, DirectorySearch search)
        {
            if (DirectorySearchCompleted != null)
            {
                var evtArgs = new DirectorySearchEventArgs(searchId, search.InputString, search.Directories, search.Results, search.LdapConnectError);
                DirectorySearchCompleted(this, evtArgs);
            }
        }
        #endregion

        #region Protected Helper Methods
        /// <summary>
        /// Logs a request at informational level.
        /// </summary>
        /// <param name="format">Message format.</param>
        /// <param name="args">Optional format arguments.</param>
        protected void Log(string format, params object[] args)
        {
            Log(TraceEventType.Information, format, args);
        }

        /// <summary>
        /// Logs a request at error level.
        /// </summary>
        /// <param name="format">Message format.</param>
        /// <param name="args">Optional format arguments.</param>
        protected void LogError(string format, params object[] args)
        {
            Log(TraceEventType.Error, format, args);
        }

        /// <summary>
        /// Logs a request at warning level.
        /// </summary>
        /// <param name="format">Message format.</param>
        /// <param name="args">Optional format arguments.</param>
        protected void LogWarning(string format, params object[] args)
        {
            Log(TraceEventType.Warning, format, args);
        }

        protected void Log(TraceEventType type, string format, params object[] args)
        {
            // Formatting happens even when no logger is set, and a format string with more
            // placeholders than arguments throws FormatException.
            var message = string.Format(CultureInfo.InvariantCulture, format, args);
            if (logger != null)
            {
                logger.Write(type, message);
            }
        }
        #endregion
        #endregion Private Helper Methods
    }
}
