using System;
using System.Collections.Generic;
using Galdevia.UCA.Logger;
namespace SparkManager
{

    /// <summary>
    /// This is the client contract for the API manager connection. Requests are sent as BaseMessage
    /// objects serialised to XML.
    /// </summary>
    public interface IEngine
    {
        string Address { get; set; }

        bool Connected { get; }

        int Port { get; set; }

        /// <summary>
        /// Recover and RetryTime control reconnection after ConnectionClosed; RetryTime's unit is
        /// set by the implementation.
        /// </summary>
        bool Recover { get; set; }

        int RetryTime { get; set; }

        event EventHandler<ReceivedEventArgs> MessageReceived;
        event EventHandler ConnectionClosed;

        /// <summary>
        /// The bool result reports whether the connection to the API manager was made.
        /// </summary>
        bool ConnectAPIManager();

        /// <summary>
        /// Initialize logging so the path is in place before messages start flowing.
        /// </summary>
        /// <param name="componentName">the name of the component that is doing the logging.</param>
        /// <param name="filePrefix">the name of the .txt file</param>
        /// <param name="filePath">the absolute file path of where the logging files will be written to</param>
        /// <param name="backupPath">the absolute file path of the debugbackup logging files will be written to</param>
        /// <param name="level">the log level (Debug, Info, Warning, Fatal, etc.) </param>
        /// <param name="categories">the array of categories that belonging to the component</param>
        void InitializeLogging(string componentName, string filePrefix, string filePath, string backupPath, LEVEL level, string[] categories);

        /// <summary>
        /// The feature request documentation requires Start before the endpoint can talk to a
        /// remote endpoint, so call it before any Request method.
        /// </summary>
        void Start(RegisterApplicationRequest registerRequest);

        /// <summary>Closes the connection to the API Manager.</summary>
        void Stop();

        /// <summary>
        /// These are the handlers an implementation attaches to its transport; they raise
        /// MessageReceived and ConnectionClosed.
        /// </summary>
        void OnReceivedMessage(object sender, ReceivedEventArgs e);

        void OnSocketClosedEvent(object sender);

        void SendMessage(BaseMessage xmlMsg);

        /// <summary>
        /// This is the serialised form of the message that SendMessage sends.
        /// </summary>
        string SerializeAsXML(BaseMessage xmlMsg);

        #region RequestSendMessage Methods

        /// <summary>
        /// Sends a request for the application endpoint information.
        /// </summary>
        void RequestEndpointInfo();

        /// <summary>
        /// Send request to mute Spark ringing
        /// </summary>
        void RequestMuteSparkRinging();

        /// <summary>
        ///  Send request to enable software shut down. 
        /// </summary>
        /// <param name="force">true if shutdown should be enabled whether Softphone is active or not.</param>
        void RequestShutdown(bool force);

        /// <summary>
        /// Requests the raw settings (with no units conversions) for the input string list for the Settings Group.
        /// </summary>
        /// <param name="data">List of settings strings.</param>
        void RequestGetSettings(string[] data);

        /// <summary>
        /// Requests a settings change. Only settings strings in the settings list are allowed in this request.
        /// </summary>
        /// <param name="data">The list of settings and assocatiated values to be changed.</param>
        void RequestSetSettings(Parameter[] data);
        #endregion
        #region RequestSendMessages Methods

        /// <summary>
        /// Request a control or query feature action. The value of featureName must be respective to the local configuration
        /// Note that Start must be called before AP can communicate with a remote endpoint
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="type">Action Subtype</param>
        int RequestFeatureAction(ASTFeature feature, FeatureAction.TYPE type, ASTFeatureAttribute[] attributeList, string selection = "");

        /// <summary>
        /// Requests the soft key/button data.
        /// </summary>
        void RequestFeatureButtonData();

        /// <summary>
        /// Requests to invoke a feature using a cross product method.
        /// </summary>
        /// <param name="feature">Feature to invoke</param>
        void RequestFeatureInvocation(ASTFeature feature);
        #endregion
        #region RequestSendMessages Methods

        /// <summary>
        /// Sends a message to request the addition of a contact.
        /// </summary>
        /// <param name="contact">Contact to add.</param>
        /// <param name="urlEncode">If true, the contacts display name will be URL-encoded.</param>
        void RequestAddContact(Contact contact, bool urlEncode);

        /// <summary>
        /// Sends a message to request a list of contacts using Advanced Search.
        /// </summary>
        /// <param name="id">ID for search query.</param>
        /// <param name="searchParams">Dictionary of search parameters.</param>
        void RequestAdvancedSearchContacts( int id,  Dictionary<string, string> searchParams);


        /// <summary>
        /// Sends a message to request the changes to a contact.
        /// </summary>
        /// <param name="contact">Contact data.</param>
        /// <param name="urlEncode">If true, the contacts display name will be URL-encoded.</param>
        void RequestChangeContact(Contact contact, bool urlEncode);

        /// <summary>
        /// This batch form of the single-XID overload takes a list of contact XIDs.
        /// </summary>
        void RequestContactDetails(List<string> xids);


        /// <summary>
        /// Sends a message to request X-Ref details for a contact.
        /// </summary>
        /// <param name="xid">XID of the contact.</param>
        void RequestContactDetails(string xid);

        /// <summary>
        /// Sends a message to request all contact data.
        /// </summary>
        void RequestContactsData();

        /// <summary>
        /// Sends a message to request that a contact be deleted.
        /// </summary>
        /// <param name="id">Index of contact to delete.</param>
        void RequestDeleteContact(int id);


        /// <summary>
        /// An empty path is the default, which the import counterpart treats as the application's
        /// known default location.
        /// </summary>
        void RequestExportContactList(ImportExportType.TYPE type, string path = "");


        /// <summary>
        /// Sends a message to set/remove favorite status for a contact.
        /// </summary>
        /// <param name="id">ID of contact to favor.</param>
        /// <param name="favor">True to set, False to remove favorite status.</param>
        void RequestFavorContact(int id, bool favor);
        
        /// <summary>
        /// Sends a message to request a contact by ID.
        /// </summary>
        /// <param name="id">ID of contact to request.</param>
        /// <param name="details">True if the request is for detailed data, False otherwise.</param>
        void RequestGetContact(int id, bool details);

        /// <summary>
        /// Sends a message to request a contact list to be imported.
        /// </summary>
        /// <param name="type">Type of contact list to import.</param>
        /// <param name="path">Path to file, if empty application uses known default location.</param>
        void RequestImportContactList( ImportExportType.TYPE type, string path = "");

        /// <summary>
        /// These two overloads differ only in the last argument: a result count or a directory
        /// type.
        /// </summary>
        void RequestSearchContacts(int id, string name, string number, bool urlEncode, int count);
        
        void RequestSearchContacts(int id, string name, string number, bool urlEncode, string directoryType);


        /// <summary>
        /// Requests that remote user presence be received for a set of users. Note that the availability of
        /// extended presence data is dependent on application configuration.
        /// </summary>
        /// <param name="sUri">A list of credentials</param>
        void RequestSearchPresenceSubscribe(List<string> sUri);

        /// <summary>
        /// Unsubscribes local user presence for a set of known users.
        /// </summary>
        /// <param name="sUri">A list of users</param>
        void RequestSearchPresenceUnsubscribe(List<string> sUri);

        /// <summary>
        /// Sends a message to request that the VIP status of a contact be changed.
        /// </summary>
        /// <param name="id">ID of the contact to modify.</param>
        /// <param name="vip">New flag state.</param>
        void RequestVIPontact(int id, bool vip);

        #endregion
        #region RequestSendMessages Methods

        /// <summary>
        /// Sends a message to request that the call log be sent.
        /// </summary>
        void RequestCallLogData();

        /// <summary>
        /// Sends a message to request that all call log entries should be deleted.
        /// </summary>
        void RequestDeleteAllCallLogEntries();


        /// <summary>
        /// Sends a message to request that a set of call log entries should be deleted.
        /// </summary>
        /// <param name="idList">Indexes of log entries to delete.</param>
        void RequestDeleteCallLogEntries(int[] idList);


        /// <summary>
        /// Sends a message to request that a call log entry should be deleted.
        /// </summary>
        /// <param name="id">Index of log entry to delete.</param>
        void RequestDeleteCallLogEntry(int id);
        #endregion
        #region RequestSendMessages Methods

        /// <summary>
        /// Sends a message to request the deletion of a message.
        /// </summary>
        /// <param name="id">ID of message to delete.</param>
        void RequestDeleteMessage(string id);

        /// <summary>
        /// Sends a message to request the deletion of multiple messages.
        /// </summary>
        /// <param name="idList">An array of IDs of messages to delete.</param>
        void RequestDeleteMessages(string[] idList);

        /// <summary>
        /// Sends a message to request messages.
        /// </summary>
        void RequestMessagesData();

        /// <summary>
        /// Sends a message to request a message's file name.
        /// </summary>
        /// <param name="id">ID of message to request.</param>
        void RequestMessageFile(string id);

        /// <summary>
        /// Sends a message to request message waiting indictor state;
        /// Unsolicited update will be sent on events
        /// </summary>
        void RequestMessageWaitingIndicatorState();



        /// <summary>
        /// Sends a message to request that a message should be marked as read/unread or flagged/unflagged.
        /// </summary>
        /// <param name="id">ID of the message.</param>
        /// <param name="flag">Flag type to change.</param>
        /// <param name="value">New flag value.</param>
        void RequestSetMessageFlag(string id, VMMMessageFlagType.TYPE flag, bool value);
        
        /// <summary>
        /// Sends a message with VM Properties.
        /// </summary>
        /// <param name="displayname">Display Name</param>
        /// <param name="mailBox">Mail Box Number</param>
        /// <param name="password">Password</param>
        /// <param name="notifySms">SMS Notification</param>
        void RequestVoicemailSettings(string displayname, string mailBox, string password, string notifySms, string subscriberURL);

        #endregion
        #region RequestSendMessages Methods

        /// <summary>
        /// Request to add new local user address
        /// </summary>
        /// <param name="userAddress">The new local user address to add</param>
        /// <param name="urlEncode">If true, the user address name will be URL-encoded</param>
        void RequestAddUserAddress(UserAddress userAddress, bool urlEncode);

        /// <summary>
        /// Request to activate an user mode
        /// </summary>
        /// <param name="modeId">The mode id to activate</param>
        void RequestActivateUserMode(string modeId);
        
        /// <summary>
        /// Request to remove a local user address
        /// </summary>
        /// <param name="addressId">The address id to be removed</param>
        void RequestRemoveUserAddress(string addressId);

        /// <summary>
        /// Request to update the outgoing call settings
        /// </summary>
        /// <param name="stationMode">Type of station mode</param>
        /// <param name="stationAddress">User's station address</param>
        void RequestSetOutgoingCallSettings(StationMode.TYPE stationMode, string stationAddress);
        
        /// <summary>
        /// Request to update local user address
        /// </summary>
        /// <param name="userAddress">The user address to update</param>
        /// <param name="urlEncode">If true, the user address name will be URL-encoded</param>
        void RequestUpdateUserAddress(UserAddress userAddress, bool urlEncode);

        /// <summary>
        /// Request user's modes. 
        /// </summary>
        void RequestUserModes();

        /// <summary>
        /// Requests the list of user addresses.
        /// </summary>
        void RequestUserAddresses();

        #endregion
        #region RequestSendMessages Methods

        /// <summary>
        /// Sends a message to request a login attempt for the specified user and password.
        /// </summary>
        /// <param name="user">Username</param>
        /// <param name="password">Password</param>
        /// <param name="force">Session termination flag</param>
        /// <param name="networkRegion">if this login attempt is to override NR from configuration file, will pass this new NR Value</param>
        void RequestLogin(string user, string password, bool force, int? networkRegion);



        /// <summary>
        /// Sends a message to request the user be logged off.
        /// </summary>
        /// <param name="userLogoff">Indicates if the user is logged off completely &lt;true&gt; or if primary server overridden and server is restared &lt;false&gt;.</param>
        /// <param name="forced">Will force Application to log off regardless of current state.</param>
        void RequestLogoff(bool userLogoff, bool forced);


        /// <summary>
        /// Sends a message to request a 1XC server port lists.
        /// </summary>
        void RequestOneXServerLists();

        /// <summary>
        /// Sends a message to request a login attempt for the specified user and password.
        /// </summary>
        /// <param name="url">Server URL</param>
        /// <param name="user">Username</param>
        /// <param name="password">Password</param>
        void RequestOneXServerLogin(string url, string user, string password);

        /// <summary>
        /// Sends a message to request the user be logged off.
        /// </summary>
        void RequestOneXServerLogoff();
        #endregion
        #region RequestSendMessages Methods
        /// <summary>
        /// Sends a request to play an audio file.  If the file name is not fully qualified, it is assumed relative to the
        /// default ringtones location within the Engine distribution.
        /// </summary>
        /// <param name="sFileName">Filename of audio file to play</param>
        /// <param name="bPlayLocal">Play locally</param>
        /// <param name="bMixLocal">Mix locally, used only if playLocal is true and mixWithMic is true</param>
        /// <param name="bPlayRemote">Play to remote endpoint</param>
        /// <param name="bMixRemote">Mix remotely, used only if playLocal is true and mixWithMic is true</param>
        /// <param name="bContinuousPlay">continuously play file until subsequent play or stop</param>
        void PlayAudioFile(string sFileName, bool bPlayLocal, bool bMixLocal, bool bPlayRemote, bool bMixRemote, bool bContinuousPlay);

        /// <summary>
        /// Sends a request for a list of available audio devices.
        /// </summary>
        void RequestAudioDevices();

        /// <summary>
        /// Sends a request to mute the selected audio devices
        /// </summary>
        void RequestAudioMute();

        /// <summary>
        /// Sends a request signaling the tuning wizard has completed.
        /// </summary>
        void RequestAudioTuningWizardCompleted();

        /// <summary>
        /// Sends a request to unmute the selected audio devices
        /// </summary>
        void RequestAudioUnmute();

        /// <summary>
        /// Sends a request signaling that hardware changed has been acknowledged
        /// </summary>
        void RequestChangedAudioDevices();

        /// <summary>
        /// Sends a request to mute the specified devices
        /// </summary>
        void RequestDeviceMuteStatus();

        /// <summary>
        /// Sends a request to end monitoring metric 
        /// </summary>
        /// <param name="eFrequency">The metric frequency requested</param>
        /// <param name="sXPathQuery">The XPath of the metric to monitor. Only supports current call session metrics.</param>
        void RequestEndMetricMonitor(MetricSubFrequency.TYPE eFrequency, string sXPathQuery);

        /// <summary>
        /// Sends a request to stop microphone level metering.
        /// </summary>
        void RequestEndMonitorMicrophoneLevel();

        /// <summary>
        /// Sends a request to end the playback test
        /// </summary>
        void RequestEndPlaybackTest();

        /// <summary>
        /// Sends a request to end the ringer test
        /// </summary>
        void RequestEndRingerTest();

        /// <summary>
        /// Sends a request to end monitoring loss/jitter audio, bandwidth metrics and software CPU, memory and handle use
        /// </summary>
        void RequestEndSignalCapabilitiesMonitor();

        /// <summary>
        /// Sends a request to get master volume of the selected device
        /// </summary>
        /// <param name="deviceGUID">The device GUID</param>
        /// <param name="deviceName">The device name</param>
        void RequestGetVolume(string deviceGUID, string deviceName, AudioDeviceType.TYPE deviceType, string requestor);

        /// <summary>
        /// Sends a request signaling that new hardware has been added.
        /// </summary>
        void RequestNewAudioDevices();

        /// <summary>
        /// Sends a request for metric values on for the current session.
        /// </summary>
        /// <param name="nConnectionId">Connection ID associated with session to get metrics</param>
        /// <param name="nSessionID">Session ID of session to get metrics</param>
        /// <param name="eMediaTypes">Media types to get metrics</param>
        void RequestSessionMediaMetrics(int nConnectionId, int nSessionID, MediaType.TYPE[] eMediaTypes);

        /// <summary>
        /// Sends a request to set master volume of the selected device
        /// </summary>
        /// <param name="deviceGUID">The device unique ID</param>
        /// <param name="deviceName">The device name</param>
        /// <param name="volume">The volume value to be set.</param>
        void RequestSetVolume(string deviceGUID, string deviceName, AudioDeviceType.TYPE deviceType, int volume, bool save, string requestor);

        /// <summary>
        /// Sends a request to start measuring background noise
        /// </summary>
        void RequestStartBackgroundNoiseTest();

        /// <summary>
        /// Sends a request to start monitoring metric 
        /// </summary>
        /// <param name="eFrequency">The metric frequency requested</param>
        /// <param name="sXPathQuery">The XPath of the metric to monitor. Only supports current call session metrics.</param>
        void RequestStartMetricMonitor(MetricSubFrequency.TYPE eFrequency, string sXPathQuery);

        /// <summary>
        /// Sends a request to start metering microphone level.
        /// </summary>
        void RequestStartMonitorMicrophoneLevel();

        /// <summary>
        /// Sends a request to start a test of the playback speaker and will play a sample audio file
        /// </summary>
        void RequestStartPlaybackTest();

        /// <summary>
        /// Sends a request to start the receive clarify test. Send a stop request to finish the test.
        /// </summary>
        void RequestStartReceiveClarityTest();

        /// <summary>
        /// Sends a request to start a test of the ringer device
        /// </summary>
        void RequestStartRingerTest();

        /// <summary>
        /// Sends a request to start monitoring signal quality and capabilities
        /// </summary>
        /// <param name="audioEnabled">Flag indicating if audio mode is allowed (used in video mode)</param>
        /// <param name="videoEnabled">Flag indicating video mode has been requested.  </param>
        void RequestStartSignalCapabilitiesMonitor(bool audioEnabled, bool videoEnabled);

        /// <summary>
        /// Sends a request to changed device of certain type.
        /// </summary>
        /// <param name="speakerGUID">The speaker GUID string to be changed.</param>
        /// <param name="microphoneGUID">The microphone GUID string to be changed.</param>
        /// <param name="ringerGUID">The default ringer GUID string to be changed.</param>
        /// <param name="enableRingerDevice">Flag to enable/disable ringer's device.</param>
        /// <param name="enableRingerSecondDevice">Flag to enable/disable ringer's second device.</param>
        void SetAudioDevices(string speakerGUID, string speaker, string microphoneGUID, string microphone, string ringerGUID, string ringer,  bool enableRingerDevice, bool enableRingerSecondDevice, bool save);

        /// <summary>
        /// Sets preference list names and order.
        /// </summary>
        /// <param name="playDevices">Speaker names list.</param>
        /// <param name="micDevices">Microphone names list.</param>
        /// <param name="ringDevices">Ringer names list.</param>
        void SetAudioPreferenceLists(string[] playDevices, string[] micDevices, string[] ringDevices);

        /// <summary>
        /// Sends a request signaling that its time for the background process to start measuring average power spectrum level for microphone.
        /// </summary>
        void StartPowerMonitor();

        /// <summary>
        /// Sends a request to stop playing audio file that was started by a request to play an audio file.
        /// </summary>
        void StopAudioFile();

        /// <summary>
        /// Sends a request to stop any playback on any device immediately.
        /// </summary>
        void StopPlayAll();

        /// <summary>
        /// Sends a request to stop the query for average power spectrum level for microphone.
        /// </summary>
        void StopPowerMonitor();
        #endregion
        #region RequestSendMessages Methods

        /// <summary>
        /// Sends a message to request that the specified conference interaction should be accepted.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        /// <param name="targetId">ID of target.</param>
        void RequestAcceptConference(int conferenceId, int targetId);

        /// <summary>
        /// Sends a message to request that the specified voice interaction should be accepted.
        /// </summary>
        /// <param name="connectionId">Connection ID to accept.</param>
        /// <param name="targetId">ID of target data for filtering</param>
        void RequestAcceptSession(int connectionId, int targetId);

        /// <summary>
        /// Sends a message to request that the specified conference interaction should be denied.
        /// </summary>
        /// <param name="connectionId">Connection ID of the conference to deny.</param>
        /// <param name="denialCode">Code indicating the denial. 0 = busy, 1 = anonymous, 2 = screen (allow re-offer), 3 = call should redirect to VM.</param>
        void RequestDenySession(int connectionId, int denialCode);

        /// <summary>
        /// Sends a message to request that the specified voice interaction should be ended.
        /// </summary>
        /// <param name="connectionId">Connection ID to end.</param>
        void RequestEndSession(int connectionId);

        /// <summary>
        /// Sends a message to request the session data.
        /// </summary>
        void RequestSessionData();

        /// <summary>
        /// Sends a message to request that the specified voice interaction should be held.
        /// </summary>
        /// <param name="connectionId">Connection Id to place on hold</param>
        void RequestSessionHold(int connectionId);

        /// <summary>
        /// Sends a message to request that the specified voice interaction should be transferred.
        /// </summary>
        /// <param name="connectionIdSource">The source session to transfer</param>
        /// <param name="connectionIdTarget">The target session to target</param>
        void RequestSessionTransfer(int connectionIdSource, int connectionIdTarget);

        /// <summary>
        /// This overload transfers to an address string rather than an existing session, on the
        /// given line appearance.
        /// </summary>
        void RequestSessionTransfer(int connectionIdSource, string target, int lineAppearanceId);

        /// <summary>
        /// Sends a message to request that the specified voice interaction should be unheld.
        /// </summary>
        /// <param name="connectionId">Connection ID to unhold.</param>

        void RequestSessionUnhold(int connectionId);
        #endregion
        #region RequestSendMessages Methods

        /// <summary>
        /// Sends a message to request additional participant to be joined to a conference.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        /// <param name="address">URI Address of the participant to be joined to conference</param>
        void RequestAddParticipant(int conferenceId, string address);

        /// <summary>
        /// Sends a message to request to update bridge conferencing setting set within the system.
        /// </summary>
        /// <param name="displayName">the display screen name of bridge.</param>
        /// <param name="primaryBridgeNumber">the primary bridge number.</param>
        /// <param name="alternateBridgeNumber">The alternate bridge number.</param>
        /// <param name="moderatorCode">Moderator's passcode.</param>
        /// <param name="participantCode">Participant's passcode.</param>
        /// <param name="pinCode">pin code .</param>
        void RequestBridgeConferencingSettings(string displayName, string primaryBridgeNumber, string alternateBridgeNumber, string moderatorCode, string participantCode, string pinCode);


        /// <summary>
        /// Sends a message to request that the specified conference should be held.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        void RequestConferenceHold(int conferenceId);

        /// <summary>
        /// Sends a message to request that the specified conference should be muted.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        /// <param name="mute">Flag to indicate that the conference mute will be turned on or off; True=On, False=Off</param>
        void RequestConferenceMute(int conferenceId, bool mute);

        /// <summary>
        /// Sends a message to request that the specified conference should have its display name changed.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        /// <param name="name">new display name</param>
        void RequestConferenceRename(int conferenceId, string name);

        /// <summary>
        /// Sends a message to request that the specified conference should be secured.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        /// <param name="secure">Flag to indicate that the conference should be locked or unlocked; True=locked, False=Unlocked</param>
        void RequestConferenceSecure(int conferenceId, bool secure);

        /// <summary>
        /// Sends a message to request that the specified conference should be unheld.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        void RequestConferenceUnhold(int conferenceId);

        /// <summary>
        /// The conference is created on the line appearance given by lineAppearanceId; later
        /// conference calls refer to it by its connection ID.
        /// </summary>
        void RequestCreateConference(int lineAppearanceId);

        /// <summary>
        /// Sends a message to request that the specified conference interaction should be denied.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        /// <param name="denialCode">Code indicating the denial. 0 = busy, 1 = anonymous, 2 = screen (allow re-offer), 3 = call should redirect to VM.</param>
        void RequestDenyConference(int conferenceId, int denialCode);


        /// <summary>
        /// Sends a message to request drop participant from a conference.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        /// <param name="participantId">Participant ID of the participant to be dropped out of conference.</param>
        void RequestDropParticipant(int conferenceId, string participantId);

        /// <summary>
        /// Sends a message to request that the specified conference should be killed.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        void RequestEndConference(int conferenceId);

        /// <summary>
        /// Sends a message to request the specified participant should be held.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        /// <param name="participandId">Participant ID of the participant to be held.</param>
        /// <param name="hold">Flag to indicate that the participant on hold or unhold; True=On hold, False=Unhold</param>
        void RequestHoldParticipant(int conferenceId, string participandId, bool hold);

        /// <summary>
        /// Sends a message to request that the specified conference interaction should be accepted.
        /// </summary>
        /// <param name="connectionId">Conneciton ID of interaction to end.</param>
        void RequestJoinSession(int connectionId);

        /// <summary>
        /// Sends a message to send a request to move the specified session to exisiting conference.
        /// </summary>
        /// <param name="connectionId">Connection ID of the session.</param>
        /// <param name="conferenceId">Connection ID of conference.</param>
        void RequestMovingSessionToConference(int connectionId, int conferenceId);            

        /// <summary>
        /// Sends a message to send a request to move the specified session to exisiting conference.
        /// </summary>
        /// <param name="conferenceId">Connection ID of the session.</param>
        /// <param name="otherNumber">Number of the destination party should be joined to this:conference</param>
        void RequestMovingSessionToConference(int conferenceId, string otherNumber);

        /// <summary>
        /// Sends a message to request the specified participant mute state.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        /// <param name="participantId">Target participant ID to request to set mute state</param>
        /// <param name="mute">Flag to indicate that the conference mute will be turned on or off; True=On, False=Off</param>
        void RequestMuteParticipant(int conferenceId, string participantId, bool mute);

        /// <summary>
        /// Sends a message to request the specified participant mute state.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        /// <param name="participandIds">Target participant ID list to request to set mute state</param>
        /// <param name="mute">Flag to indicate that the conference mute will be turned on or off; True=On, False=Off</param>
        void RequestMuteParticipant(int conferenceId, string[] participandIds, bool mute);

        /// <summary>
        /// Sends a message to request the specified participant should be renamed.
        /// </summary>
        /// <param name="conferenceId">the Connection ID of the conference</param>
        /// <param name="participandId">Participant ID of the participant to be renamed.</param>
        /// <param name="name">The participant new name.</param>
        void RequestRenameParticipant(int conferenceId, string participandId, string name);

        #endregion
        #region RequestSendMessages Methods

        /// <summary>
        /// Sends a message to request the entire presence ACL.
        /// </summary>
        void RequestACL();

        /// <summary>
        /// Sends a message to request an ACL entry to be added.
        /// </summary>
        /// <param name="entry"></param>
        void RequestAddACLEntry(UserACLEntry entry);

        /// <summary>
        /// Sends a message to request local user presence data update.
        /// </summary>
        void RequestPublishPresence(PersonPresence person, DevicePresence[] devices, bool logoff);

        /// <summary>
        /// Sends a message to request an ACL entry to be removed.
        /// </summary>
        /// <param name="userId">User ID to be removed from ACL DB.</param>
        /// <param name="userURI">User URI to the same user ID.</param>
        void RequestRemoveACLEntry(string userId, string userURI);

        /// <summary>
        /// Sends a message to set local user presence.
        /// </summary>
        /// <param name="presData">Presence data of local user.</param>
        void RequestSetLocalUserPresence(PresenceData presData);

        /// <summary>
        /// Sends a message to request to subscribe user presence for a set of remote users. 
        /// </summary>
        /// <param name="userIds">User ID list of user to be subscribed for presence.</param>
        /// <param name="identifier">Identifier for the subscription.</param>
        /// <param name="level">Presence level to subscribe.</param>
        void RequestSubscribePresence(List<string> userIds, string identifier, string level);

        /// <summary>
        /// Sends a message to request to unsubscribe user presence of remote users. 
        /// </summary>
        /// <param name="identifier">Identifier for the subscription.</param>
        void RequestUnsubscribePresence(string identifier);

        /// <summary>
        /// Sends a message to request that an ACL entry be changed.
        /// </summary>
        /// <param name="entry"></param>
        void RequestUpdateACLEntry(UserACLEntry entry);

        #endregion

        #region RequestSendMessages Methods
        /// <summary>
        /// Request information describing which dial pad buttons have been pressed by the user
        /// </summary>
        /// <param name="type">Button pressed</param>
        void RequestButtonPress(Button.TYPE type);
        #endregion

        #region RequestSendMessage Methods
        /// <summary>
        /// Sends a message to request dialing rules for a number.
        /// </summary>
        /// <param name="number">Number to format.</param>
        void RequestApplyDialingRules(string number);
        #endregion

        #region RequestSendMessage Methods
        /// <summary>
        /// Sends a message to request a custom event be thrown in the remote API Managers
        /// </summary>
        void RequestThrowCustomEvent(string eventName, Property[] eventData);
        #endregion

        #region RequestSendMessage Methods
        /// <summary>
        /// Sends a message to request a DHCP discovery. 
        /// </summary>
        /// <param name="group">If NULL, Return all discovered items. Oherwise, return only items that match this group.</param>
        void RequestDhcpDiscovery( int? group);

        /// <summary>
        /// Sends a message to set up dhcp support configuration 
        /// </summary>
        /// <param name="server">List of dhcp servers contains ip address, hostname, and/or FQDN</param>
        /// <param name="serverDirectory">Path to the galdevia configuration directory on server</param>
        /// <param name="serverFile">Path to the galdevia configuration file on server</param>
        /// <param name="modelType">PC model type(i.e. Dell, IPAD, etc) used for mapping a matching group n profile file</param>
        /// <param name="group">Group number to discover. DHCP discovery will be performed exclusively for this group.</param>
        void RequestDhcpDiscovery(string server, string serverDirectory, string serverFile, string modelType, int? group);
        #endregion

        #region RequestSendMessage Methods
        /// <summary>
        /// Sends a message request to change search directory
        /// </summary>
        /// <param name="searchDirectory">Search Directory to change</param>
        void RequestChangeSearchDirectory(SearchDirectory searchDirectory);

        /// <summary>
        /// Sends a message request to get the default search directory.
        /// </summary>
        void RequestSearchDirectory();

        /// <summary>
        /// Sends a message request to get a list of all available search directories.
        /// </summary>
        void RequestSearchDirectoryList();
        #endregion

        #region RequestSendMessage Methods

        /// <summary>
        /// Gets logger settings - All logger information and level.
        /// </summary>
        void RequestGetLoggerSettings();

        /// <summary>
        /// Registers a new logger to the system.
        /// </summary>
        /// <param name="loggerSetting">New logger information.</param>
        void RequestRegisterLogger(LoggerSettings loggerSetting);

        /// <summary>
        ///  Sets a logger settings.
        /// </summary>
        /// <param name="loggerSettings">Structure contains all information about the logger.</param>
        void RequestSetLoggerSettings(LoggerSettings[] loggerSettings);

        #endregion

        #region RequestSendMessage Methods
        /// <summary>
        /// Sends a message request to create instant message session.
        /// </summary>
        /// <param name="remoteUser">Remote user who will receive instant message.</param>
        void RequestCreateInstantMessageSession(string remoteUser, HandleSubtype.TYPE handleType);

        /// <summary>
        /// Sends a message request to end instant message session.
        /// </summary>
        /// <param name="remoteUser">Remote user who received instant message.</param>
        /// <param name="sessionId">Session ID of instant message session.</param>
        void RequestEndInstantMessageSession(string remoteUser, string sessionId);

        /// <summary>
        /// Sends a message request to send instant message.
        /// </summary>
        /// <param name="message">Instant Message in <see cref="InstantMessage"/> format.</param>
        void RequestSendInstantMessage(InstantMessage message);

        /// <summary>
        /// Sends a message request to set instant message session state as typing state.
        /// </summary>
        /// <param name="state">Instant Message Session State</param>
        /// <param name="sessionId">Instant message sesson id to be set its state.</param>
        /// <param name="from">Sender of instant message.</param>
        void RequestSetInstantMessageSessionState(InstantMessageSessionState.TYPE state, string sessionId, string from);

        #endregion

        #region RequestSendMessage Methods
        
        /// <summary>
        /// Sends a message to request info about the video camera devices
        /// </summary>
        void RequestGetVideoCameraInfo();

        /// <summary>
        /// Used to request preference from application media processor.
        /// </summary>
        /// <param name="mediaTypes">Media Type list to request preference</param>
        void RequestMediaCapabilities(params MediaType.TYPE[] mediaTypes);

        /// <summary>
        /// Enables or disables the use of the webcam device when video calls are initiated or received
        /// </summary>
        /// <param name="acquireCamera">True or  False</param>
        void RequestSetCameraAcquireMode(bool acquireCamera);
        #endregion

        #region RequestSendMessage Methods

        /// <summary>
        /// The methods in this group use Send/Get prefixes, and some have no Request prefix, but
        /// they are requests like the rest.
        /// </summary>
        void SendCallBlockSettingsRequest(CallBlock.TYPE callBlock);

        void SendRingOtherPhonesSettingsRequest(string[] ringPhones);

        void GetTelephonySettingsRequest();

        void RequestDeletePhone();

        void RequestMobileApplications(string language);

        void RequestMobileCountryCodes();

        void RequestMobileSettings();

        void RequestResendSMSLink(string manufacturer, string model, string language, string smsAddress);

        void RequestSMSDomainList(string countryCode);

        /// <summary>
        /// These fields go with RequestResendSMSLink and RequestSMSDomainList, where countryCode
        /// picks the SMS domain list.
        /// </summary>
        void SendMobileSettings(string phoneNumber, string manufacturer, string model, string smsAddress, string countryCode);


        void SendSetApplicationDisplayName(string displayName);

        void SendTelephonySetSettingsRequest(string userName, string password);

        #endregion

        #region RequestSendMessage Methods

        /// <summary>
        /// Requests the local network ping monitor response.
        /// </summary>
        /// <param name="remoteAddress">The remote address.</param>
        /// <param name="numAttempts">The num attempts.</param> 
        void RequestNetworkPing(string remoteAddress, int numAttempts);    
        #endregion
    }
    
}
