/*
 * Holds one engine connection and routes traffic both ways. The constructor reads the endpoint
 * settings and hooks the socket's received and closed events. Start then connects, retrying while
 * the engine boots, and sends the registration request. Every outgoing request, whether passed to
 * SendMessage or built by one of the Request methods, gets a request id if it has none, is
 * serialized to XML and is sent as UTF-8 bytes. Incoming text is matched to a message class by its
 * root element and re-raised as MessageReceived, while a closed socket or a failed start surfaces
 * as ConnectionClosed; the id counter and the message factory are static, so all instances share
 * them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Galdevia.UCA.Logger;

namespace SparkManager
{
    /// <summary>
    /// The connection to the engine (the "API manager"). One CommunicationsManager socket goes to
    /// Address:Port (appSettings EngineAddress and EnginePort, by default this machine); requests
    /// are written as XML and received XML is turned into messages by XMLMessageFactory.
    /// CommunicationsManager raises what it receives on the dispatcher of the thread that made
    /// this engine, so the program makes it on the UI thread.
    /// </summary>
    public class SparkEngine : APILogger, IEngine
    {
        /// <summary>
        /// How often Start tries to connect, RetryTime milliseconds apart, while the engine boots.
        /// </summary>
        private const int StartAttempts = 20;

        /// <summary>
        /// Shared by every instance and starting at 0, so the first id handed out is 1; only
        /// NextRequestId changes it.
        /// </summary>
        private static int lastRequestId;

        /// <summary>
        /// Each engine owns its own socket manager; Connect, SendMessage and Close all go through
        /// it.
        /// </summary>
        private readonly CommunicationsManager comms = new CommunicationsManager();

        /// <summary>
        /// Static because ParseMessage is static and needs no engine instance, so every engine
        /// resolves root element names through this one factory.
        /// </summary>
        private static readonly XMLMessageFactory factory = new XMLMessageFactory();

        public SparkEngine()
            : base(etSparkManagerLogCat.MESSAGE)
        {
            // The address must be an IP literal, since ConnectAPIManager hands it to
            // IPAddress.Parse; a host name makes that throw FormatException, which the catch there
            // does not handle.
            this.Address = ConfigurationManager.AppSettings["EngineAddress"] ?? "127.0.0.1";
            // A missing setting falls back to 5001, but a value that is not an integer throws
            // FormatException here, in the constructor.
            this.Port = Convert.ToInt32(ConfigurationManager.AppSettings["EnginePort"] ?? "5001");
            // With StartAttempts at 20, Start sleeps at most 19 times, so it spends at most 19
            // times 500 = 9,500 ms waiting between attempts before it gives up.
            this.RetryTime = 500;
            // Subscribed once for the engine's life: OnMsgReceived parses each received text and
            // raises MessageReceived.
            this.comms.MsgReceivedEvent += this.OnMsgReceived;
            // The close event's own arguments are dropped, and OnSocketClosedEvent ignores the
            // sender too, raising ConnectionClosed with this engine as sender.
            this.comms.ConnectionClosedEvent += (sender, args) => this.OnSocketClosedEvent(sender);
        }

        /// <summary>
        /// Read at each ConnectAPIManager call together with Port, so a value set before Start
        /// takes effect on its first attempt.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Not cached: each read asks the socket manager.
        /// </summary>
        public bool Connected
        {
            get { return this.comms.IsConnected; }
        }

        public int Port { get; set; }

        public bool Recover { get; set; }

        /// <summary>Milliseconds between the connection attempts of Start.</summary>
        public int RetryTime { get; set; }

        /// <summary>
        /// Raised once for each message the factory recognizes, with the parsed message in
        /// ReceivedEventArgs; APIInterface subscribes here and passes e.msg on.
        /// </summary>
        public event EventHandler<ReceivedEventArgs> MessageReceived;

        /// <summary>
        /// Raised both when the socket reports closing and when Start gives up after its last
        /// attempt, always with EventArgs.Empty.
        /// </summary>
        public event EventHandler ConnectionClosed;

        /// <summary>
        /// Request ids come from this one counter, so ids that the program's commands take for
        /// themselves never collide with the ids SendMessage fills in.
        /// </summary>
        public static int NextRequestId()
        {
            // Interlocked.Increment adds one and returns the new value atomically, so two threads
            // asking at once still get different ids.
            return Interlocked.Increment(ref lastRequestId);
        }

        /// <summary>
        /// Returns false only for a SocketException, which Start takes as the engine not being up
        /// yet. Other failures, such as a FormatException from IPAddress.Parse or an
        /// ArgumentOutOfRangeException from IPEndPoint for a port outside 0 to 65535, propagate to
        /// the caller and end Start's retry loop.
        /// </summary>
        public bool ConnectAPIManager()
        {
            try
            {
                this.comms.Connect(new IPEndPoint(IPAddress.Parse(this.Address), this.Port));
                return true;
            }
            catch (SocketException e)
            {
                LogWarn("Could not connect to the engine at {0}:{1}: {2}", this.Address, this.Port, e.Message);
                return false;
            }
        }

        public void InitializeLogging(string componentName, string filePrefix, string filePath, string backupPath, LEVEL level, string[] categories)
        {
            ILogFile logFile = LogFileInstance;
            logFile.ComponentTitle = componentName;
            logFile.FilePrefix = filePrefix;
            logFile.FilePath = filePath;
            logFile.BackupPath = backupPath;
            logFile.LogLevel = level;
            // ToList forces every Enum.Parse to run here. A name that does not match an
            // etSparkManagerLogCat member exactly (the match is case-sensitive) throws
            // ArgumentException, and a null array throws ArgumentNullException. Either happens
            // before Initialize runs but after the file settings above are already assigned.
            SelectedLogCategories = categories.Select(c => (etSparkManagerLogCat)Enum.Parse(typeof(etSparkManagerLogCat), c)).ToList();
            Initialize();
        }

        /// <summary>
        /// Connects (trying StartAttempts times while the engine boots) and registers. When no
        /// connection can be made, ConnectionClosed is raised.
        /// </summary>
        public void Start(RegisterApplicationRequest registerRequest)
        {
            // Trace: if attempt 1 fails, 1 < 20, so it sleeps and tries again. When attempt 20
            // fails it logs, raises ConnectionClosed and returns without sleeping, so there are at
            // most 20 connects and 19 waits; a success at any attempt leaves the loop at once.
            for (int attempt = 1; !this.ConnectAPIManager(); attempt++)
            {
                if (attempt >= StartAttempts)
                {
                    LogError("The engine at {0}:{1} could not be reached.", this.Address, this.Port);
                    // Raising ConnectionClosed here lets subscribers handle a failed start the
                    // same way as a dropped connection; the registration request is then never
                    // sent.
                    this.OnSocketClosedEvent(this);
                    return;
                }

                // Blocks the calling thread for RetryTime milliseconds on each wait.
                Thread.Sleep(this.RetryTime);
            }

            // Registration goes through SendMessage, so a registerRequest whose requestId is -1
            // gets a fresh id before it is written.
            this.SendMessage(registerRequest);
        }

        public void Stop()
        {
            // Only closes the socket; no logoff or unregister request is sent first.
            this.comms.Close();
        }

        /// <summary>
        /// The sender given is ignored and this engine is passed on, so subscribers always see the
        /// engine as the source.
        /// </summary>
        public void OnReceivedMessage(object sender, ReceivedEventArgs e)
        {
            if (this.MessageReceived != null)
            {
                this.MessageReceived(this, e);
            }
        }

        public void OnSocketClosedEvent(object sender)
        {
            // With no subscriber the close goes unnoticed here: nothing is logged or retried.
            if (this.ConnectionClosed != null)
            {
                this.ConnectionClosed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A request without an id (-1) gets the next one before it is sent, so the caller can
        /// read it as soon as this returns.
        /// </summary>
        public void SendMessage(BaseMessage xmlMsg)
        {
            // Only requests carry an id; any other BaseMessage is serialized and sent unchanged.
            BaseRequest request = xmlMsg as BaseRequest;
            // -1 marks an unset id; any other value, including 0 or an id the caller took from
            // NextRequestId earlier, is kept. Example: if no id has been taken yet, the first
            // request sent with -1 leaves with requestId 1.
            if (request != null && request.requestId == -1)
            {
                request.requestId = NextRequestId();
            }

            // The message is serialized once, and that same string is logged and then encoded as
            // UTF-8, with no byte-order mark, for the socket.
            string sXML = this.SerializeAsXML(xmlMsg);
            LogDebug("Sending {0}", sXML);
            // The socket manager receives raw bytes, with no length prefix or terminator added
            // here, so any framing is left to CommunicationsManager.
            this.comms.SendMessage(Encoding.UTF8.GetBytes(sXML));
        }

        public string SerializeAsXML(BaseMessage xmlMsg)
        {
            StringWriter writer = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(writer);
            xmlMsg.Serialize(xmlWriter);
            // Close flushes the XmlTextWriter's buffer into the StringWriter; without it, ToString
            // could miss the tail of the message. The StringWriter's text stays readable after the
            // close.
            xmlWriter.Close();
            return writer.ToString();
        }

        /// <summary>
        /// Turns one received XML message into the message class named by its root element, or
        /// null when no such message class exists.
        /// </summary>
        public static BaseMessage ParseMessage(string sXML)
        {
            // Finds the first '<' that does not open a declaration or comment: a '<?' or '<!'
            // start is skipped by moving on to the next '<'. Example: for "<?xml ...?><Foo/>" the
            // scan moves past the declaration to the second '<'.
            int start = sXML.IndexOf('<');
            // The start + 1 < Length test stops the scan at a '<' that is the last character of
            // the string.
            while (start >= 0 && start + 1 < sXML.Length && (sXML[start + 1] == '?' || sXML[start + 1] == '!'))
            {
                start = sXML.IndexOf('<', start + 1);
            }

            // An empty string, or one with no '<' left after the skipping, gives null, which
            // OnMsgReceived logs and drops.
            if (start < 0)
            {
                return null;
            }

            // The root name ends at the first space, '>', '/', tab or line break after it.
            // Example: for "<Foo id=\"1\">", start is 0 and end is 4, so Substring(1, 3) yields
            // "Foo".
            int end = sXML.IndexOfAny(new char[] { ' ', '>', '/', '\t', '\r', '\n' }, start + 1);
            // When no terminator follows, end is -1 and the name runs to the end of the string.
            BaseMessage msg = factory.CreateMessage(sXML.Substring(start + 1, (end < 0 ? sXML.Length : end) - start - 1));
            if (msg != null)
            {
                // Deserialize is handed the whole text, declaration included, not just the root
                // element.
                msg.Deserialize(sXML);
            }

            return msg;
        }

        /// <summary>
        /// Only messages the factory knows reach MessageReceived; anything else stops here.
        /// </summary>
        private void OnMsgReceived(object sender, CommunicationsManager.MsgReceivedEventArgs args)
        {
            LogDebug("Received {0}", args.msg);
            BaseMessage msg = ParseMessage(args.msg);
            if (msg == null)
            {
                // The whole received text goes to the warning log, so an unknown message can be
                // inspected later.
                LogWarn("Dropped a message of unknown type: {0}", args.msg);
                return;
            }

            this.OnReceivedMessage(this, new ReceivedEventArgs(msg));
        }

        #region Requests the program sends

        public void RequestShutdown(bool force)
        {
            // The two flags are always opposite: a forced shutdown logs off without waiting, and
            // an unforced one waits until idle and does not force the log-off.
            this.SendMessage(new ShutdownRequest { forceLogoff = force, waitUntilIdle = !force });
        }

        public void RequestGetSettings(string[] data)
        {
            this.SendMessage(new GetSettingsRequest { data = data });
        }

        public void RequestSetSettings(Parameter[] data)
        {
            this.SendMessage(new SetSettingsRequest { data = data });
        }

        /// <summary>
        /// networkRegion travels as a value plus a Specified flag. Null gives 0 with
        /// networkRegionSpecified false, while 3 gives 3 with the flag true, so only the flag tells
        /// whether a region was given.
        /// </summary>
        public void RequestLogin(string user, string password, bool force, int? networkRegion)
        {
            this.SendMessage(new LoginRequest
            {
                username = user,
                password = password,
                forceLogin = force,
                networkRegion = networkRegion.GetValueOrDefault(),
                networkRegionSpecified = networkRegion.HasValue
            });
        }

        public void RequestLogoff(bool userLogoff, bool forced)
        {
            this.SendMessage(new LogoffRequest { userLogoff = userLogoff, forceLogoff = forced });
        }

        public void RequestCallLogData()
        {
            this.SendMessage(new GetCallHistoryEntriesRequest());
        }

        public void RequestDenySession(int connectionId, int denialCode)
        {
            // denialCode is passed through as a number; nothing here checks its range.
            this.SendMessage(new DenySessionRequest { connectionId = connectionId, denialCode = denialCode });
        }

        public void RequestDenyConference(int conferenceId, int denialCode)
        {
            this.SendMessage(new DenyConferenceRequest { conferenceId = conferenceId, denialCode = denialCode });
        }

        public void RequestSendInstantMessage(InstantMessage message)
        {
            this.SendMessage(new SendInstantMessageRequest { message = message });
        }

        public void RequestEndInstantMessageSession(string remoteUser, string sessionId)
        {
            // The remoteUser argument goes into the request's from field.
            this.SendMessage(new EndInstantMessageSessionRequest { sessionId = sessionId, from = remoteUser });
        }

        public void RequestSetInstantMessageSessionState(InstantMessageSessionState.TYPE state, string sessionId, string from)
        {
            this.SendMessage(new SetInstantMessageSessionStateRequest { sessionState = state, sessionId = sessionId, from = from });
        }

        public void RequestSetCameraAcquireMode(bool acquireCamera)
        {
            this.SendMessage(new SetCameraAcquireModeRequest { acquireCamera = acquireCamera });
        }

        public void RequestSearchDirectory()
        {
            this.SendMessage(new GetSearchDirectoryRequest());
        }

        public void RequestChangeSearchDirectory(SearchDirectory searchDirectory)
        {
            this.SendMessage(new ChangeSearchDirectoryRequest { searchDir = searchDirectory });
        }

        public void RequestDhcpDiscovery(int? group)
        {
            // Discovery with no server details: all four strings go out as null, and only group is
            // passed on.
            this.RequestDhcpDiscovery(null, null, null, null, group);
        }

        public void RequestDhcpDiscovery(string server, string serverDirectory, string serverFile, string modelType, int? group)
        {
            // group follows the same value-and-Specified pattern as the login's network region:
            // null sends 0 with groupSpecified false. modelType is sent as oneXCModel.
            this.SendMessage(new DhcpDiscoveryRequest
            {
                server = server,
                serverDirectory = serverDirectory,
                serverFile = serverFile,
                oneXCModel = modelType,
                group = group.GetValueOrDefault(),
                groupSpecified = group.HasValue
            });
        }

        public void RequestRegisterLogger(LoggerSettings loggerSetting)
        {
            // APILogger.GetLogSettings builds a LoggerSettings in the form this request takes.
            this.SendMessage(new RegisterLoggerRequest { loggerSettings = loggerSetting });
        }

        public void RequestSetLoggerSettings(LoggerSettings[] loggerSettings)
        {
            // Every entry of the array goes out in one request.
            this.SendMessage(new SetLoggerSettingsRequest { loggerSettings = loggerSettings });
        }

        #endregion

        #region Requests the program never sends

        // IEngine declares these, but no part of the program calls them, so they send nothing.
        public void RequestEndpointInfo() { throw new NotSupportedException(); }
        /// <summary>
        /// Each member in this region throws NotSupportedException when called. APIInterface
        /// forwards only to Start, Stop, SendMessage, RequestSetCameraAcquireMode and
        /// RequestRegisterLogger, all of which are implemented above.
        /// </summary>
        public void RequestMuteSparkRinging() { throw new NotSupportedException(); }
        /// <summary>
        /// Declared to return an int, but the throw comes first, so no value ever reaches a caller.
        /// </summary>
        public int RequestFeatureAction(ASTFeature feature, FeatureAction.TYPE type, ASTFeatureAttribute[] attributeList, string selection = "") { throw new NotSupportedException(); }
        public void RequestFeatureButtonData() { throw new NotSupportedException(); }
        public void RequestFeatureInvocation(ASTFeature feature) { throw new NotSupportedException(); }
        public void RequestAddContact(Contact contact, bool urlEncode) { throw new NotSupportedException(); }
        public void RequestAdvancedSearchContacts( int id,  Dictionary<string, string> searchParams) { throw new NotSupportedException(); }
        public void RequestChangeContact(Contact contact, bool urlEncode) { throw new NotSupportedException(); }
        public void RequestContactDetails(List<string> xids) { throw new NotSupportedException(); }
        public void RequestContactDetails(string xid) { throw new NotSupportedException(); }
        public void RequestContactsData() { throw new NotSupportedException(); }
        public void RequestDeleteContact(int id) { throw new NotSupportedException(); }
        public void RequestExportContactList(ImportExportType.TYPE type, string path = "") { throw new NotSupportedException(); }
        public void RequestFavorContact(int id, bool favor) { throw new NotSupportedException(); }
        public void RequestGetContact(int id, bool details) { throw new NotSupportedException(); }
        public void RequestImportContactList(ImportExportType.TYPE type, string path = "") { throw new NotSupportedException(); }
        public void RequestSearchContacts(int id, string name, string number, bool urlEncode, int count) { throw new NotSupportedException(); }
        public void RequestSearchContacts(int id, string name, string number, bool urlEncode, string directoryType) { throw new NotSupportedException(); }
        public void RequestSearchPresenceSubscribe(List<string> sUri) { throw new NotSupportedException(); }
        public void RequestSearchPresenceUnsubscribe(List<string> sUri) { throw new NotSupportedException(); }
        public void RequestVIPontact(int id, bool vip) { throw new NotSupportedException(); }
        public void RequestDeleteAllCallLogEntries() { throw new NotSupportedException(); }
        public void RequestDeleteCallLogEntries(int[] idList) { throw new NotSupportedException(); }
        public void RequestDeleteCallLogEntry(int id) { throw new NotSupportedException(); }
        public void RequestDeleteMessage(string id) { throw new NotSupportedException(); }
        public void RequestDeleteMessages(string[] idList) { throw new NotSupportedException(); }
        public void RequestMessagesData() { throw new NotSupportedException(); }
        public void RequestMessageFile(string id) { throw new NotSupportedException(); }
        public void RequestMessageWaitingIndicatorState() { throw new NotSupportedException(); }
        public void RequestSetMessageFlag(string id, VMMMessageFlagType.TYPE flag, bool value) { throw new NotSupportedException(); }
        public void RequestVoicemailSettings(string displayname, string mailBox, string password, string notifySms, string subscriberURL) { throw new NotSupportedException(); }
        public void RequestAddUserAddress(UserAddress userAddress, bool urlEncode) { throw new NotSupportedException(); }
        public void RequestActivateUserMode(string modeId) { throw new NotSupportedException(); }
        public void RequestRemoveUserAddress(string addressId) { throw new NotSupportedException(); }
        public void RequestSetOutgoingCallSettings(StationMode.TYPE stationMode, string stationAddress) { throw new NotSupportedException(); }
        public void RequestUpdateUserAddress(UserAddress userAddress, bool urlEncode) { throw new NotSupportedException(); }
        public void RequestUserModes() { throw new NotSupportedException(); }
        public void RequestUserAddresses() { throw new NotSupportedException(); }
        public void RequestOneXServerLists() { throw new NotSupportedException(); }
        public void RequestOneXServerLogin(string url, string user, string password) { throw new NotSupportedException(); }
        public void RequestOneXServerLogoff() { throw new NotSupportedException(); }
        public void PlayAudioFile(string sFileName, bool bPlayLocal, bool bMixLocal, bool bPlayRemote, bool bMixRemote, bool bContinuousPlay) { throw new NotSupportedException(); }
        public void RequestAudioDevices() { throw new NotSupportedException(); }
        public void RequestAudioMute() { throw new NotSupportedException(); }
        public void RequestAudioTuningWizardCompleted() { throw new NotSupportedException(); }
        public void RequestAudioUnmute() { throw new NotSupportedException(); }
        public void RequestChangedAudioDevices() { throw new NotSupportedException(); }
        public void RequestDeviceMuteStatus() { throw new NotSupportedException(); }
        public void RequestEndMetricMonitor(MetricSubFrequency.TYPE eFrequency, string sXPathQuery) { throw new NotSupportedException(); }
        public void RequestEndMonitorMicrophoneLevel() { throw new NotSupportedException(); }
        public void RequestEndPlaybackTest() { throw new NotSupportedException(); }
        public void RequestEndRingerTest() { throw new NotSupportedException(); }
        public void RequestEndSignalCapabilitiesMonitor() { throw new NotSupportedException(); }
        public void RequestGetVolume(string deviceGUID, string deviceName, AudioDeviceType.TYPE deviceType, string requestor) { throw new NotSupportedException(); }
        public void RequestNewAudioDevices() { throw new NotSupportedException(); }
        public void RequestSessionMediaMetrics(int nConnectionId, int nSessionID, MediaType.TYPE[] eMediaTypes) { throw new NotSupportedException(); }
        public void RequestSetVolume(string deviceGUID, string deviceName, AudioDeviceType.TYPE deviceType, int volume, bool save, string requestor) { throw new NotSupportedException(); }
        public void RequestStartBackgroundNoiseTest() { throw new NotSupportedException(); }
        public void RequestStartMetricMonitor(MetricSubFrequency.TYPE eFrequency, string sXPathQuery) { throw new NotSupportedException(); }
        public void RequestStartMonitorMicrophoneLevel() { throw new NotSupportedException(); }
        public void RequestStartPlaybackTest() { throw new NotSupportedException(); }
        public void RequestStartReceiveClarityTest() { throw new NotSupportedException(); }
        public void RequestStartRingerTest() { throw new NotSupportedException(); }
        public void RequestStartSignalCapabilitiesMonitor(bool audioEnabled, bool videoEnabled) { throw new NotSupportedException(); }
        public void SetAudioDevices(string speakerGUID, string speaker, string microphoneGUID, string microphone, string ringerGUID, string ringer,  bool enableRingerDevice, bool enableRingerSecondDevice, bool save) { throw new NotSupportedException(); }
        public void SetAudioPreferenceLists(string[] playDevices, string[] micDevices, string[] ringDevices) { throw new NotSupportedException(); }
        public void StartPowerMonitor() { throw new NotSupportedException(); }
        public void StopAudioFile() { throw new NotSupportedException(); }
        public void StopPlayAll() { throw new NotSupportedException(); }
        public void StopPowerMonitor() { throw new NotSupportedException(); }
        public void RequestAcceptConference(int conferenceId, int targetId) { throw new NotSupportedException(); }
        public void RequestAcceptSession(int connectionId, int targetId) { throw new NotSupportedException(); }
        public void RequestEndSession(int connectionId) { throw new NotSupportedException(); }
        public void RequestSessionData() { throw new NotSupportedException(); }
        public void RequestSessionHold(int connectionId) { throw new NotSupportedException(); }
        public void RequestSessionTransfer(int connectionIdSource, int connectionIdTarget) { throw new NotSupportedException(); }
        public void RequestSessionTransfer(int connectionIdSource, string target, int lineAppearanceId) { throw new NotSupportedException(); }
        public void RequestSessionUnhold(int connectionId) { throw new NotSupportedException(); }
        public void RequestAddParticipant(int conferenceId, string address) { throw new NotSupportedException(); }
        public void RequestBridgeConferencingSettings(string displayName, string primaryBridgeNumber, string alternateBridgeNumber, string moderatorCode, string participantCode, string pinCode) { throw new NotSupportedException(); }
        public void RequestConferenceHold(int conferenceId) { throw new NotSupportedException(); }
        public void RequestConferenceMute(int conferenceId, bool mute) { throw new NotSupportedException(); }
        public void RequestConferenceRename(int conferenceId, string name) { throw new NotSupportedException(); }
        public void RequestConferenceSecure(int conferenceId, bool secure) { throw new NotSupportedException(); }
        public void RequestConferenceUnhold(int conferenceId) { throw new NotSupportedException(); }
        public void RequestCreateConference(int lineAppearanceId) { throw new NotSupportedException(); }
        public void RequestDropParticipant(int conferenceId, string participantId) { throw new NotSupportedException(); }
        public void RequestEndConference(int conferenceId) { throw new NotSupportedException(); }
        public void RequestHoldParticipant(int conferenceId, string participandId, bool hold) { throw new NotSupportedException(); }
        public void RequestJoinSession(int connectionId) { throw new NotSupportedException(); }
        public void RequestMovingSessionToConference(int connectionId, int conferenceId) { throw new NotSupportedException(); }
        public void RequestMovingSessionToConference(int conferenceId, string otherNumber) { throw new NotSupportedException(); }
        public void RequestMuteParticipant(int conferenceId, string participantId, bool mute) { throw new NotSupportedException(); }
        public void RequestMuteParticipant(int conferenceId, string[] participandIds, bool mute) { throw new NotSupportedException(); }
        public void RequestRenameParticipant(int conferenceId, string participandId, string name) { throw new NotSupportedException(); }
        public void RequestACL() { throw new NotSupportedException(); }
        public void RequestAddACLEntry(UserACLEntry entry) { throw new NotSupportedException(); }
        public void RequestPublishPresence(PersonPresence person, DevicePresence[] devices, bool logoff) { throw new NotSupportedException(); }
        public void RequestRemoveACLEntry(string userId, string userURI) { throw new NotSupportedException(); }
        public void RequestSetLocalUserPresence(PresenceData presData) { throw new NotSupportedException(); }
        public void RequestSubscribePresence(List<string> userIds, string identifier, string level) { throw new NotSupportedException(); }
        public void RequestUnsubscribePresence(string identifier) { throw new NotSupportedException(); }
        public void RequestUpdateACLEntry(UserACLEntry entry) { throw new NotSupportedException(); }
        public void RequestButtonPress(Button.TYPE type) { throw new NotSupportedException(); }
        public void RequestApplyDialingRules(string number) { throw new NotSupportedException(); }
        public void RequestThrowCustomEvent(string eventName, Property[] eventData) { throw new NotSupportedException(); }
        public void RequestSearchDirectoryList() { throw new NotSupportedException(); }
        public void RequestGetLoggerSettings() { throw new NotSupportedException(); }
        public void RequestCreateInstantMessageSession(string remoteUser, HandleSubtype.TYPE handleType) { throw new NotSupportedException(); }
        public void RequestGetVideoCameraInfo() { throw new NotSupportedException(); }
        public void RequestMediaCapabilities(params MediaType.TYPE[] mediaTypes) { throw new NotSupportedException(); }
        public void SendCallBlockSettingsRequest(CallBlock.TYPE callBlock) { throw new NotSupportedException(); }
        public void SendRingOtherPhonesSettingsRequest(string[] ringPhones) { throw new NotSupportedException(); }
        public void GetTelephonySettingsRequest() { throw new NotSupportedException(); }
        public void RequestDeletePhone() { throw new NotSupportedException(); }
        public void RequestMobileApplications(string language) { throw new NotSupportedException(); }
        public void RequestMobileCountryCodes() { throw new NotSupportedException(); }
        public void RequestMobileSettings() { throw new NotSupportedException(); }
        public void RequestResendSMSLink(string manufacturer, string model, string language, string smsAddress) { throw new NotSupportedException(); }
        public void RequestSMSDomainList(string countryCode) { throw new NotSupportedException(); }
        public void SendMobileSettings(string phoneNumber, string manufacturer, string model, string smsAddress, string countryCode) { throw new NotSupportedException(); }
        public void SendSetApplicationDisplayName(string displayName) { throw new NotSupportedException(); }
        public void SendTelephonySetSettingsRequest(string userName, string password) { throw new NotSupportedException(); }
        public void RequestNetworkPing(string remoteAddress, int numAttempts) { throw new NotSupportedException(); }
        #endregion
    }
}
