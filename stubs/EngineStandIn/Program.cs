// Stand-in for the engine, the outside program that the client drives over its XML port. It is
// not the engine: it listens on 127.0.0.1 at the port given as /xmlport=N, reads the client's
// requests with SparkManager's own message classes and answers each with the responses and events
// the client waits for, computed from the request. The directory comes from contacts.txt and the
// settings from settings.txt beside the program. Other arguments of the engine are ignored.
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

        private readonly Dictionary<int, CallHistoryData> calls = new Dictionary<int, CallHistoryData>();

        private readonly ManualResetEvent shutdown = new ManualResetEvent(false);

        private TcpListener listener;

        private readonly Dictionary<int, int> conferences = new Dictionary<int, int>();

        private int lastConnectionId;

        private int lastConferenceId;

        private int lastParticipantId;

        private int lastImSessionId;

        private string userName;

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

            foreach (string line in ReadLines(Path.Combine(directory, "contacts.txt")))
            {
                string[] parts = line.Split(';');
                this.contacts.Add(new Contact
                {
                    firstName = parts[0],
                    lastName = parts[1],
                    displayName = parts[0] + " " + parts[1],
                    numberList = new[] { new ContactNumber { data = parts[2], type = ContactNumberType.TYPE.WORK } },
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

        private static IEnumerable<string> ReadLines(string path)
        {
            return File.ReadAllLines(path).Where(l => l.Trim().Length > 0 && !l.StartsWith("#"));
        }

        private static ulong Now()
        {
            return (ulong)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        /// <summary>
        /// Fills in the response fields the client reads and adds the events of engine.md §3.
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
                ((GetSettingsResponse)response).data = names.Select(n => this.settings.ContainsKey(n) ? this.settings[n] : new Parameter { name = n, value = new Value { stringValue = "" } }).ToArray();
            }
            else if (msg is SetSettingsRequest)
            {
                foreach (Parameter p in ((SetSettingsRequest)msg).data ?? new Parameter[0])
                {
                    this.settings[p.name] = p;
                }
            }
            else if (msg is LoginRequest)
            {
                this.userName = ((LoginRequest)msg).username;
                replies.Add(new LoginStatusEvent { registered = true, userName = this.userName, statusCode = 0 });
                replies.Add(new ContactManagementEvent { isEnabled = true });
                replies.Add(new InstantMessageLoginStatusEvent { registered = true, userId = this.userName, statusCode = 0 });
            }
            else if (msg is LogoffRequest)
            {
                replies.Add(new LoginStatusEvent { registered = false, userName = this.userName, prevUserName = this.userName });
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
                ((GetCallHistoryEntriesResponse)response).callHistoryList = new CallHistoryList { callHistoryData = this.calls.Values.ToArray() };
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
                replies.Add(new EstablishedEvent { connectionId = accept.connectionId, lineId = 1, mediaType = accept.type });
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
                }

                CallHistoryData entry;
                if (this.calls.TryGetValue(connectionId, out entry))
                {
                    entry.duration = Now() - entry.startTime;
                }

                replies.Add(new SessionEndedEvent { connectionId = connectionId, cause = "normal" });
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
                replies.Add(new SessionEndedEvent { connectionId = transfer.connectionId, cause = "transferred" });
                if (transfer.transferTargetConnectionIdSpecified)
                {
                    replies.Add(new SessionEndedEvent { connectionId = transfer.transferTargetConnectionId, cause = "transferred" });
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
                Conference conference = new Conference { conferenceName = "Conference " + conferenceId, participantIds = new string[0] };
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
                replies.Add(new SessionEndedEvent { connectionId = move.connectionId, cause = "merged" });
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
                replies.Add(new ConferenceParticipantUpdatedEvent { conferenceId = change.conferenceId, participant = new ConferenceParticipant { participantId = change.participantId, participantModerator = change.participationMode == ConferenceParticipantType.TYPE.MODERATOR, participantModeratorSpecified = !presenter, isPresenter = presenter, isPresenterSpecified = presenter, participationState = ConferenceParticipationState.TYPE.CONNECTED } });
            }
            else if (msg is ChangeConferenceAttributeRequest)
            {
                ChangeConferenceAttributeRequest change = (ChangeConferenceAttributeRequest)msg;
                replies.Add(new ConferenceUpdatedEvent
                {
                    conferenceId = change.conferenceId,
                    conference = new Conference
                    {
                        participantIds = new string[0],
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
                InstantMessageSession session = new InstantMessageSession { sessionId = "im" + (++this.lastImSessionId), from = this.userName, to = to, remoteUser = to };
                replies.Add(new InstantMessageSessionCreatedEvent { incoming = false, session = session });
            }
            else if (msg is EndInstantMessageSessionRequest)
            {
                EndInstantMessageSessionRequest end = (EndInstantMessageSessionRequest)msg;
                replies.Add(new InstantMessageSessionEndedEvent { sessionId = end.sessionId, from = end.from });
            }
            else if (msg is MuteAdaptorRequest || msg is UnmuteAdaptorRequest)
            {
                replies.Add(new MuteStateEvent { connectionId = this.lastConnectionId, audioMuted = msg is MuteAdaptorRequest, audioMutedSpecified = true });
            }
            else if (msg is GetAudioDevicesRequest)
            {
                GetAudioDevicesResponse devices = (GetAudioDevicesResponse)response;
                devices.playbackList = new[] { new DeviceStatus { guid = "standin-playback", name = "Stand-in speaker", available = true, volume = 50, volumeSpecified = true } };
                devices.microphoneList = new[] { new DeviceStatus { guid = "standin-microphone", name = "Stand-in microphone", available = true, volume = 50, volumeSpecified = true } };
                devices.ringerList = new[] { new DeviceStatus { guid = "standin-ringer", name = "Stand-in ringer", available = true, volume = 50, volumeSpecified = true } };
            }
            else if (msg is GetVideoCameraInfoRequest)
            {
                ((GetVideoCameraInfoResponse)response).selectedCamera = "Stand-in camera";
                ((GetVideoCameraInfoResponse)response).cameraList = new[] { "Stand-in camera" };
            }
            else if (msg is GetSearchDirectoryRequest)
            {
                ((GetSearchDirectoryResponse)response).searchDir = new SearchDirectory { id = 1, name = "Stand-in directory", address = "127.0.0.1", port = 389, type = DirectoryType.TYPE.ACTIVEDIRECTORY, bindOption = LDAPBindOptions.TYPE.SIMPLE };
            }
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

                        foreach (BaseMessage reply in this.Answer(msg))
                        {
                            byte[] bytes = Encoding.UTF8.GetBytes(this.protocol.SerializeAsXML(reply) + "\0");
                            stream.Write(bytes, 0, bytes.Length);
                        }

                        if (msg is ShutdownRequest)
                        {
                            this.Stop();
                            return;
                        }
                    }
                }
            }
        }
    }
}
