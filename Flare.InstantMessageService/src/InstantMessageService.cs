/*
 * Connects the SparkManager engine's instant-messaging messages to the application's session
 * objects and contact service. Outgoing requests to create or end sessions, add participants, send
 * text and report typing state are built here and passed to an engine resolved from the Unity
 * container. Every incoming engine message comes through one MessageReceived handler, which
 * dispatches on the message's runtime type. Sessions live in sessionMap, keyed by engine session
 * id, and each stored session's own events are subscribed here so that user actions on it go back
 * to the engine as requests. Contacts seen in sessions are cached in contactMap, and a logout or
 * failed login drops every session.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Flare.AggregatedContactsService;
using Flare.AggregatedContactsService.Enums;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.Constants;
using Flare.InstantMessage;
using Flare.InstantMessage.CustomEventArgs;
using Flare.InstantMessage.Enums;
using Flare.InstantMessage.Interfaces;
using Flare.LoginService.Interfaces;
using Galdevia.UCA.Logger;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using SparkManager;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.CustomEventArgs;


namespace Flare.InstantMessageService
{
    /// <summary>
    /// Public entry point for instant messaging: it owns the engine subscription, the session and
    /// contact caches, and the events that report session, login and error changes.
    /// </summary>
    public class InstantMessageService : IInstantMessageService
    {
        #region Constructor

        private readonly ILogger logger;
        /// <summary>
        /// Not readonly because ChangeServiceReferences can swap it for the instance currently
        /// registered in the service locator.
        /// </summary>
        private IAggregatedContactsService contactsService;
        private readonly ILoginService loginService;
        private readonly IConfigurationService settingsService;
        /// <summary>
        /// Resolved in the constructor rather than injected; every outgoing request and every
        /// incoming message goes through this one engine instance.
        /// </summary>
        private readonly IEngine engine;
        

        /// <summary>
        /// Subscribes to the engine at the end of construction, so messages the engine raises after
        /// this point are handled and any raised earlier are not.
        /// </summary>
        public InstantMessageService(
            IAggregatedContactsService contactsService,
            ILogger logger,
            ILoginService loginService,
            IConfigurationService settingsService)
        {
            this.contactsService = contactsService;
            this.logger = logger;
            this.loginService = loginService;
            this.settingsService = settingsService;

            // The engine comes from the Unity container behind the service locator, so a container
            // must be configured before this service is built.
            engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();

            RegisterEvents();
        }

        /// <summary>
        /// Paired with UnRegisterEvents, which Reset calls; both use the same handler so the -=
        /// removes exactly what the += added.
        /// </summary>
        private void RegisterEvents()
        {
            engine.MessageReceived += Engine_MessageReceived;
        }

        private void UnRegisterEvents()
        {
            engine.MessageReceived -= Engine_MessageReceived;
        }

        /// <summary>
        /// Only the contacts service is re-resolved; the logger, login and configuration services
        /// and the engine keep the instances given at construction.
        /// </summary>
        public void ChangeServiceReferences()
        {
            contactsService = ServiceLocator.Current.GetInstance<IAggregatedContactsService>();
        }
        #endregion

        #region IIM Service Members

        /// <summary>
        /// Every event starts with an empty handler, so raising it with no subscribers does not
        /// throw a NullReferenceException.
        /// </summary>
        public event EventHandler<InstantMessageSessionEventArgs> InstantMessageSessionCreated = (e, s) => { };

        public event EventHandler<InstantMessageSessionEventArgs> InstantMessageSessionEnded = (e, s) => { };

        public event EventHandler InstantMessageLogin = (e, s) => { };

        public event EventHandler InstantMessageLogout = (e, s) => { };

        public event EventHandler<InstantMessageErrorEventArgs> InstantMessageError = (e, s) => { };

        public event EventHandler InstantMessagePasswordRequired = (e, s) => { };

        public event EventHandler<InstantMessageCapabilitiesChangedEventArgs> InstantMessageCapabilitiesChanged =
            (e, s) => { };

        public event EventHandler<ServerStatusUpdatedEventArgs> IMServerStatusUpdated = (e, s) => { };

        public event EventHandler<InstantMessageSessionEventArgs> IMSessionParticipantsUpdated = (e, s) => { };

        /// <summary>
        /// True only after the engine has reported a successful login; a failed login status sets
        /// it back to false.
        /// </summary>
        public bool IsInstantMessagingEnabled
        {
            get { return isLoggedInToIMServer; }
        }

        /// <summary>
        /// Set when a login status code appears in CertErrorConstants.ImErrorMessages, and cleared
        /// by the next successful login.
        /// </summary>
        public bool IsCertError
        {
            get { return isCertError; }
        }

        /// <summary>
        /// Live sessions keyed by the engine's session id; this map is what FindSession,
        /// CheckForActiveSessions and the one-to-one replacement rule search.
        /// </summary>
        private readonly Dictionary<string, InstantMessageSession> sessionMap = new Dictionary<string, InstantMessageSession>();
        /// <summary>
        /// Contacts keyed by chat address; entries are added when sessions or participant lists
        /// arrive, and only an identity update replaces an existing entry.
        /// </summary>
        private readonly Dictionary<string, IContact> contactMap = new Dictionary<string, IContact>();
        /// <summary>
        /// Participant lists saved by InitiatingSession and taken out again (looked up and removed)
        /// when a session for that remote address is created.
        /// </summary>
        private readonly Dictionary<string, IList<string>> pendingSessionCreationMap = new Dictionary<string, IList<string>>();
        /// <summary>
        /// The local user id from the last successful login; it becomes CurrentUser on every new
        /// session and the sender of outgoing messages.
        /// </summary>
        private string currentUser = string.Empty;
        private bool isLoggedInToIMServer = false;
        private bool isCertError = false;
        /// <summary>
        /// Session ids whose first participant addition is still pending; the next
        /// participants-updated event for such a session is treated as part of setup and clears its
        /// flag.
        /// </summary>
        private readonly HashSet<string> sessionsInSetupStage = new HashSet<string>();

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the same initialUser is passed again before a
        /// session for it has consumed the entry.
        /// </summary>
        public void InitiatingSession(String initialUser, IList<string> users)
        {
            pendingSessionCreationMap.Add(initialUser, users);
        }

        /// <summary>
        /// Sends only the request; the session object is created later, when the engine answers
        /// with an InstantMessageSessionCreatedEvent.
        /// </summary>
        public void StartInstantMessageSession(String remoteUser)
        {
            var request = new CreateInstantMessageSessionRequest();
            request.to = remoteUser;
            request.addressType = HandleSubtype.TYPE.CHAT;
            engine.SendMessage(request);
        }

        /// <summary>
        /// Subtypes other than IM and PHONE leave addressType at the value the request has after
        /// construction.
        /// </summary>
        public void StartInstantMessageSession(IContactAddress remoteUser)
        {
            var request = new CreateInstantMessageSessionRequest();
            request.to = remoteUser.Address;
            switch (remoteUser.AddressSubtype)
            {
                case ContactAddressSubtype.IM:
                    request.addressType = HandleSubtype.TYPE.CHAT;
                    break;
                case ContactAddressSubtype.PHONE:
                    request.addressType = HandleSubtype.TYPE.PHONE;
                    break;
            }

            engine.SendMessage(request);
        }

        public void EndInstantMessageSession(String sessionId)
        {
            var request = new EndInstantMessageSessionRequest();
            request.sessionId = sessionId;
            engine.SendMessage(request);
        }

        /// <summary>
        /// With initial set, the session id is flagged so that the next participants-updated event
        /// for it tells the session it is still being set up; a null participants list throws
        /// before anything is sent.
        /// </summary>
        public void AddParticipants(String sessionId, IList<String> participants, bool initial)
        {
            var request = new AddInstantMessageParticipantsRequest();
            request.sessionId = sessionId;
            request.participants = participants.Cast<string>().ToArray();

            if (initial)
            {
                sessionsInSetupStage.Add(sessionId);
            }

            engine.SendMessage(request);
        }

        /// <summary>
        /// The public lookup matches by id only, because it passes an empty sender and so skips the
        /// private overload's fallback to the remote user.
        /// </summary>
        public IInstantMessageSession FindSession(String sessionId)
        {
            return FindSession(sessionId, string.Empty);
        }

        /// <summary>
        /// For the local user, any session at all counts. Otherwise each address is compared with
        /// every session's RemoteUser, and a match on any address makes the result true. For
        /// example, two addresses where only the second matches one session give a count of 1, so
        /// the result is true. An empty address list gives false.
        /// </summary>
        public bool CheckForActiveSessions(bool isLocalUser, IList<IContactAddress> instantMessageAddresses)
        {
            var activeSessionCount = 0;
            if (isLocalUser)
            {
                activeSessionCount = sessionMap.Count;
            }
            else
            {
                foreach (var instantMessageAddress in instantMessageAddresses)
                {
                    var addressName = instantMessageAddress.Address.FormatAddress();
                    foreach (var instantMessageSession in sessionMap.Values)
                    {
                        if (instantMessageSession.RemoteUser == addressName)
                            activeSessionCount++;
                    }
                }
            }
            return activeSessionCount != 0;
        }

        /// <summary>
        /// Reads the text as yyyyMMdd, then 'T', then HH:mm:ss separated by colons, and builds a
        /// DateTime whose Kind is Unspecified. A value without 'T', with short parts or with
        /// non-digits throws, and the caller catches that.
        /// </summary>
        private DateTime ParseTimeString(string timestamp)
        {
            var timestamps = timestamp.Split('T');
            var datePart = timestamps[0];
            var timePart = timestamps[1];
            // The date part has fixed widths: characters 0-3 are the year, 4-5 the month and 6-7
            // the day, with no separators between them.
            var yearString = datePart.Substring(0, 4);
            var year = int.Parse(yearString, CultureInfo.InvariantCulture);
            var monthString = datePart.Substring(4, 2);
            var month = int.Parse(monthString, CultureInfo.InvariantCulture);
            var dayString = datePart.Substring(6, 2);
            var day = int.Parse(dayString, CultureInfo.InvariantCulture);
            var timeStrings = timePart.Split(':');
            var hourString = timeStrings[0];
            var hour = int.Parse(hourString, CultureInfo.InvariantCulture);
            var minuteString = timeStrings[1];
            var minute = int.Parse(minuteString, CultureInfo.InvariantCulture);
            var secondString = timeStrings[2];
            var second = int.Parse(secondString, CultureInfo.InvariantCulture);

            // DateTime's constructor also throws for values out of range, such as month 13 or hour
            // 24.
            return new DateTime(year, month, day, hour, minute, second);
        }

        /// <summary>
        /// Converts an engine message into the application's model, always marked as incoming. A
        /// null input returns null.
        /// </summary>
        private InstantMessage CreateInstantMessage(SparkManager.InstantMessage message)
        {
            InstantMessage instantMessage = null;
            if (message != null)
            {
                instantMessage = new InstantMessage();
                instantMessage.Content = message.body;
                instantMessage.FormattedContent = message.formattedBody;
                // Live messages are stamped with the local receive time; only offline messages use
                // the timestamp the engine sent.
                instantMessage.Time = DateTime.Now;
                instantMessage.IsIncoming = true;
                instantMessage.From = message.from;
                instantMessage.To = message.to;
                instantMessage.IsOffline = message.isOffline;
                instantMessage.SessionId = message.sessionId;
                instantMessage.IsError = message.type == InstantMessageType.TYPE.ERROR;
                if (message.isOffline)
                {
                    try
                    {
                        // Kind is Unspecified, so ToLocalTime treats the parsed value as UTC and
                        // shifts it to local time.
                        instantMessage.Time = ParseTimeString(message.timestamp).ToLocalTime();
                    }
                    catch (Exception exception)
                    {
                        logger.Write(TraceEventType.Critical, exception, "Error parsing timestamp");
                        // Any parse failure falls back to the receive time, so a malformed
                        // timestamp never drops the message.
                        instantMessage.Time = DateTime.Now;
                    }

                }

                // From is formatted last, after the raw value was copied, so contactMap lookups in
                // OnInstantMessageReceived use the formatted form.
                instantMessage.From = instantMessage.From.FormatAddress();
            }
            return instantMessage;

        }

        /// <summary>
        /// The parameter hides the field, so the field is written through this.currentUser.
        /// </summary>
        private void OnLoginStatusEvent(bool successful, string currentUser)
        {
            logger.Write(TraceEventType.Information,
                             "InstantMessageLoginStatus Event : {0} : user : {1} ",
                             successful,
                             currentUser);

            isLoggedInToIMServer = successful;
            if (isLoggedInToIMServer)
            {
                // A successful login clears any certificate error flag. The Engine_MessageReceived
                // caller can set it again straight after this returns if the status code is a
                // certificate one.
                isCertError = false;
                this.currentUser = currentUser;
                InstantMessageLogin(this, EventArgs.Empty);
            }
            else
            {
                // Logout is raised before the sessions are cleared, so handlers of that event can
                // still see the old sessions in sessionMap.
                InstantMessageLogout(this, EventArgs.Empty);
                ClearAllMessageSessions();
            }
        }

        /// <summary>
        /// Finds the session by id, falling back to the sender's one-to-one session. The sender's
        /// contact comes from contactMap if cached; otherwise one is fetched or generated but not
        /// added to the cache.
        /// </summary>
        private void OnInstantMessageReceived(SparkManager.InstantMessage message)
        {
            var session = FindSession(message.sessionId, message.from);
            if (session != null)
            {
                var instantMessage = CreateInstantMessage(message);
                IContact contact;
                if (!contactMap.TryGetValue(instantMessage.From, out contact))
                {
                    contact = contactsService.GetOrGenerateContact(null, instantMessage.From, string.Empty, instantMessage.From);
                }
                session.HandleMessageReceived(instantMessage,contact);
            }
            else
            {
                logger.Write(TraceEventType.Warning, "Could not find session for message with sessionId = {0}, from = {1}", message.sessionId, message.from);
            }
        }

        /// <summary>
        /// Remote typing and presence changes are translated to application states with
        /// MapFlareState and applied for that sender only.
        /// </summary>
        private void OnInstantMessageSessionStateChanged(InstantMessageSessionState.TYPE state, string sessionId,
            string from)
        {
            var session = FindSession(sessionId, from);
            if (session != null)
            {
                session.SetRemoteState(from, MapFlareState(state));
            }
            else
            {
                logger.Write(TraceEventType.Warning, "IMSessionStateChanged : Could not find session for message with sessionId = {0}, from = {1}",
                    sessionId,
                    from);
            }
        }

        /// <summary>
        /// Handles an engine session-created message. It builds the session, caches the remote user
        /// and participants as contacts, and subscribes the session's local events so they become
        /// engine requests. It takes any pending participant list for the remote address, and for a
        /// plain one-to-one session it removes an older one-to-one session with the same remote
        /// user. Then it stores the session and raises InstantMessageSessionCreated. Exceptions are
        /// logged and rethrown to the engine's event caller.
        /// </summary>
        private void AddMessageSession(SparkManager.InstantMessageSession messageSession, bool incoming)
        {
            if (messageSession==null)
            {
                logger.Write(TraceEventType.Error, "messageSession==null incoming={0}", incoming);
                return;
            }

            try
            {
                var remoteAddress = messageSession.remoteUser.FormatAddress();
                // The remote address is formatted a second time, and this result becomes both the
                // session's RemoteUser and the key looked up in pendingSessionCreationMap.
                var im = remoteAddress.FormatAddress();
                var session = new InstantMessageSession(currentUser, im, messageSession.sessionId, incoming);
                // Passing 0 means no contact id, so GetContact relies on the address alone.
                var remoteContact = GetContact(0, remoteAddress);
                session.UpdateContact(remoteAddress, remoteContact);
                if (!contactMap.ContainsKey(remoteContact.DefaultChatAddress))
                {
                    contactMap.Add(remoteContact.DefaultChatAddress,remoteContact);
                }
                if (messageSession.participants != null)
                {
                    UpdateContactMap(messageSession.participants);
                }

                session.SessionLocalStateChanged += session_SessionLocalStateChanged;
                session.InstantMessageSent += session_InstantMessageSent;
                session.ParticipantAdded += session_ParticipantAdded;

                // A session counts as multi-user if the engine says so or if it arrives with any
                // participant list, even one with a single entry.
                session.IsMultiUser = messageSession.isMultiUser || messageSession.participants != null;
                if (session.IsMultiUser)
                {
                    UpdateSessionParticipants(session, messageSession.participants, false);
                }
                IList<string> pendingSession;
                pendingSessionCreationMap.TryGetValue(im, out pendingSession);
                pendingSessionCreationMap.Remove(im);
                // The one-to-one replacement runs only when no list was saved for this address or
                // the saved list names exactly one user; a saved list of two or more users skips
                // it.
                if (pendingSession == null || pendingSession.Count == 1)
                {
                    if (!session.IsMultiUser)
                    {
                        // FirstOrDefault on a KeyValuePair returns the default pair when nothing
                        // matches, and its null Key is how "no match" is detected below.
                        var kvp =
                            sessionMap.FirstOrDefault(
                                kvp1 =>
                                    (kvp1.Value.CurrentUser == currentUser && kvp1.Value.RemoteUser == im) &&
                                    !kvp1.Value.IsMultiUser);
                        if (kvp.Key != null)
                        {
                            logger.Write(TraceEventType.Information,
                                "InstantMessageService: AddMessageSession: new p2p session, replacing: " + kvp.Key +
                                " with: " + messageSession.sessionId);
                            // Only the map entry is removed here, and no ended event is raised for
                            // the older session.
                            sessionMap.Remove(kvp.Key);
                        }
                    }
                }

                // A duplicate created-event for an id already in the map is only logged; the first
                // session object stays and no created event is raised again.
                if (!sessionMap.ContainsKey(messageSession.sessionId))
                {
                    sessionMap.Add(messageSession.sessionId, session);
                    if (InstantMessageSessionCreated != null)
                    {
                        InstantMessageSessionCreated(this, new InstantMessageSessionEventArgs(session));
                    }
                }
                else
                {
                    logger.Write(TraceEventType.Warning, "InstantMessageManager : A session already exists. id=" + messageSession.sessionId);
                }
            }
            catch (Exception exception)
            {
                logger.Write(TraceEventType.Error, exception, "Adding message session");
                throw;
            }
        }

        /// <summary>
        /// Adds each identity's contact under its DefaultChatAddress unless that address is already
        /// cached; existing entries are not replaced. A null sequence does nothing.
        /// </summary>
        private void UpdateContactMap(IEnumerable<InstantMessageContactIdentity> identities)
        {

            if (identities != null)
            {
                foreach (var contactIdentity in identities)
                {
                    var contact = GetContact(contactIdentity.contactId, contactIdentity.identity);
                    if (!contactMap.ContainsKey(contact.DefaultChatAddress))
                    {
                        contactMap.Add(contact.DefaultChatAddress, contact);
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribes the session's events and deletes its entry. Since Dictionary cannot be
        /// searched by value, the key is found by a linear scan. A null session or one not in the
        /// map is ignored.
        /// </summary>
        private void RemoveMessageSession(InstantMessageSession session)
        {
            try
            {
                if (session != null)
                {
                    if (sessionMap.ContainsValue(session))
                    {
                        session.InstantMessageSent -= session_InstantMessageSent;
                        session.SessionLocalStateChanged -= session_SessionLocalStateChanged;
                        session.ParticipantAdded -= session_ParticipantAdded;
                        var key = string.Empty;
                        foreach (var skey in sessionMap.Keys)
                        {
                            if (sessionMap[skey] == session)
                            {
                                key = skey;
                                break;
                            }
                        }

                        sessionMap.Remove(key);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.Write(TraceEventType.Error, exception, "remove message session");
                throw;
            }
        }

        /// <summary>
        /// Only sessions are dropped; contactMap, pendingSessionCreationMap and
        /// sessionsInSetupStage keep their entries, and no ended events are raised.
        /// </summary>
        private void ClearAllMessageSessions()
        {
            logger.Write(TraceEventType.Information, "Clearing all IM sessions");
            if (sessionMap.Count > 0)
            {
                foreach (var session in sessionMap.Values)
                {
                    if (session != null)
                    {
                        session.InstantMessageSent -= session_InstantMessageSent;
                        session.SessionLocalStateChanged -= session_SessionLocalStateChanged;
                        session.ParticipantAdded -= session_ParticipantAdded;
                    }
                }

                sessionMap.Clear();
            }
        }

        /// <summary>
        /// Tried in order: a direct key lookup, then a scan for a session whose SessionId equals
        /// the given id, and, if a sender is given, a scan for the one-to-one session whose
        /// RemoteUser equals the formatted sender. For example, an empty id with a sender skips the
        /// key lookup and usually ends in the sender scan. Returns null when nothing matches.
        /// </summary>
        private InstantMessageSession FindSession(String sessionId, string from)
        {
            InstantMessageSession ret = null;
            if (!String.IsNullOrEmpty(sessionId) && sessionMap.ContainsKey(sessionId))
            {
                ret = sessionMap[sessionId];
            }
            else
            {
                InstantMessageSession session;
                foreach (var kvp in sessionMap.Values)
                {
                     session = kvp;
                    if (session != null && session.SessionId == sessionId)
                    {
                        ret = session;
                        break;
                    }
                }

                if (ret == null && !string.IsNullOrEmpty(from))
                {
                    from = from.FormatAddress();
                    foreach (var kvp in sessionMap.Values)
                    {
                         session = kvp;
                        // Multi-user sessions are skipped, so a sender who is in several group
                        // chats never resolves to one of them by address alone.
                        if (session != null && !session.IsMultiUser && session.RemoteUser == from)
                        {
                            ret = session;
                            break;
                        }
                    }
                }
            }

            return ret;
        }


        /// <summary>
        /// Protected so that derived classes can raise the error event with the same arguments as
        /// this class.
        /// </summary>
        protected void NotifyInstantMessageErrorEvent(InstantMessageErrors error, Object errorData)
        {
            InstantMessageError(this, new InstantMessageErrorEventArgs(error, errorData));
        }

        /// <summary>
        /// A contactId of 0 or less is treated as unknown and passed as null. An existing chat
        /// contact for the address is used first; only if there is none is one fetched or
        /// generated, with the address used both as identity and display value.
        /// </summary>
        private IContact GetContact(int contactId, string remoteUser)
        {
            int? id = null;
            if (contactId > 0)
            {
                id = contactId;
            }
            var remoteContact = contactsService.GetChatContact(remoteUser);
            if (remoteContact == null)
            {
                remoteContact = contactsService.GetOrGenerateContact(id, remoteUser, string.Empty, remoteUser);
            }
            return remoteContact;
        }

        /// <summary>
        /// Builds the participant dictionary the session expects, keyed by formatted identity. Two
        /// participants whose identities format to the same string make Dictionary.Add throw.
        /// </summary>
        private void UpdateSessionParticipants(InstantMessageSession session, InstantMessageContactIdentity[] participants, bool inSetupPhase)
        {
            var contacts = new Dictionary<string, IContact>();
            foreach (var participant in participants)
            {
                var contact = GetContact(participant.contactId, participant.identity);
                // A participant whose contact lacks a chat address gets this identity registered
                // as its IM address in the contacts service.
                if (!contact.HasChatAddress)
                {
                    contactsService.AddInstantMessageAddressForContact(participant.contactId, participant.identity);
                }
                contacts.Add(participant.identity.FormatAddress(), contact);
            }
            session.UpdateParticipants(contacts, inSetupPhase);
        }

        #endregion

        #region Engine Event Handlers

        /// <summary>
        /// Single entry point for all engine messages. It tests the runtime type of args.msg
        /// against each known message class in turn and ignores any other type.
        /// </summary>
        private void Engine_MessageReceived(object sender, ReceivedEventArgs args)
        {

            var baseMessage = args.msg;
            if (baseMessage is InstantMessageLoginStatusEvent)
            {
                var loginMessage = baseMessage as InstantMessageLoginStatusEvent;
                if (loginMessage != null)
                {
                    // The login state is applied first; the status code is then checked
                    // separately, so an identity or certificate error is reported on top of the
                    // login or logout events.
                    OnLoginStatusEvent(loginMessage.registered, loginMessage.userId);
                    var statusCode = (ReturnCode)loginMessage.statusCode;
                    switch (statusCode)
                    {
                        case ReturnCode.InstantMessageIdentityFailure:
                            if (InstantMessageError != null)
                            {
                                InstantMessageError(this,
                                    new InstantMessageErrorEventArgs(InstantMessageErrors.IdentityNicknameNotSet,
                                        loginMessage.statusCode));
                            }
                            break;
                        default:
                            if (CertErrorConstants.ImErrorMessages.ContainsKey(statusCode))
                            {

                                InstantMessageError(this,
                                    new InstantMessageErrorEventArgs(InstantMessageErrors.Certificate,
                                        statusCode));
                                // Set after OnLoginStatusEvent has run, so the flag survives even
                                // when the same status reports a successful login.
                                isCertError = true;
                            }

                            break;
                    }
                }
            }
            else if (baseMessage is InstantMessageSessionCreatedEvent)
            {
                var sessionCreatedMessage = baseMessage as InstantMessageSessionCreatedEvent;
                AddMessageSession(sessionCreatedMessage.session, sessionCreatedMessage.incoming);
            }
            else if (baseMessage is InstantMessageReceivedEvent)
            {
                var messageReceivedEvent = baseMessage as InstantMessageReceivedEvent;
                OnInstantMessageReceived(messageReceivedEvent.message);
            }
            else if (baseMessage is InstantMessageSessionStateChangedEvent)
            {
                var sessionStateChangedEvent = baseMessage as InstantMessageSessionStateChangedEvent;
                OnInstantMessageSessionStateChanged(sessionStateChangedEvent.state,
                                                    sessionStateChangedEvent.sessionId, sessionStateChangedEvent.from);
            }
            else if (baseMessage is InstantMessageSessionEndedEvent)
            {
                var sessionEndedEvent = baseMessage as InstantMessageSessionEndedEvent;
                // The session is looked up by id, or by the sender's one-to-one session. If none
                // is found, RemoveMessageSession ignores the null and the ended event is still
                // raised with a null session in its arguments.
                var session = FindSession(sessionEndedEvent.sessionId, sessionEndedEvent.from);
                RemoveMessageSession(session);
                if (InstantMessageSessionEnded != null)
                {
                    InstantMessageSessionEnded(this,
                        new InstantMessageSessionEventArgs(session));
                }
            }
            else if (baseMessage is CreateInstantMessageSessionResponse)
            {
                var createSessionResponse = baseMessage as CreateInstantMessageSessionResponse;
                var statusCode = (ReturnCode)createSessionResponse.statusCode;
                // A failed create request is reported to listeners as an Unknown error carrying
                // the engine status code, and also logged.
                if (statusCode != ReturnCode.Success)
                {
                    NotifyInstantMessageErrorEvent(InstantMessageErrors.Unknown, statusCode);
                    var trace = string.Format("FAILED: message[{0}], satus[{1}], reason[{2}]", createSessionResponse,
                        statusCode, createSessionResponse.reason);
                    logger.Write(TraceEventType.Error, trace);
                }
            }
            else if (baseMessage is SendInstantMessageResponse)
            {
                var sendMessageResponse = baseMessage as SendInstantMessageResponse;
                var statusCode = (ReturnCode)sendMessageResponse.statusCode;
                // Send failures are only logged; no error event reaches listeners.
                if (statusCode != ReturnCode.Success)
                {
                    var trace = string.Format("FAILED: message[{0}], satus[{1}], reason[{2}]", sendMessageResponse,
                        statusCode, sendMessageResponse.reason);
                    logger.Write(TraceEventType.Error, trace);
                }
            }
            else if (baseMessage is InstantMessageIdentityUpdatedEvent)
            {
                var identityUpdatedEvent = (InstantMessageIdentityUpdatedEvent)baseMessage;
                if (identityUpdatedEvent.identityMap != null && identityUpdatedEvent.identityMap.Length > 0)
                {
                    foreach (var contactIdentity in identityUpdatedEvent.identityMap)
                    {
                        // An empty session id makes FindSession fall back to the one-to-one
                        // session whose remote user matches this identity, so group sessions are
                        // not updated here.
                        var session = FindSession(string.Empty, contactIdentity.identity);
                        if (session != null)
                        {
                            session.UpdateContact(contactIdentity.identity, GetContact(contactIdentity.contactId, contactIdentity.identity));
                            contactsService.AddInstantMessageAddressForContact(contactIdentity.contactId, contactIdentity.identity);

                        }
                        // Unlike the other cache writes, the indexer replaces any existing entry,
                        // so an identity update always refreshes the cached contact.
                        contactMap[contactIdentity.identity] = GetContact(contactIdentity.contactId, contactIdentity.identity);



                    }
                }
            }
            else if (baseMessage is InstantMessagePasswordRequiredEvent)
            {
                var passwordRequiredEvent = (InstantMessagePasswordRequiredEvent)baseMessage;
                if (InstantMessagePasswordRequired != null)
                {
                    InstantMessagePasswordRequired(this, EventArgs.Empty);
                }
            }
            else if (baseMessage is InstantMessageParticipantsUpdatedEvent)
            {
                var participantsUpdatedEvent = (InstantMessageParticipantsUpdatedEvent)baseMessage;
                UpdateContactMap(participantsUpdatedEvent.participants);
                // Looked up by session id only; the empty sender disables the remote-user
                // fallback.
                var session = FindSession(participantsUpdatedEvent.sessionId, string.Empty);
                if (session != null)
                {
                    // Two or more participants turn the session into a multi-user one; nothing
                    // here turns it back into a one-to-one session.
                    if (participantsUpdatedEvent.participants.Length >= 2)
                    {
                        session.IsMultiUser = true;
                    }
                    var inSetup = false;
                    // The setup flag set by AddParticipants with initial true is used once: this
                    // event takes it and removes it, so later updates count as normal changes.
                    if (sessionsInSetupStage.Contains(session.SessionId))
                    {
                        inSetup = true;
                        sessionsInSetupStage.Remove(session.SessionId);
                    }
                    UpdateSessionParticipants(session, participantsUpdatedEvent.participants, inSetup);
                }
            }
        }

        #endregion

        #region Internal Session Event handlers


        /// <summary>
        /// Turns text the user sent in a session into an engine send request from the session's
        /// current user to its remote user, with the session id attached.
        /// </summary>
        private void session_InstantMessageSent(object sender, InstantMessageEventArgs args)
        {
            var session = (InstantMessageSession)sender;
           var request = new SparkManager.InstantMessage();
            request.body = args.Message.Content;
            request.formattedBody = args.Message.FormattedContent;
            request.from = session.CurrentUser;
            request.sessionId = session.SessionId;
            request.to = session.RemoteUser;
            request.type = InstantMessageType.TYPE.RECEIVED;
            request.sessionState = InstantMessageSessionState.TYPE.ACTIVE;

            engine.RequestSendInstantMessage(request);
        }

        /// <summary>
        /// Requests that the engine add the newly chosen participants. For a one-to-one session the
        /// existing remote user is added to the list as well, so the request names everyone who
        /// should be in the resulting group.
        /// </summary>
        private void session_ParticipantAdded(object sender, InstantMessagParticipantsUpdateArgs args)
        {
            var session = (InstantMessageSession)sender;
            IList<string> contacts = new List<string>();
            foreach (var participant in args.Participants.Values)
            {
                contacts.Add(participant.DefaultChatAddress);
            }
            if (!session.IsMultiUser)
            {
                contacts.Add(session.RemoteUser);
            }
            AddParticipants(session.SessionId, contacts, false);

        }

        /// <summary>
        /// The local state is always sent to the engine first. For Closed, an end request follows,
        /// and the session stays in sessionMap until an ended event for it arrives or a logout
        /// clears all sessions.
        /// </summary>
        private void session_SessionLocalStateChanged(object sender, InstantMessageSessionStateChangedEventArgs args)
        {
            engine.RequestSetInstantMessageSessionState(MapSparkState(args.State), args.Session.SessionId,
                args.Session.RemoteUser);
            if (args.State == InstantMessageState.Closed)
            {
                engine.RequestEndInstantMessageSession(args.Session.RemoteUser, args.Session.SessionId);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Engine to application states. ACTIVE and any value not listed both map to Standby.
        /// </summary>
        private InstantMessageState MapFlareState(InstantMessageSessionState.TYPE sparkState)
        {
            var flareState = InstantMessageState.Standby;
            switch (sparkState)
            {
                case InstantMessageSessionState.TYPE.TYPING:
                    flareState = InstantMessageState.Typing;
                    break;
                case InstantMessageSessionState.TYPE.GONE:
                    flareState = InstantMessageState.Gone;
                    break;
                case InstantMessageSessionState.TYPE.CLOSED:
                    flareState = InstantMessageState.Closed;
                    break;
                case InstantMessageSessionState.TYPE.INCOMING:
                    flareState = InstantMessageState.Incoming;
                    break;
                case InstantMessageSessionState.TYPE.PAUSED:
                    flareState = InstantMessageState.Paused;
                    break;
                case InstantMessageSessionState.TYPE.ACTIVE:
                    flareState = InstantMessageState.Standby;
                    break;
            }
            return flareState;
        }

        /// <summary>
        /// Application to engine states, the reverse of MapFlareState. Standby and any value not
        /// listed both map to ACTIVE.
        /// </summary>
        private InstantMessageSessionState.TYPE MapSparkState(InstantMessageState flareState)
        {
            var sparkState = InstantMessageSessionState.TYPE.ACTIVE;
            switch (flareState)
            {
                case InstantMessageState.Typing:
                    sparkState = InstantMessageSessionState.TYPE.TYPING;
                    break;
                case InstantMessageState.Gone:
                    sparkState = InstantMessageSessionState.TYPE.GONE;
                    break;
                case InstantMessageState.Closed:
                    sparkState = InstantMessageSessionState.TYPE.CLOSED;
                    break;
                case InstantMessageState.Incoming:
                    sparkState = InstantMessageSessionState.TYPE.INCOMING;
                    break;
                case InstantMessageState.Paused:
                    sparkState = InstantMessageSessionState.TYPE.PAUSED;
                    break;
                case InstantMessageState.Standby:
                    sparkState = InstantMessageSessionState.TYPE.ACTIVE;
                    break;
            }

            return sparkState;
        }

        #endregion

        /// <summary>
        /// Only stops handling engine messages; sessions, cached contacts and login state are kept,
        /// and nothing here subscribes again.
        /// </summary>
        public void Reset()
        {
            UnRegisterEvents();
        }

    }
}
