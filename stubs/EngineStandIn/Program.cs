// Stand-in for the engine, the outside program that the client drives over its XML port. It is
// not the engine: it listens on 127.0.0.1 at the port given as /xmlport=N, reads the client's
// requests with SparkManager's own message classes and answers each with the responses and events
// the client waits for, computed from the request and what it holds (settings and the account,
// personal contacts, calls and the call log, audio devices, the search directory). The directory
// comes from contacts.txt and the settings from settings.txt beside the program. Other arguments
// of the engine are ignored. Lines typed on standard input raise what only the far end starts
// (see FarEnd).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SparkManager;

namespace EngineStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string portArg = args.FirstOrDefault(a => a.StartsWith("/xmlport=", StringComparison.OrdinalIgnoreCase));
            int port;
            if (portArg == null || !int.TryParse(portArg.Substring("/xmlport=".Length), out port))
            {
                Console.Error.WriteLine("usage: EngineStandIn /xmlport=N");
                return 1;
            }

            StandIn standIn = new StandIn(AppDomain.CurrentDomain.BaseDirectory);
            standIn.Start(port);
            Console.WriteLine("Engine stand-in listening on 127.0.0.1:{0}", standIn.Port);
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    if (!standIn.FarEnd(line))
                    {
                        Console.Error.WriteLine("usage: call N | bridged N | conference N | im N text | presence N state | custom name [key=value ...] | network down|up");
                    }
                }
            }) { IsBackground = true }.Start();
            standIn.WaitForShutdown();
            return 0;
        }
    }

    /// <summary>
    /// Serves any number of clients, each on its own thread, until a ShutdownRequest arrives or
    /// Stop is called.
    /// </summary>
    public class StandIn
    {
        private readonly IEngine protocol = new SparkEngine();

        private readonly XMLMessageFactory factory = new XMLMessageFactory();

        private readonly object syncLock = new object();

        private readonly Dictionary<string, Parameter> settings = new Dictionary<string, Parameter>();

        private readonly List<Contact> contacts = new List<Contact>();

        private readonly Dictionary<int, Contact> personalContacts = new Dictionary<int, Contact>();

        private readonly Dictionary<int, CallHistoryData> calls = new Dictionary<int, CallHistoryData>();

        private readonly List<CallHistoryData> callLog = new List<CallHistoryData>();

        private readonly ManualResetEvent shutdown = new ManualResetEvent(false);

        private TcpListener listener;

        private readonly Dictionary<int, int> conferences = new Dictionary<int, int>();

        private readonly Dictionary<string, List<string>> imParticipants = new Dictionary<string, List<string>>();

        private readonly List<DeviceStatus> audioDevices = new List<DeviceStatus>();

        private SetAudioDevicesRequest audioChoice;

        /// <summary>
        /// The camera names are fixed here, while the engine reports the cameras it finds on the
        /// machine.
        /// </summary>
        private readonly string[] cameras = { "Stand-in camera", "Stand-in second camera" };

        private readonly Dictionary<string, Timer> metricMonitors = new Dictionary<string, Timer>();

        private readonly List<NetworkStream> clients = new List<NetworkStream>();

        private bool acquireCamera;

        private SearchDirectory searchDirectory = new SearchDirectory { id = 1, name = "Stand-in directory", address = "127.0.0.1", port = 389, type = DirectoryType.TYPE.ACTIVEDIRECTORY, bindOption = LDAPBindOptions.TYPE.SIMPLE };

        private int lastConnectionId;

        private int lastConferenceId;

        private int lastParticipantId;

        private int lastImSessionId;

        private int lastContactId;

        private string userName;

        private bool registered;

        public StandIn(string directory)
        {
            foreach (string line in ReadLines(Path.Combine(directory, "settings.txt")))
            {
                string[] parts = line.Split(new[] { ' ' }, 3);
                Value value = new Value { stringValue = parts.Length > 2 ? parts[2] : "" };
                if (parts[0] == "int")
                {
                    value = new Value { intValue = int.Parse(parts[2]), intValueSpecified = true };
                }
                else if (parts[0] == "bool")
                {
                    value = new Value { boolValue = parts[2] == "true", boolValueSpecified = true };
                }

                this.settings[parts[1]] = new Parameter { name = parts[1], value = value };
            }

            // Two devices of each kind; the first is the active one until the client chooses.
            foreach (string type in new[] { "playback", "microphone", "ringer" })
            {
                this.audioDevices.Add(new DeviceStatus { guid = "standin-" + type, type = type, name = "Stand-in " + type, available = true, state = true, volume = 50, volumeSpecified = true });
                this.audioDevices.Add(new DeviceStatus { guid = "standin-headset-" + type, type = type, name = "Stand-in headset", available = true, volume = 50, volumeSpecified = true });
            }

            foreach (string line in ReadLines(Path.Combine(directory, "contacts.txt")))
            {
                string[] parts = line.Split(';');
                this.contacts.Add(new Contact
                {
                    firstName = parts[0],
                    lastName = parts[1],
                    displayName = parts[0] + " " + parts[1],
                    // The URI is also the entry's chat address, reported as the engine reports one (an XMPP handle).
                    numberList = new[] { new ContactNumber { data = parts[2], type = ContactNumberType.TYPE.WORK }, new ContactNumber { data = parts[3], type = ContactNumberType.TYPE.HANDLE, handleType = HandleType.TYPE.XMPP } },
                    URI = parts[3]
                });
            }
        }

        /// <summary>The port listened on; Start with port 0 takes a free one.</summary>
        public int Port
        {
            get { return ((IPEndPoint)this.listener.LocalEndpoint).Port; }
        }

        public void Start(int port)
        {
            this.listener = new TcpListener(IPAddress.Loopback, port);
            this.listener.Start();
            new Thread(this.AcceptClients) { IsBackground = true }.Start();
        }

        public void WaitForShutdown()
        {
            this.shutdown.WaitOne();
        }

        public void Stop()
        {
            this.shutdown.Set();
            this.listener.Stop();
            lock (this.syncLock)
            {
                foreach (Timer monitor in this.metricMonitors.Values)
                {
                    monitor.Dispose();
                }

                this.metricMonitors.Clear();
            }
        }

        /// <summary>
        /// The responses and events that answer one message from the client, in the order they
        /// are sent.
        /// </summary>
        public List<BaseMessage> Answer(BaseMessage msg)
        {
            List<BaseMessage> replies = new List<BaseMessage>();
            BaseRequest request = msg as BaseRequest;
            if (request == null)
            {
                return replies;
            }

            BaseResponse response = this.factory.CreateMessage(msg.GetType().Name.Replace("Request", "Response")) as BaseResponse;
            if (response != null)
            {
                response.requestId = request.requestId;
                response.clientId = request.clientId;
                replies.Add(response);
            }

            lock (this.syncLock)
            {
                this.AddEvents(msg, response, replies);
            }

            return replies;
        }

        /// <summary>
        /// Raises for the connected clients what the far end starts, from one command line:
        /// "call N" (an incoming call), "bridged N" (a call with N on a shared line, which a join
        /// picks up), "conference N" (an incoming conference), "im N text" (an instant message
        /// from N), "presence N state" (a state name such as Busy),
        /// "custom name key=value ..." (a CustomEvent) and "network down" / "network up" (the
        /// engine's link to the network). Returns false for a line it can't read.
        /// </summary>
        public bool FarEnd(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2)
            {
                return false;
            }

            List<BaseMessage> events = new List<BaseMessage>();
            lock (this.syncLock)
            {
                string address = words[1];
                Contact known = this.contacts.FirstOrDefault(c => c.numberList[0].data == address);
                string name = known != null ? known.displayName : address;
                if (words[0] == "call" || words[0] == "bridged")
                {
                    int connectionId = ++this.lastConnectionId;
                    this.calls[connectionId] = new CallHistoryData
                    {
                        callHistoryId = connectionId,
                        remoteUsers = new[] { new RemoteUser { name = name, farEndAddress = address, farEndExtension = address } },
                        startTime = Now(),
                        type = MediaType.GetNameFromType(MediaType.TYPE.AUDIO),
                        incoming = true
                    };
                    // A bridged call is one with N on a line this user shares: in use, not picked up here yet.
                    events.Add(words[0] == "call"
                        ? (BaseMessage)new IncomingSessionEvent { connectionId = connectionId, remoteAddress = address, remoteUserName = name, mediaType = MediaType.TYPE.AUDIO }
                        : new SessionCreatedEvent { connectionId = connectionId, subject = "incoming bridged call", remoteAddress = address, remoteUserName = name, mediaType = MediaType.TYPE.AUDIO });
                }
                else if (words[0] == "conference")
                {
                    int conferenceId = ++this.lastConferenceId;
                    this.conferences[conferenceId] = ++this.lastConnectionId;
                    events.Add(new IncomingConferenceEvent { conferenceId = conferenceId, connectionId = this.lastConnectionId, remoteAddress = address, remoteName = name, mediaType = MediaType.TYPE.AUDIO });
                }
                else if (words[0] == "im" && words.Length == 3)
                {
                    // A listed number writes from its chat address.
                    address = known != null ? known.URI : address;
                    string sessionId = this.imParticipants.Where(p => p.Value.Count == 1 && SameParticipant(p.Value[0], address)).Select(p => p.Key).FirstOrDefault();
                    if (sessionId == null)
                    {
                        sessionId = "im" + (++this.lastImSessionId);
                        this.imParticipants[sessionId] = new List<string> { address };
                        events.Add(new InstantMessageSessionCreatedEvent { incoming = true, session = new InstantMessageSession { sessionId = sessionId, from = address, to = this.userName, remoteUser = address } });
                    }

                    events.Add(new InstantMessageReceivedEvent { message = new InstantMessage { sessionId = sessionId, from = address, to = this.userName, body = words[2], type = InstantMessageType.TYPE.RECEIVED, timestamp = DateTime.UtcNow.ToString("yyyyMMdd'T'HH:mm:ss") } });
                }
                else if (words[0] == "presence" && words.Length == 3)
                {
                    PresenceState.TYPE state = Enum.GetValues(typeof(PresenceState.TYPE)).Cast<PresenceState.TYPE>().FirstOrDefault(t => string.Equals(PresenceState.GetNameFromType(t), words[2], StringComparison.OrdinalIgnoreCase));
                    if (state == PresenceState.TYPE.UNDEFINED)
                    {
                        return false;
                    }

                    Contact personal = this.personalContacts.Values.FirstOrDefault(c => c.URI == address || (c.numberList ?? new ContactNumber[0]).Any(n => n.data == address));
                    events.Add(new PresenceEvent { presData = new[] { new PresenceData { userId = address, contactId = personal != null ? personal.id : 0, contactIdSpecified = personal != null, personData = new PresenceElement { state = state } } } });
                }
                else if (words[0] == "custom")
                {
                    string[] pairs = words.Length == 3 ? words[2].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
                    events.Add(new CustomEvent { eventName = address, eventData = pairs.Select(p => p.Split(new[] { '=' }, 2)).Select(p => new Property { name = p[0], value = p.Length > 1 ? p[1] : "" }).ToArray() });
                }
                else if (words[0] == "network" && (address == "down" || address == "up"))
                {
                    // The engine reports its link; a user who is logged in loses the registration
                    // with it and logs in again only when the client asks.
                    events.Add(new NetworkStatusEvent { type = "lan_ethernet_link", data = address });
                    if (address == "down" && this.registered)
                    {
                        this.registered = false;
                        events.Add(new LoginStatusEvent { registered = false, userName = this.userName, prevUserName = this.userName });
                    }
                }
                else
                {
                    return false;
                }
            }

            foreach (BaseMessage message in events)
            {
                this.Push(message);
            }

            return true;
        }

        private static IEnumerable<string> ReadLines(string path)
        {
            return File.ReadAllLines(path).Where(l => l.Trim().Length > 0 && !l.StartsWith("#"));
        }

        private static ulong Now()
        {
            return (ulong)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        private static bool SameParticipant(string a, string b)
        {
            Func<string, string> bare = p => System.Text.RegularExpressions.Regex.Replace(p, "^(sips?|xmpp):", "");
            return bare(a) == bare(b);
        }

        /// <summary>
        /// Fills in the response fields the client reads and adds the events the engine sends after that request.
        /// </summary>
        private void AddEvents(BaseMessage msg, BaseResponse response, List<BaseMessage> replies)
        {
            if (msg is RegisterApplicationRequest)
            {
                replies.Add(new StartupStatusEvent { status = "started" });
                replies.Add(new SignalingServiceStatusEvent { status = ServiceAvailabilityStatus.TYPE.AVAILABLE, primary = true });
            }
            else if (msg is GetSettingsRequest)
            {
                string[] names = ((GetSettingsRequest)msg).data ?? this.settings.Keys.ToArray();
                ((GetSettingsResponse)response).data = names.Select(n => this.settings.ContainsKey(n) ? this.settings[n] : new Parameter { name = n, value = new Value() }).ToArray();
            }
            else if (msg is SetSettingsRequest)
            {
                foreach (Parameter p in ((SetSettingsRequest)msg).data ?? new Parameter[0])
                {
                    this.settings[p.name] = p;
                    if (p.name == "VideoPreferredCamera" && p.value != null && this.cameras.Contains(p.value.stringValue))
                    {
                        replies.Add(new CameraSelectionChangeEvent { selectedCamera = p.value.stringValue, acquireCameraMode = this.acquireCamera, cameraDriverInfo = new CameraDriverInfo { uniqueName = p.value.stringValue } });
                    }
                }
            }
            else if (msg is LoginRequest)
            {
                LoginRequest login = (LoginRequest)msg;
                if (!this.IsAccount(login.username, login.password))
                {
                    response.statusCode = (int)ReturnCode.RC_FAILURE_AUTHORIZATION;
                    return;
                }

                this.userName = login.username;
                this.registered = true;
                replies.Add(new LoginStatusEvent { registered = true, userName = this.userName, statusCode = 0 });
                if (this.personalContacts.Count > 0)
                {
                    replies.Add(new ContactListUpdatedEvent { addedContacts = this.personalContacts.Keys.ToArray() });
                    replies.Add(new ContactsAddedEvent { contacts = this.personalContacts.Values.ToArray() });
                }
                else
                {
                    replies.Add(new ContactManagementEvent { isEnabled = true });
                }

                replies.Add(new InstantMessageLoginStatusEvent { registered = true, userId = this.userName, statusCode = 0 });
            }
            else if (msg is OneXPortalLoginRequest)
            {
                OneXPortalLoginRequest login = (OneXPortalLoginRequest)msg;
                bool valid = this.IsAccount(login.username, login.password);
                Contact known = this.contacts.FirstOrDefault(c => c.numberList[0].data == login.username);
                replies.Add(new OneXPortalLoginStatusEvent { statusCode = valid ? 0 : (int)ReturnCode.RC_1XS_INVALID_USERNAME_PASSWORD, reason = valid ? "" : "invalid user name or password", displayName = known != null ? known.displayName : login.username });
            }
            else if (msg is AddContactRequest)
            {
                Contact contact = ((AddContactRequest)msg).contact;
                contact.id = ++this.lastContactId;
                this.personalContacts[contact.id] = contact;
                ((AddContactResponse)response).id = contact.id;
                replies.Add(new ContactListUpdatedEvent { addedContacts = new[] { contact.id } });
                replies.Add(new ContactsAddedEvent { contacts = new[] { contact } });
            }
            else if (msg is DeleteContactRequest)
            {
                int id = ((DeleteContactRequest)msg).id;
                if (!this.personalContacts.Remove(id))
                {
                    response.statusCode = (int)ReturnCode.RC_NOT_FOUND;
                    return;
                }

                replies.Add(new ContactListUpdatedEvent { deletedContacts = new[] { id } });
            }
            else if (msg is GetContactListRequest)
            {
                ((GetContactListResponse)response).list = this.personalContacts.Values.ToArray();
            }
            else if (msg is LogoffRequest)
            {
                this.registered = false;
                replies.Add(new LoginStatusEvent { registered = false, userName = this.userName, prevUserName = this.userName });
            }
            else if (msg is SetLocalUserPresenceRequest)
            {
                replies.Add(new LocalUserPresenceEvent { presence = ((SetLocalUserPresenceRequest)msg).presence });
            }
            else if (msg is SearchContactsRequest)
            {
                SearchContactsRequest search = (SearchContactsRequest)msg;
                ContactDataSource.TYPE source = (search.directoryType ?? "").IndexOf("ppm", StringComparison.OrdinalIgnoreCase) >= 0 ? ContactDataSource.TYPE.PPM : ContactDataSource.TYPE.LDAP;
                SearchContactsResponse found = (SearchContactsResponse)response;
                found.searchRequestId = search.searchRequestId;
                found.results = this.contacts
                    .Where(c => string.IsNullOrEmpty(search.name) || c.displayName.IndexOf(search.name, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Where(c => string.IsNullOrEmpty(search.number) || c.numberList[0].data.Contains(search.number))
                    .Take(search.countSpecified && search.count > 0 ? search.count : int.MaxValue)
                    .Select(c => new Contact { firstName = c.firstName, lastName = c.lastName, displayName = c.displayName, numberList = c.numberList, URI = c.URI, dataSource = source, searchRequestId = search.searchRequestId })
                    .ToArray();
            }
            else if (msg is GetCallHistoryEntriesRequest)
            {
                ((GetCallHistoryEntriesResponse)response).callHistoryList = new CallHistoryList { callHistoryData = this.callLog.ToArray() };
            }
            else if (msg is CreateSessionRequest)
            {
                CreateSessionRequest call = (CreateSessionRequest)msg;
                int connectionId = ++this.lastConnectionId;
                Contact known = this.contacts.FirstOrDefault(c => c.numberList[0].data == call.remoteAddress);
                string remoteName = known != null ? known.displayName : call.remoteAddress;
                CreateSessionResponse created = (CreateSessionResponse)response;
                created.connectionId = connectionId;
                created.remoteAddress = call.remoteAddress;
                replies.Add(new SessionCreatedEvent { connectionId = connectionId, mediaType = call.mediaType, remoteAddress = call.remoteAddress, remoteUserName = remoteName, outgoing = true });
                replies.Add(new EstablishedEvent { connectionId = connectionId, remoteUserName = remoteName, lineId = 1, mediaType = call.mediaType });
                this.calls[connectionId] = new CallHistoryData
                {
                    callHistoryId = connectionId,
                    remoteUsers = new[] { new RemoteUser { name = remoteName, farEndAddress = call.remoteAddress, farEndExtension = call.remoteAddress } },
                    startTime = Now(),
                    type = MediaType.GetNameFromType(call.mediaType)
                };
            }
            else if (msg is AcceptSessionRequest)
            {
                AcceptSessionRequest accept = (AcceptSessionRequest)msg;
                ((AcceptSessionResponse)response).connectionId = accept.connectionId;
                replies.Add(new EstablishedEvent { connectionId = accept.connectionId, lineId = 1, mediaType = accept.type });
            }
            else if (msg is JoinSessionRequest)
            {
                JoinSessionRequest join = (JoinSessionRequest)msg;
                ((JoinSessionResponse)response).connectionId = join.connectionId;
                CallHistoryData call;
                if (!this.calls.TryGetValue(join.connectionId, out call))
                {
                    response.statusCode = (int)ReturnCode.RC_NOT_FOUND;
                    return;
                }

                replies.Add(new EstablishedEvent { connectionId = join.connectionId, remoteUserName = call.remoteUsers[0].name, lineId = 1, mediaType = join.type });
            }
            else if (msg is EndSessionRequest || msg is DenySessionRequest)
            {
                int connectionId = msg is EndSessionRequest ? ((EndSessionRequest)msg).connectionId : ((DenySessionRequest)msg).connectionId;
                if (response is EndSessionResponse)
                {
                    ((EndSessionResponse)response).connectionId = connectionId;
                }
                else
                {
                    ((DenySessionResponse)response).connectionId = connectionId;
                    if (this.calls.ContainsKey(connectionId))
                    {
                        // An incoming call that is ignored is logged as missed.
                        this.calls[connectionId].missed = true;
                    }
                }

                this.EndCall(connectionId, "normal", replies);
            }
            else if (msg is HoldSessionRequest)
            {
                int connectionId = ((HoldSessionRequest)msg).connectionId;
                ((HoldSessionResponse)response).connectionId = connectionId;
                replies.Add(new HeldEvent { connectionId = connectionId });
            }
            else if (msg is UnholdSessionRequest)
            {
                int connectionId = ((UnholdSessionRequest)msg).connectionId;
                ((UnholdSessionResponse)response).connectionId = connectionId;
                replies.Add(new UnheldEvent { connectionId = connectionId });
            }
            else if (msg is TransferSessionRequest)
            {
                TransferSessionRequest transfer = (TransferSessionRequest)msg;
                ((TransferSessionResponse)response).connectionId = transfer.connectionId;
                this.EndCall(transfer.connectionId, "transferred", replies);
                if (transfer.transferTargetConnectionIdSpecified)
                {
                    this.EndCall(transfer.transferTargetConnectionId, "transferred", replies);
                }
            }
            else if (msg is CreateConferenceRequest)
            {
                CreateConferenceRequest create = (CreateConferenceRequest)msg;
                int conferenceId = ++this.lastConferenceId;
                int connectionId = ++this.lastConnectionId;
                this.conferences[conferenceId] = connectionId;
                CreateConferenceResponse created = (CreateConferenceResponse)response;
                created.conferenceId = conferenceId;
                created.conferenceIdSpecified = true;
                created.connectionId = connectionId;
                created.connectionIdSpecified = true;
                Conference conference = new Conference { conferenceName = "Conference " + conferenceId, participantIds = new string[0], webConferenceURI = this.WebCollabAddress(conferenceId) };
                replies.Add(new ConferenceCreatedEvent { conferenceId = conferenceId, conference = conference });
                replies.Add(new ConferenceUpdatedEvent { conferenceId = conferenceId, conference = conference });
                replies.Add(new SessionUpdatedEvent { connectionId = connectionId, conferenceId = conferenceId, conferenceIdSpecified = true, mediaType = create.mediaType, propertyList = new[] { new Property { name = "isfocus", value = "true" } } });
                replies.Add(new EstablishedEvent { connectionId = connectionId, conferenceId = conferenceId, conferenceIdSpecified = true, lineId = 1, mediaType = create.mediaType });
                // The local user enters the conference it made, as its moderator if it asked to be.
                ConferenceParticipant local = this.Participant(this.userName ?? "local");
                local.localUser = true;
                local.participantModerator = create.isModerator;
                local.participantModeratorSpecified = true;
                replies.Add(new ConferenceParticipantEnteredEvent { conferenceId = conferenceId, participants = new[] { local } });
            }
            else if (msg is MoveSessionToConferenceRequest)
            {
                MoveSessionToConferenceRequest move = (MoveSessionToConferenceRequest)msg;
                ((MoveSessionToConferenceResponse)response).conferenceId = move.conferenceId;
                ((MoveSessionToConferenceResponse)response).connectionId = move.connectionId;
                CallHistoryData call;
                string address = this.calls.TryGetValue(move.connectionId, out call) ? call.remoteUsers[0].farEndAddress : move.phoneNumberToAdd;
                replies.Add(new ConferenceParticipantEnteredEvent { conferenceId = move.conferenceId, participants = new[] { this.Participant(address) } });
                this.EndCall(move.connectionId, "merged", replies);
            }
            else if (msg is AddParticipantRequest)
            {
                AddParticipantRequest add = (AddParticipantRequest)msg;
                ConferenceParticipant participant = this.Participant(add.phoneNumber);
                ((AddParticipantResponse)response).conferenceId = add.conferenceId;
                ((AddParticipantResponse)response).participantId = participant.participantId;
                replies.Add(new ConferenceParticipantEnteredEvent { conferenceId = add.conferenceId, participants = new[] { participant } });
            }
            else if (msg is DropParticipantRequest)
            {
                DropParticipantRequest drop = (DropParticipantRequest)msg;
                ((DropParticipantResponse)response).conferenceId = drop.conferenceId;
                ((DropParticipantResponse)response).connectionId = drop.connectionId;
                ((DropParticipantResponse)response).participantId = drop.participantId;
                replies.Add(new ConferenceParticipantExitedEvent { conferenceId = drop.conferenceId, participantIds = new[] { drop.participantId } });
            }
            else if (msg is MuteParticipantRequest)
            {
                MuteParticipantRequest mute = (MuteParticipantRequest)msg;
                ((MuteParticipantResponse)response).conferenceId = mute.conferenceId;
                ((MuteParticipantResponse)response).participantIds = mute.participantIds;
                foreach (string participantId in mute.participantIds ?? new string[0])
                {
                    replies.Add(new ConferenceParticipantUpdatedEvent { conferenceId = mute.conferenceId, participant = new ConferenceParticipant { participantId = participantId, participantAudioMuted = mute.muteState, participantAudioMutedSpecified = true, participationState = ConferenceParticipationState.TYPE.CONNECTED } });
                }
            }
            else if (msg is ChangeParticipantTypeRequest)
            {
                ChangeParticipantTypeRequest change = (ChangeParticipantTypeRequest)msg;
                ChangeParticipantTypeResponse changed = (ChangeParticipantTypeResponse)response;
                changed.conferenceId = change.conferenceId;
                changed.participantId = change.participantId;
                changed.participationMode = change.participationMode;
                bool presenter = change.participationMode == ConferenceParticipantType.TYPE.PRESENTER;
                replies.Add(new ConferenceParticipantUpdatedEvent { conferenceId = change.conferenceId, participant = new ConferenceParticipant { participantId = change.participantId, participantModerator = change.participationMode == ConferenceParticipantType.TYPE.MODERATOR, participantModeratorSpecified = !presenter, isPresenter = presenter, isPresenterSpecified = presenter || change.participationMode == ConferenceParticipantType.TYPE.PARTICIPANT, participationState = ConferenceParticipationState.TYPE.CONNECTED } });
            }
            else if (msg is ChangeConferenceAttributeRequest)
            {
                ChangeConferenceAttributeRequest change = (ChangeConferenceAttributeRequest)msg;
                ((ChangeConferenceAttributeResponse)response).conferenceId = change.conferenceId;
                replies.Add(new ConferenceUpdatedEvent
                {
                    conferenceId = change.conferenceId,
                    conference = new Conference
                    {
                        participantIds = new string[0],
                        webConferenceURI = this.WebCollabAddress(change.conferenceId),
                        conferenceLocked = change.enableLock,
                        conferenceLockedSpecified = change.enableLockSpecified,
                        conferenceLectureOn = change.lectureMode,
                        conferenceLectureOnSpecified = change.lectureModeSpecified,
                        conferenceEntryExitTonesOn = change.enableEntryExitTones,
                        conferenceEntryExitTonesOnSpecified = change.enableEntryExitTonesSpecified,
                        conferenceContinueAfterModeratorHangup = change.continueAfterModeratorHangup,
                        conferenceContinueAfterModeratorHangupSpecified = change.continueAfterModeratorHangupSpecified
                    }
                });
            }
            else if (msg is AcceptConferenceRequest)
            {
                AcceptConferenceRequest accept = (AcceptConferenceRequest)msg;
                int connectionId;
                if (!this.conferences.TryGetValue(accept.conferenceId, out connectionId))
                {
                    response.statusCode = (int)ReturnCode.RC_NOT_FOUND;
                    return;
                }

                ((AcceptConferenceResponse)response).conferenceId = accept.conferenceId;
                replies.Add(new ConferenceCreatedEvent { conferenceId = accept.conferenceId, conference = new Conference { conferenceName = "Conference " + accept.conferenceId, participantIds = new string[0], webConferenceURI = this.WebCollabAddress(accept.conferenceId) } });
                replies.Add(new EstablishedEvent { connectionId = connectionId, conferenceId = accept.conferenceId, conferenceIdSpecified = true, lineId = 1, mediaType = accept.mediaType });
            }
            else if (msg is EndConferenceRequest)
            {
                int conferenceId = ((EndConferenceRequest)msg).conferenceId;
                replies.Add(new ConferenceEndedEvent { conferenceId = conferenceId });
            }
            else if (msg is ConferenceHoldRequest)
            {
                int conferenceId = ((ConferenceHoldRequest)msg).conferenceId;
                ((ConferenceHoldResponse)response).conferenceId = conferenceId;
                int connectionId;
                if (this.conferences.TryGetValue(conferenceId, out connectionId))
                {
                    replies.Add(new HeldEvent { connectionId = connectionId });
                }
            }
            else if (msg is ConferenceResumeRequest)
            {
                int conferenceId = ((ConferenceResumeRequest)msg).conferenceId;
                ((ConferenceResumeResponse)response).conferenceId = conferenceId;
                replies.Add(new ConferenceResumedEvent { conferenceId = conferenceId });
            }
            else if (msg is CreateInstantMessageSessionRequest)
            {
                string to = ((CreateInstantMessageSessionRequest)msg).to;
                if (string.IsNullOrWhiteSpace(to))
                {
                    response.statusCode = (int)ReturnCode.RC_INVALID_PARAMETER;
                    return;
                }

                InstantMessageSession session = new InstantMessageSession { sessionId = "im" + (++this.lastImSessionId), from = this.userName, to = to, remoteUser = to };
                this.imParticipants[session.sessionId] = new List<string> { to };
                replies.Add(new InstantMessageSessionCreatedEvent { incoming = false, session = session });
            }
            else if (msg is AddInstantMessageParticipantsRequest)
            {
                AddInstantMessageParticipantsRequest add = (AddInstantMessageParticipantsRequest)msg;
                List<string> participants;
                if (!this.imParticipants.TryGetValue(add.sessionId ?? "", out participants))
                {
                    response.statusCode = (int)ReturnCode.RC_SESSION_NOT_FOUND;
                    return;
                }

                // A participant named by its URI and by its bare address is one participant, listed once.
                foreach (string participant in add.participants ?? new string[0])
                {
                    if (!participants.Any(p => SameParticipant(p, participant)))
                    {
                        participants.Add(participant);
                    }
                }
                replies.Add(new InstantMessageParticipantsUpdatedEvent { sessionId = add.sessionId, participants = participants.Select(p => new InstantMessageContactIdentity { identity = p }).ToArray() });
            }
            else if (msg is SendInstantMessageRequest)
            {
                replies.Add(new InstantMessageDeliveredEvent { message = ((SendInstantMessageRequest)msg).message });
            }
            else if (msg is EndInstantMessageSessionRequest)
            {
                EndInstantMessageSessionRequest end = (EndInstantMessageSessionRequest)msg;
                this.imParticipants.Remove(end.sessionId ?? "");
                replies.Add(new InstantMessageSessionEndedEvent { sessionId = end.sessionId, from = end.from });
            }
            else if (msg is MuteAdaptorRequest || msg is UnmuteAdaptorRequest)
            {
                replies.Add(new MuteStateEvent { connectionId = this.calls.Count > 0 ? this.calls.Keys.Max() : this.lastConnectionId, audioMuted = msg is MuteAdaptorRequest, audioMutedSpecified = true });
            }
            else if (msg is GetAudioDevicesRequest)
            {
                GetAudioDevicesResponse devices = (GetAudioDevicesResponse)response;
                devices.playbackList = this.audioDevices.Where(d => d.type == "playback").ToArray();
                devices.microphoneList = this.audioDevices.Where(d => d.type == "microphone").ToArray();
                devices.ringerList = this.audioDevices.Where(d => d.type == "ringer").ToArray();
                if (this.audioChoice != null)
                {
                    devices.enableRingerDevice = this.audioChoice.enableRingerDevice;
                    devices.enableRingerDeviceSpecified = this.audioChoice.enableRingerDeviceSpecified;
                    devices.enableRingViaSecondDevice = this.audioChoice.enableRingViaSecondDevice;
                    devices.enableRingViaSecondDeviceSpecified = this.audioChoice.enableRingViaSecondDeviceSpecified;
                }
            }
            else if (msg is SetAudioDevicesRequest)
            {
                this.audioChoice = (SetAudioDevicesRequest)msg;
                foreach (DeviceStatus device in this.audioDevices)
                {
                    string chosen = device.type == "playback" ? this.audioChoice.playbackDeviceGUID : device.type == "ringer" ? this.audioChoice.ringerDeviceGUID : this.audioChoice.recordDeviceGUID;
                    device.state = string.IsNullOrEmpty(chosen) ? device.state : device.guid == chosen;
                }
            }
            else if (msg is SetVolumeRequest)
            {
                SetVolumeRequest volume = (SetVolumeRequest)msg;
                DeviceStatus device = this.audioDevices.FirstOrDefault(d => d.guid == volume.deviceGUID && d.type == AudioDeviceType.GetNameFromType(volume.deviceType));
                if (device == null)
                {
                    response.statusCode = (int)ReturnCode.RC_NOT_FOUND;
                    return;
                }

                device.volume = volume.volume;
                replies.Add(new VolumeUpdatedEvent { deviceType = device.type, deviceName = device.name, deviceGUID = device.guid, volume = device.volume });
            }
            else if (msg is GetVideoCameraInfoRequest)
            {
                ((GetVideoCameraInfoResponse)response).selectedCamera = this.settings["VideoPreferredCamera"].value.stringValue;
                ((GetVideoCameraInfoResponse)response).cameraList = this.cameras;
            }
            else if (msg is SetCameraAcquireModeRequest)
            {
                this.acquireCamera = ((SetCameraAcquireModeRequest)msg).acquireCamera;
            }
            else if (msg is ChangeSessionVideoRequest)
            {
                ChangeSessionVideoRequest change = (ChangeSessionVideoRequest)msg;
                VideoInformation[] streams = change.videoInformation ?? new VideoInformation[0];
                ((ChangeSessionVideoResponse)response).videoInformation = streams;
                VideoActivityInformation[] activity = streams.Select(v => new VideoActivityInformation { videoActive = true, videoHold = false, videoHoldSpecified = true, videoInformation = v }).ToArray();
                replies.Add(new SessionMediaVideoActivityEvent
                {
                    connectionId = change.connectionId,
                    conferenceId = change.conferenceId,
                    videoActivityInfo = activity.Length > 0 ? activity : new[] { new VideoActivityInformation { videoActive = false, videoInformation = new VideoInformation() } }
                });
            }
            else if (msg is MuteSessionRequest || msg is UnmuteSessionRequest)
            {
                MuteSessionRequest mute = msg as MuteSessionRequest;
                UnmuteSessionRequest unmute = msg as UnmuteSessionRequest;
                int connectionId = mute != null ? mute.connectionId : unmute.connectionId;
                bool video = (mute != null ? mute.type : unmute.type) == MediaType.TYPE.VIDEO;
                if (mute != null)
                {
                    ((MuteSessionResponse)response).connectionId = connectionId;
                }
                else
                {
                    ((UnmuteSessionResponse)response).connectionId = connectionId;
                }

                replies.Add(video
                    ? new MuteStateEvent { connectionId = connectionId, videoMuted = mute != null, videoMutedSpecified = true }
                    : new MuteStateEvent { connectionId = connectionId, audioMuted = mute != null, audioMutedSpecified = true });
            }
            else if (msg is StartMetricMonitorRequest)
            {
                string query = ((StartMetricMonitorRequest)msg).XPathQuery ?? "";
                if (!this.metricMonitors.ContainsKey(query))
                {
                    this.metricMonitors[query] = new Timer(state => this.SendMetrics(), null, 1000, 1000);
                }
            }
            else if (msg is EndMetricMonitorRequest)
            {
                Timer monitor;
                if (this.metricMonitors.TryGetValue(((EndMetricMonitorRequest)msg).XPathQuery ?? "", out monitor))
                {
                    monitor.Dispose();
                    this.metricMonitors.Remove(((EndMetricMonitorRequest)msg).XPathQuery ?? "");
                }
            }
            else if (msg is GetSearchDirectoryRequest)
            {
                ((GetSearchDirectoryResponse)response).searchDir = this.searchDirectory;
            }
            else if (msg is ChangeSearchDirectoryRequest)
            {
                this.searchDirectory = ((ChangeSearchDirectoryRequest)msg).searchDir ?? this.searchDirectory;
            }
        }

        /// <summary>
        /// The web collaboration address of a conference, on the SIP domain; the client adds its
        /// locale as a further query parameter.
        /// </summary>
        private string WebCollabAddress(int conferenceId)
        {
            return string.Format("https://{0}/collab?conference={1}", this.settings["SipDomain"].value.stringValue, conferenceId);
        }

        /// <summary>
        /// What a running metric monitor reports each second: the audio metrics of the newest call
        /// still up, counted from its start (20 ms G.711 packets, none lost).
        /// </summary>
        private void SendMetrics()
        {
            MediaMetricEvent metrics;
            lock (this.syncLock)
            {
                if (this.calls.Count == 0)
                {
                    return;
                }

                int connectionId = this.calls.Keys.Max();
                // The metrics are derived from the call's age rather than measured, as the
                // engine's are. For example, a call 3 seconds old gives 150 packets and 24000
                // bytes each way.
                int packets = (int)(Now() - this.calls[connectionId].startTime) * 50;
                Func<CommonRxTxMediaMetrics> stream = () => new CommonRxTxMediaMetrics { mediaFormat = new MediaFormat { codecString = "G.711" }, mediaState = MediaStates.TYPE.ACTIVE, packetCount = packets, bytesCount = packets * 160 };
                metrics = new MediaMetricEvent
                {
                    connectionId = connectionId,
                    connectionIdSpecified = true,
                    audioMediaMetrics = new AudioMediaMetrics
                    {
                        sessionMetrics = new SessionMediaMetrics(),
                        rxMetrics = new AudioRxMediaMetrics { commonRxTx = stream(), recvNetworkQuality = AudioQuality.TYPE.GOOD },
                        txMetrics = new AudioTxMediaMetrics { commonRxTx = stream() }
                    }
                };
            }

            this.Push(metrics);
        }

        /// <summary>
        /// Sends an event that no request answers to every connected client.
        /// </summary>
        private void Push(BaseMessage message)
        {
            lock (this.clients)
            {
                foreach (NetworkStream stream in this.clients)
                {
                    try
                    {
                        this.Send(stream, new[] { message });
                    }
                    catch (IOException)
                    {
                        // The client has dropped its connection; its Serve thread removes it.
                    }
                }
            }
        }

        private void Send(NetworkStream stream, IEnumerable<BaseMessage> messages)
        {
            lock (stream)
            {
                foreach (BaseMessage message in messages)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(this.protocol.SerializeAsXML(message) + "\0");
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        /// <summary>
        /// Ends a call: the session ended event and, for a call the stand-in placed or received,
        /// its entry in the call log and the call history event.
        /// </summary>
        private void EndCall(int connectionId, string cause, List<BaseMessage> replies)
        {
            replies.Add(new SessionEndedEvent { connectionId = connectionId, cause = cause });
            CallHistoryData entry;
            if (this.calls.TryGetValue(connectionId, out entry))
            {
                this.calls.Remove(connectionId);
                entry.duration = Now() - entry.startTime;
                this.callLog.Add(entry);
                replies.Add(new CallHistoryEntryEvent { callHistoryEntry = entry });
            }
        }

        /// <summary>
        /// Whether the user name and password are those of the account held in the settings.
        /// </summary>
        private bool IsAccount(string user, string password)
        {
            return this.settings["SipUserAccount"].value.stringValue == user && this.settings["SipUserPassword"].value.stringValue == (password ?? "");
        }

        /// <summary>
        /// A participant for an address, named from the directory when the address is known.
        /// </summary>
        private ConferenceParticipant Participant(string address)
        {
            Contact known = this.contacts.FirstOrDefault(c => c.numberList[0].data == address);
            return new ConferenceParticipant
            {
                participantId = "p" + (++this.lastParticipantId),
                participantAddress = address,
                participantName = known != null ? known.displayName : address,
                participantAudioId = (uint)this.lastParticipantId,
                participantAudioIdSpecified = true,
                participationState = ConferenceParticipationState.TYPE.CONNECTED
            };
        }

        private void AcceptClients()
        {
            try
            {
                while (true)
                {
                    TcpClient client = this.listener.AcceptTcpClient();
                    new Thread(() => this.Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
        }

        /// <summary>
        /// Messages end with a NUL byte; the bytes are collected up to it before they are
        /// decoded, so a character split between two reads stays whole.
        /// </summary>
        private void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                lock (this.clients)
                {
                    this.clients.Add(stream);
                }

                try
                {
                    List<byte> pending = new List<byte>();
                    byte[] buffer = new byte[4096];
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (buffer[i] != 0)
                            {
                                pending.Add(buffer[i]);
                                continue;
                            }

                            BaseMessage msg = SparkEngine.ParseMessage(Encoding.UTF8.GetString(pending.ToArray()));
                            pending.Clear();
                            if (msg == null)
                            {
                                continue;
                            }

                            this.Send(stream, this.Answer(msg));

                            if (msg is ShutdownRequest)
                            {
                                this.Stop();
                                return;
                            }
                        }
                    }
                }
                catch (IOException)
                {
                    // The client dropped its connection; the other clients are still served.
                }
                finally
                {
                    lock (this.clients)
                    {
                        this.clients.Remove(stream);
                    }
                }
            }
        }
    }
}
