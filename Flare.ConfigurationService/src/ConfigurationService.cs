using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Flare.ConfigurationService.Constants;
using Flare.ConfigurationService.CustomEventArgs;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Base;
using Flare.Framework.Commands;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Events;
using Flare.Framework.Interfaces;
using Microsoft.Practices.Prism.Events;
using Galdevia.UCA.Logger;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using SparkManager;

namespace Flare.ConfigurationService.Service
{
    /// <summary>
    /// ConfigurationService
    /// </summary>
    public class ConfigurationService : Flare.ConfigurationService.Interfaces.IConfigurationService, ICommandResponseHandler
    {
        /// <summary>
        /// Config xml node language in use
        /// </summary>
        private const string ConfigXmlNodeLanguageInUse = "LanguageInUse";
        private const string ConfigUserCredentials = "DataUserCredentials"; 

           /// <summary>
        /// The dialing_rules setting
        /// </summary>
        private bool dialingRulesEnabled;

        /// <summary>
        /// The current state
        /// </summary>
        private ConfigServiceState currentState = ConfigServiceState.Initializing;

        /// <summary>
        /// All params
        /// </summary>
        private List<string> allParams;

        /// <summary>
        /// The settings
        /// </summary>
        private Dictionary<string, Value> settings = new Dictionary<string, Value>();

        /// <summary>
        /// The audio settings
        /// </summary>
        private IAudioSettings audioSettings = new AudioSettings();

        /// <summary>
        /// The version data
        /// </summary>
        private VersionData versionData;
        /// <summary>
        /// The engine
        /// </summary>
        private readonly IEngine engine;
        private static readonly LogComponentNames names = new LogComponentNames();
        /// <summary>
        /// The component settings
        /// </summary>
        private List<LoggerSettings> ComponentSettings;

        /// <summary>
        /// The lock variable
        /// </summary>
        private readonly object lockVariable_settings = new object();
        private readonly object lockVariable_videoSettings = new object();
        private readonly object lockVariable_audioSettings = new object();
        private readonly object lockVariable = new object();

        /// <summary>
        /// aura policy requirement handler
        /// </summary>
        private FlarePolicy.AuraPolicyRequirementHandler auraPolicyRequirementHandler;

        /// <summary>
        /// Configuration service state changed
        /// </summary>
        public event EventHandler<ConfigSvcStateChangedEventArgs> ConfigSvcStateChanged;

        /// <summary>
        /// Setting added
        /// </summary>
        public event EventHandler<SettingAddedEventArgs> SettingAdded;

        /// <summary>
        /// Setting removed
        /// </summary>
        public event EventHandler<SettingRemovedEventArgs> SettingRemoved;

        /// <summary>
        /// Setting updated
        /// </summary>
        public event EventHandler<SettingUpdatedEventArgs> SettingUpdated;

        /// <summary>
        /// enable dialing rules updated
        /// </summary>
        public event EventHandler<EnableDialingRulesUpdatedEventArgs> EnableDialingRulesUpdated;

        #region Property
        /// <summary>
        /// On_exP_ server_ client_ config
        /// </summary>
        private IClientConfig oneXPServerClientConfig;

        /// <summary>
        /// Gets or sets the on exp server client config.
        /// </summary>
        /// <value>
        /// The on exp server client config.
        /// </value>
        public IClientConfig OnexPServerClientConfig { get { return oneXPServerClientConfig; } set { oneXPServerClientConfig = value; } }

        /// <summary>
        /// Gets the state of the current.
        /// </summary>
        /// <value>
        /// The state of the current.
        /// </value>
        public ConfigServiceState CurrentState
        {
            get
            {
                // The state is read under the same lock that ChangeState writes under.
                lock (lockVariable)
                {
                    return currentState;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether dialing rules are enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if dialing rules are enabled; otherwise, <c>false</c>.
        /// </value>
        public bool DialingRulesEnabled
        {
            get { return dialingRulesEnabled; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is video enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is video enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsVideoEnabled
        {
            get 
            {
                if (settings.ContainsKey("UserEnableVideo"))
                {
                    // This read does not take lockVariable_settings, unlike GetSettingByName.
                    return settings["UserEnableVideo"].boolValue;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is video licensed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is video licensed; otherwise, <c>false</c>.
        /// </value>
        public bool IsVideoLicensed
        {
            get 
            {
                if (settings.ContainsKey("VideoLicensed"))
                {
                    // The license is an integer flag, and only 1 counts as licensed.
                    return settings["VideoLicensed"].intValue == 1;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the audio settings.
        /// </summary>
        /// <value>
        /// The audio settings.
        /// </value>
        public IAudioSettings AudioSettings 
        { 
            get
            {
                lock (lockVariable_audioSettings)
                {
                    return audioSettings;
                }
            }
        }

        private readonly ILogger logger = ServiceLocator.Current.GetInstance<ILogger>();
        private IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

        private SearchDirectorySettings searchDirectorySettings = new SearchDirectorySettings();

        /// <summary>
        /// Gets the search directory settings.
        /// </summary>
        /// <value>
        /// The search directory settings.
        /// </value>
        public ISearchDirectorySettings SearchDirectorySettings
        {
            get
            {
                return searchDirectorySettings;
            }
        }
        private bool restartAppOnExit = false;
        /// <summary>
        /// Restarts the application on exit
        /// </summary>
        public bool RestartAppOnExit
        {
            get { return restartAppOnExit; }
            set { restartAppOnExit = value; }
        }

        private Flare.Framework.Models.VideoConferenceSetupModel remoteVideoStreams;

        /// <summary>
        /// Gets or sets the remote video streams.
        /// </summary>
        /// <value>
        /// The remote video streams.
        /// </value>
        public Flare.Framework.Models.VideoConferenceSetupModel RemoteVideoStreams
        {
            get { return remoteVideoStreams; }
            set { remoteVideoStreams = value; }
        }
       
        /// <summary>
        /// Determines if conference call is in agent mode
        /// </summary>
        private bool isAgentModeEnabled = false;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is agent mode enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is agent mode enabled; otherwise, <c>false</c>.
        /// </value>
        public bool IsAgentModeEnabled
        {
            get { return isAgentModeEnabled; }
            set { isAgentModeEnabled = value; }
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationService"/> class.
        /// </summary>
        public ConfigurationService()
        {
            versionData = new VersionData(logger);
            OnexPServerClientConfig = new ClientConfig();
            engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();
        }
        /// <summary>
        /// Starts the specified language.
        /// </summary>
        /// <param name="language">The language.</param>
        public void Start(string language)
        {
            // Initialize must run first. It fills allParams, which SendGetSettingsRequest sends,
            // and subscribes to engine messages before any response can arrive.
            Initialize();

            SendGetSettingsRequest();

            SendGetAudioDevicesRequest();

            SendGetCamerasRequest();

            SendGetSearchDirectoryRequest();

            // Registry data is read synchronously, so its SettingAdded fires during Start. The
            // engine responses arrive later through MessageReceived.
            GetRegistryData();

            // The language is written directly to the engine and is not stored in the local
            // settings.
            SetUserSelectedLanguage(language);
        }

        /// <summary>
        /// Gets the setting by name.
        /// </summary>
        /// <param name="settingName">Name of the setting.</param>
        /// <returns>Value</returns>
        public Value GetSettingByName(string settingName)
        {
            lock (lockVariable_settings)
            {
                Value val = new Value();
                // TryGetValue overwrites val. An unknown name returns null rather than an empty
                // Value.
                if (settings.TryGetValue(settingName, out val))
                {
                    return val;
                }

                return null;
            }
        }

        /// <summary>
        /// Handles the new params.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public void HandleNewParams(Dictionary<string, string> parameters)
        {
            // Each value is stored locally and announced while its parameter is built, before the
            // command runs. Listeners therefore see the new values before the engine confirms
            // them.
            List<Parameter> parametersToSend = new List<Parameter>();

            foreach (KeyValuePair<string, string> pair in parameters)
            {
                if (pair.Key.Equals("SipControllerList") && !string.IsNullOrEmpty(pair.Value))
                {
                    // Ready is reached as soon as either the controller list or the domain arrives
                    // non-empty. Only the first change raises ConfigSvcStateChanged, because
                    // ChangeState drops repeats.
                    ChangeState(ConfigServiceState.Ready);
                }

                if (pair.Key.Equals("SipDomain") && !string.IsNullOrEmpty(pair.Value))
                {
                    ChangeState(ConfigServiceState.Ready);
                }

                if (pair.Key.Equals("PresenceServerList"))
                {
                    string res = GenerateEnablePresence(pair.Value);

                    Parameter p = BuildNewParameter("EnablePresence", res);
                    parametersToSend.Add(p);
                }

                // The incoming pair is always sent too, after any derived EnablePresence entry.
                // BuildNewParameter also stores it and may lower-case it.
                Parameter newParameter = BuildNewParameter(pair.Key, pair.Value);
                parametersToSend.Add(newParameter);
            }

            SetSettingsCommand setSettingsCommand = new SetSettingsCommand(parametersToSend.ToArray(), this);
            setSettingsCommand.ExecuteNext();          

            foreach (string name in parameters.Keys)
            {
                // Reads back every key it was given. This works because BuildNewParameter stored
                // each name in settings earlier in this method, so the lookups find what was just
                // written.
                SendSettingUpdated(name, settings[name]);
            }
        }

        /// <summary>
        /// Handles the credential information.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="password">The password.</param>
        public void HandleCredentialInfo(string userId, string password)
        {
            OnexPServerClientConfig.Extension = userId;

            ApplyInstantMessageParameters(password);
        }

        /// <summary>
        /// Handles the new audio params.
        /// </summary>
        /// <param name="audioSettings">The audio settings.</param>
        public void HandleNewAudioParams(IAudioSettings audioSettings)
        {


             SendSetAudioDevicesRequest(audioSettings);

        }

        /// <summary>
        /// Handles the new search directory params.
        /// </summary>
        /// <param name="searchDirectorySettings">The search directory settings.</param>
        public void HandleNewSearchDirectoryParams(ISearchDirectorySettings searchDirectorySettings)
        {
            SendChangeSearchDirectoryRequest(searchDirectorySettings);
        }

        /// <summary>
        /// Sets the volume for active audio devices.
        /// </summary>
        /// <param name="changedVolume">The changed volume.</param>
        public void SetVolumeForActiveAudioDevices(double changedVolume)
        {
            // Only devices whose state is true get the new volume. Microphones are never changed
            // here.
            AudioSettings.SpeakerDevices.ToList().FindAll(speakers => speakers.state).ForEach(speaker => SendRequestToSetDeviceVolume(speaker, changedVolume));
            AudioSettings.RingerDevices.ToList().FindAll(ringers => ringers.state).ForEach(ringer => SendRequestToSetDeviceVolume(ringer, changedVolume));
        }

        /// <summary>
        /// Gets the version data.
        /// </summary>
        /// <value>
        /// The version data.
        /// </value>
        public IVersionData VersionData
        {
            get
            {
                return versionData;
            }
        }

        /// <summary>
        /// Resets the values.
        /// </summary>
        public void ResetValues()
        {
            OnexPServerClientConfig.ResetValues();
        }

        /// <summary>
        /// Gets the component names.
        /// </summary>
        /// <value>
        /// The component names.
        /// </value>
        public static LogComponentNames ComponentNames
        {
            get
            {
                return names;
            }
        }

        /// <summary>
        /// Sets all engine components to the lowest log level without log categories.
        /// </summary>
        public void EngineMinimumLogs()
        {
            if (ComponentSettings != null)
            {
                ComponentSettings = null;
            }

            var componentNames = new[]
            {
                ComponentNames.SparkVideoGIPS,
                ComponentNames.SparkAudioGIPS,
                ComponentNames.SparkCoreLocal,
                ComponentNames.Onexcui,
                ComponentNames.AVCClientPanel,
                ComponentNames.AVCCore,
                ComponentNames.SparkManager,
                ComponentNames.Onexcuitab
            };

            // Level default(LogLevel.TYPE) is the enum's zero member, and no categories are given.
            // The list replaces any earlier one.
            ComponentSettings = componentNames.Select(componentName => new LoggerSettings
            {
                componentName = componentName,
                selectedLogLevel = default(LogLevel.TYPE),
                selectedLogCategories = new string[0]
            }).ToList();

            engine.RequestSetLoggerSettings(ComponentSettings.ToArray());
        }


        /// <summary>
        /// Sends the state changed notification.
        /// </summary>
        /// <param name="state">The state.</param>
        private void SendStateChangedNotification(ConfigServiceState state)
        {
            ConfigSvcStateChangedEventArgs e = new ConfigSvcStateChangedEventArgs();
            e.State = state;

            // This throws NullReferenceException if there are no subscribers. It is called while
            // lockVariable is held, so a handler that reads CurrentState on another thread would
            // block.
            ConfigSvcStateChanged(this, e);
        }

        /// <summary>
        /// Sendses the setting added.
        /// </summary>
        /// <param name="settingName">Name of the setting.</param>
        /// <param name="settingValue">The setting value.</param>
        private void SendSettingAdded(string settingName, Value settingValue)
        {
            SettingAddedEventArgs e = new SettingAddedEventArgs();
            e.SettingName = settingName;
            e.SettingValue = settingValue;
            // Subscribers must be attached before Start, because raising the event with no handler
            // throws.
            SettingAdded(this, e);

            NotifyAuraPolicyDependentValueChanges(settingName, settingValue);
        }

        /// <summary>
        /// Sends the setting removed.
        /// </summary>
        /// <param name="settingName">Name of the setting.</param>
        private void SendSettingRemoved(string settingName)
        {
            SettingRemovedEventArgs e = new SettingRemovedEventArgs();
            e.SettingName = settingName;
            SettingRemoved(this, e);

            // A removal is passed on as an empty string, so the policy handler sees a cleared URI
            // rather than null.
            NotifyAuraPolicyDependentValueChanges(settingName, new Value() { stringValue = string.Empty });
        }

        /// <summary>
        /// Sends the setting updated.
        /// </summary>
        /// <param name="settingNames">The setting names.</param>
        private void SendSettingUpdated(IList<string> settingNames)
        {
            foreach (string name in settingNames)
            {
                if (settings.ContainsKey(name))
                {
                    SendSettingUpdated(name, settings[name]);
                }
            }
        }

        /// <summary>
        /// Sends the setting updated.
        /// </summary>
        /// <param name="settingName">Name of the setting.</param>
        /// <param name="settingValue">The setting value.</param>
        private void SendSettingUpdated(string settingName, Value settingValue)
        {
            SettingUpdatedEventArgs e = new SettingUpdatedEventArgs();
            e.SettingName = settingName;
            e.SettingValue = settingValue;
            SettingUpdated(this, e);

            NotifyAuraPolicyDependentValueChanges(settingName, settingValue);
        }

        /// <summary>
        /// Sends the enable dialing rules updated.
        /// </summary>
        /// <param name="settingValue">The setting value.</param>
        private void SendEnableDialingRulesUpdated(Value settingValue)
        {
            EnableDialingRulesUpdatedEventArgs enableDialingRulesUpdatedEventArgs = new EnableDialingRulesUpdatedEventArgs();
            enableDialingRulesUpdatedEventArgs.SettingValue = settingValue;

            EnableDialingRulesUpdated(this, enableDialingRulesUpdatedEventArgs);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Initialize()
        {
            //compose AllParams list
            allParams = new List<string>();
            allParams.AddRange(DialPlanParams.DialPlanParameters);
            allParams.AddRange(SipParams.SipParameters);
            allParams.AddRange(ContactParams.contactParams);
            allParams.AddRange(SessionParams.sessionParams);
            allParams.AddRange(UserCredentialParams.userCredentialParams);
            allParams.AddRange(VideoParams.videoParams);
            allParams.AddRange(ConferenceSettingsParams.conferenceParams);
            allParams.AddRange(PresenceParams.presenceParams);
            allParams.AddRange(InstantMessageParams.AllInstantMessageParams);
            allParams.AddRange(EncryptionParams.encryptionParams);
			allParams.AddRange(MessagingParams.MessagingParameters);
            allParams.AddRange(WindowSettingParams.WindowSettingParameters);
            //Subscribe to the spark Manager Engine messages
            engine.MessageReceived += MessageReceived;
        }

        /// <summary>
        /// Changes the state.
        /// </summary>
        /// <param name="newstate">The newstate.</param>
        private void ChangeState(ConfigServiceState newstate)
        {
            // The check and the notify are both done under the lock, so two callers can never both
            // announce the same transition.
            lock (lockVariable)
            {
                if (currentState != newstate)
                {
                    currentState = newstate;
                    SendStateChangedNotification(currentState);
                }
            }
        }

        /// <summary>
        /// Builds the new parameter.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        /// <returns>Parameter</returns>
        private Parameter BuildNewParameter(string name, string value)
        {
            Parameter param = new Parameter { name = name };

            switch (name)
            {
                case "UserEnableDialingRules":
                case "MicrosoftOutlookContacts":
                case "PPMContacts":
                case "GaldeviaSearchDirectory":
                case "ConfirmDialStringEnabled":
                case "UserEnableVideo":
                case "EnablePresence":
                case "InstantMsgEnabled":
                    Value boolvalue = new Value();
                    // bool.Parse accepts only "true" or "false", ignoring case and surrounding
                    // whitespace. Any other text, such as "1", throws FormatException, and null
                    // throws ArgumentNullException.
                    boolvalue.boolValue = bool.Parse(value);
                    boolvalue.boolValueSpecified = true;
                    param.value = boolvalue;
                    break;

                // These values keep their case, because URIs, camera names, window behaviour
                // strings and passwords can be case-sensitive.
                case "ConferenceFactoryURI":
                case "InstantMsgPassword":
                case "VideoPreferredCamera":
                case "WindowBehaviorOnX":
                    param.value = new Value();
                    param.value.stringValue = value;

                    break;
                default:
                    param.value = new Value();
                    // Every name not listed above is stored lower-cased with the invariant
                    // culture, so stored strings are case-normalised. A null value throws here.
                    param.value.stringValue = value.ToLower(CultureInfo.InvariantCulture);
                    break;
            }

            // Storing happens before the caller sends anything to the engine, so the local cache
            // leads the engine.
            UpdateSettings(param.name, param.value);

            // The flag and its event follow the local store. A value of "false" also raises the
            // event.
            if (param.name.Equals("UserEnableDialingRules"))
            {
                dialingRulesEnabled = param.value.boolValue;
                SendEnableDialingRulesUpdated(param.value);
            }

            return param;
        }

        /// <summary>
        /// Updates the settings.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        private void UpdateSettings(string name, Value value)
        {
            // The Add/Modify event is published while the settings lock is held. A subscriber that
            // writes settings on another thread would wait for this one.
            lock (lockVariable_settings)
            {
                if (settings.ContainsKey(name))
                {
                    settings[name] = value;

                    RaiseSettingsChangeEvent(Flare.Framework.Enums.SettingsEventType.Modify, name, value);
                }
                else
                {
                    settings.Add(name, value);

                    RaiseSettingsChangeEvent(Flare.Framework.Enums.SettingsEventType.Add, name, value);
                }
            }
        }

        /// <summary>
        /// Generates the enable presence.
        /// </summary>
        /// <param name="presenceServerIP">The presence server ip.</param>
        /// <returns>System.String</returns>
        private string GenerateEnablePresence(string presenceServerIP)
        {
            return string.IsNullOrWhiteSpace(presenceServerIP) ? "false" : "true";
        }

        /// <summary>
        /// Applies the instant message parameters.
        /// </summary>
        /// <param name="password">The password.</param>
        private void ApplyInstantMessageParameters(string password)
        {
            Dictionary<string, string> imParameters = new Dictionary<string, string>();

            // The IM settings depend on PresenceServerList and SipDomain already being cached. If
            // either is missing, the indexer throws KeyNotFoundException.
            string instantMsgEnable = GenerateEnablePresence(settings["PresenceServerList"].stringValue);

            imParameters["InstantMsgEnabled"] = instantMsgEnable;
            this.logger.Write(TraceEventType.Information, "settings for IM enable={0} domain={1}", instantMsgEnable, settings["SipDomain"].stringValue);

            imParameters["InstantMsgDomain"] = settings["SipDomain"].stringValue;
            imParameters["InstantMsgPassword"] = password;

            // The password is kept in the client config as well as being sent as
            // InstantMsgPassword.
            OnexPServerClientConfig.Password = imParameters["InstantMsgPassword"];

            // This goes through HandleNewParams, so InstantMsgEnabled, InstantMsgDomain and
            // InstantMsgPassword are stored and announced like user changes. The domain is
            // lower-cased there and the password keeps its case.
            HandleNewParams(imParameters);

        }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <returns>System.String</returns>
        public string GetPassword()
        {
            // If SipUserPassword has never been loaded, GetSettingByName returns null and an empty
            // string is returned.
            Value passwordSetting = GetSettingByName("SipUserPassword");
            return (passwordSetting != null ? passwordSetting.stringValue : null) ?? string.Empty;
        }

        /// <summary>
        /// Resets the password.
        /// </summary>
        public void ResetPassword()
        {
            // An empty string becomes an empty string value through the default branch, and it is
            // stored locally before being sent.
            SendSetSettingsCommand(new[] { BuildNewParameter("SipUserPassword", string.Empty) });
        }

        /// <summary>
        /// Sets the user selected language.
        /// </summary>
        /// <param name="language">The language.</param>
        private void SetUserSelectedLanguage(string language)
        {
            SendSetSettingsRequest(new Parameter[] { new Parameter { name = ConfigXmlNodeLanguageInUse, value = new Value { stringValue = language } } });
        }

        /// <summary>
        /// Gets the registry data.
        /// </summary>
        private void GetRegistryData()
        {
            versionData.ReadRegistryData();
            // A null value means listeners should read VersionData.
            SendSettingAdded("RegistryData", null);
        }

        /// <summary>
        /// Sends the get settings request.
        /// </summary>
        private void SendGetSettingsRequest()
        {
            GetSettingsRequest getSettingsRequest = new GetSettingsRequest { data = allParams.ToArray() };
            engine.SendMessage(getSettingsRequest);
        }

        /// <summary>
        /// Sends the get settings request.
        /// </summary>
        private void SendGetSettingsVideoLicensed()
        {
            GetSettingsRequest getSettingsRequest = new GetSettingsRequest { data = new string[] { "VideoLicensed" } };
            engine.SendMessage(getSettingsRequest);
        }
        /// <summary>
        /// Sends the set settings request.
        /// </summary>
        /// <param name="data">The data.</param>
        private void SendSetSettingsRequest(Parameter[] data)
        {
            SetSettingsRequest setSettingsRequest = new SetSettingsRequest { data = data };
            engine.SendMessage(setSettingsRequest);
        }

        /// <summary>
        /// Sends the get audio devices request.
        /// </summary>
        private void SendGetAudioDevicesRequest()
        {
            GetAudioDevicesRequest getAudioDevicesRequest = new GetAudioDevicesRequest();
            engine.SendMessage(getAudioDevicesRequest);
        }

        /// <summary>
        /// Sends the set audio devices request.
        /// </summary>
        /// <param name="settings">The settings.</param>
        private void SendSetAudioDevicesRequest(IAudioSettings settings)
        {
            SetAudioDevicesRequest setAudioDevicesRequest = new SetAudioDevicesRequest();

            // Only element 0 of each list is sent as the selected device. An empty list sends no
            // device of that type.
            if (settings.SpeakerDevices.Any() && settings.SpeakerDevices[0] != null)
            {
                setAudioDevicesRequest.playbackDevice = settings.SpeakerDevices[0].name;
                setAudioDevicesRequest.playbackDeviceGUID = settings.SpeakerDevices[0].guid;
            }
            if (settings.RingerDevices.Any() && settings.RingerDevices[0] != null)
            {
                setAudioDevicesRequest.ringerDevice = settings.RingerDevices[0].name;
                setAudioDevicesRequest.ringerDeviceGUID = settings.RingerDevices[0].guid;
            }
            if (settings.MicrophoneDevices.Any() && settings.MicrophoneDevices[0] != null)
            {
                setAudioDevicesRequest.recordDevice = settings.MicrophoneDevices[0].name;
                setAudioDevicesRequest.recordDeviceGUID = settings.MicrophoneDevices[0].guid;
            }

            // The Specified flags must be set, or the serializer omits the value and the engine
            // keeps its own.
            setAudioDevicesRequest.enableRingerDevice = settings.EnableRingerDevices;
            setAudioDevicesRequest.enableRingerDeviceSpecified = true;

            setAudioDevicesRequest.enableRingViaSecondDevice = settings.EnableSecondaryRingerDevice;
            setAudioDevicesRequest.enableRingViaSecondDeviceSpecified = true;
            // save asks the engine to persist the choice, not just apply it for this session.
            setAudioDevicesRequest.saveSpecified = true;
            setAudioDevicesRequest.save = true;

            engine.SendMessage(setAudioDevicesRequest);
        }

        /// <summary>
        /// Sends the get cameras request.
        /// </summary>
        private void SendGetCamerasRequest()
        {
            GetVideoCameraInfoRequest getVideoCameraInfoRequest = new GetVideoCameraInfoRequest();
            engine.SendMessage(getVideoCameraInfoRequest);
        }

        /// <summary>
        /// Sends the get search directory request.
        /// </summary>
        private void SendGetSearchDirectoryRequest()
        {
            GetSearchDirectoryRequest getSearchDirectoryRequest = new GetSearchDirectoryRequest();
            engine.SendMessage(getSearchDirectoryRequest);
        }

        /// <summary>
        /// Sends the change search directory request.
        /// </summary>
        /// <param name="searchDirectorySettings">The search directory settings.</param>
        private void SendChangeSearchDirectoryRequest(ISearchDirectorySettings searchDirectorySettings)
        {
            ChangeSearchDirectoryRequest changeSearchDirectoryRequest = new ChangeSearchDirectoryRequest();
            // The cast requires the SearchDirectorySettings implementation. Any other
            // ISearchDirectorySettings throws InvalidCastException.
            changeSearchDirectoryRequest.searchDir = ((SearchDirectorySettings)searchDirectorySettings).GetSettings();

            engine.SendMessage(changeSearchDirectoryRequest);
        }

        /// <summary>
        /// Messages the received.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="ReceivedEventArgs"/> instance containing the event data.</param>
        private void MessageReceived(object sender, ReceivedEventArgs args)
        {
            BaseMessage msg = args.msg;

            if (msg is GetSettingsResponse)
            {
                GetSettingsResponse getSettingsResponse = (GetSettingsResponse)msg;

                lock (lockVariable_settings)
                {
                foreach (Parameter parameter in getSettingsResponse.data)
                {
                    // This write to settings is under lockVariable_settings, like
                    // UpdateSettings and GetSettingByName.
                    if (settings.ContainsKey(parameter.name))
                    {
                        settings[parameter.name] = parameter.value;

                        RaiseSettingsChangeEvent(Flare.Framework.Enums.SettingsEventType.Modify, parameter.name, parameter.value);
                    }
                    else
                    {
                        settings.Add(parameter.name, parameter.value);

                        RaiseSettingsChangeEvent(Flare.Framework.Enums.SettingsEventType.Add, parameter.name, parameter.value);
                    }
                }
                }

                // After the first successful load, later responses only refresh the cache and
                // publish Add/Modify events. The SettingAdded and state processing below then
                // happen only while not Ready.
                if (CurrentState == ConfigServiceState.Ready)
                {
                    return;
                }

                // Only the keys in this response are processed, not the whole cache. ToDictionary
                // throws if the engine sends the same name twice.
                Dictionary<string, Value> currentSettings = getSettingsResponse.data.ToDictionary(param => param.name, param => param.value);
                PerformPostGetSettingsProcess(currentSettings);
            }
            else if (msg is GetAudioDevicesResponse)
            {
                GetAudioDevicesResponse getAudioDevicesResponse = (GetAudioDevicesResponse)msg;

                // On failure the previous device lists are kept and no event is raised.
                if (getAudioDevicesResponse.statusCode == (int)ReturnCode.Success)
                {

                    lock (lockVariable_audioSettings)
                    {
                        if (getAudioDevicesResponse.enableRingerDeviceSpecified)
                        {
                            audioSettings.EnableRingerDevices = getAudioDevicesResponse.enableRingerDevice;
                        }

                        if (getAudioDevicesResponse.enableRingViaSecondDeviceSpecified)
                        {
                            audioSettings.EnableSecondaryRingerDevice = getAudioDevicesResponse.enableRingViaSecondDevice;
                        }

                        // Whole arrays are replaced under the audio lock. Readers that already
                        // hold an old array keep their snapshot.
                        audioSettings.MicrophoneDevices = this.GetAvailableDevices(getAudioDevicesResponse.microphoneList, AudioDeviceType.TYPE.Microphone);
                        audioSettings.SpeakerDevices = this.GetAvailableDevices(getAudioDevicesResponse.playbackList, AudioDeviceType.TYPE.Playback);
                        audioSettings.RingerDevices = this.GetAvailableDevices(getAudioDevicesResponse.ringerList, AudioDeviceType.TYPE.Ringer);
                    }

                    // A null value means that listeners should read AudioSettings themselves.
                    SendSettingAdded("AudioSettings", null);
                }
            }
            else if (msg is USBDeviceChangeEvent)
            {
                USBDeviceChangeEvent usbDeviceChangeEvent = (USBDeviceChangeEvent)msg;

                // One USB event can list both media types, which triggers both refreshes.
                foreach (MediaType.TYPE type in usbDeviceChangeEvent.mediaTypesChanged)
                {
                    switch (type)
                    {
                        case MediaType.TYPE.Audio:
                            SendGetAudioDevicesRequest();
                            break;

                        case MediaType.TYPE.Video:
                            SendGetCamerasRequest();
                            break;
                    }
                }
            }
            else if (msg is ConfigurationUpdatedEvent)
            {
                ConfigurationUpdatedEvent configurationUpdatedEvent = msg as ConfigurationUpdatedEvent;

                // The type is compared case-insensitively with the video media type name. On a
                // match the cached UserEnableVideo value is re-announced, and VideoLicensed is
                // re-read from the engine.
                if (configurationUpdatedEvent.type.ToLower(CultureInfo.InvariantCulture).Equals(MediaType.GetNameFromType(MediaType.TYPE.Video).ToLower(CultureInfo.InvariantCulture)))
                {
                    // This assumes UserEnableVideo has already been loaded, otherwise the indexer
                    // throws KeyNotFoundException.
                    SendSettingUpdated("UserEnableVideo", settings["UserEnableVideo"]);
                    SendGetSettingsVideoLicensed();
                }
                // Unlike the video check, this comparison is exact and case-sensitive.
                if (configurationUpdatedEvent.type == ConfigUserCredentials)
                { 
                    // Only the credential parameters are re-read. The response then goes through
                    // the normal GetSettingsResponse path.
                    GetSettingsRequest getSettingsRequest  = new GetSettingsRequest { data = UserCredentialParams.userCredentialParams };
                    engine.SendMessage(getSettingsRequest);
                }
            }
            else if (msg is GetSearchDirectoryResponse)
            {
                GetSearchDirectoryResponse getSearchDirectoryResponse = msg as GetSearchDirectoryResponse;

                ReturnCode returncode = (ReturnCode)(getSearchDirectoryResponse.statusCode);

                // NoSearchPaths still carries usable settings, so it is loaded like Success. Any
                // other status keeps the previous settings.
                if (returncode == ReturnCode.Success || returncode == ReturnCode.NoSearchPaths)
                {
                    searchDirectorySettings.LoadSettings(getSearchDirectoryResponse.searchDir);
                    SendSettingAdded("SearchDirectorySettings", null);
                }
            }
            else if (msg is ChangeSearchDirectoryResponse)
            {
                // A change response does not carry the resulting settings, so they are fetched
                // again. The GetSearchDirectoryResponse then reloads them and raises SettingAdded.
                SendGetSearchDirectoryRequest(); // send after change to get correct flag settings
            }
            else if (msg is VolumeUpdatedEvent)
            {
                VolumeUpdatedEvent volumeUpdatedEvent = msg as VolumeUpdatedEvent;
                DeviceStatus device;
                // Device types other than playback, microphone and ringer are ignored.
                switch (AudioDeviceType.GetTypeFromName(volumeUpdatedEvent.deviceType))
                {
                    case AudioDeviceType.TYPE.Playback:
                        // Find returns null when no device has this GUID, for example after the
                        // list was refreshed. The next line then throws NullReferenceException.
                        device = AudioSettings.SpeakerDevices.ToList().Find(speaker => speaker.guid == volumeUpdatedEvent.deviceGUID);
                        device.volume = volumeUpdatedEvent.volume;
                        break;
                    case AudioDeviceType.TYPE.Microphone:
                        device = AudioSettings.MicrophoneDevices.ToList().Find(microphone => microphone.guid == volumeUpdatedEvent.deviceGUID);
                        device.volume = volumeUpdatedEvent.volume;
                        break;
                    case AudioDeviceType.TYPE.Ringer:
                        device = AudioSettings.RingerDevices.ToList().Find(ringer => ringer.guid == volumeUpdatedEvent.deviceGUID);
                        device.volume = volumeUpdatedEvent.volume;
                        break;
                }
            }
			else if (msg is RemoteDataDownloadEndedEvent)
            {
                RemoteDataDownloadEndedEvent remoteDataDownloadEndedEvent = msg as RemoteDataDownloadEndedEvent;
                string remoteDataType = remoteDataDownloadEndedEvent.type;

                // Messaging parameters depend on the endpoint info, so they are only re-read once
                // it has finished downloading.
                if (remoteDataType == "EndpointInfo") // refresh messaging parameters once the endpoint info has been downloaded
                {
                    GetSettingsRequest getSettingsRequest = new GetSettingsRequest { data = MessagingParams.MessagingParameters };
                    engine.SendMessage(getSettingsRequest);
                }
            }
        }

        /// <summary>
        /// Sends the set settings command.
        /// </summary>
        /// <param name="newParameter">The new parameter.</param>
        private void SendSetSettingsCommand(Parameter[] newParameter)
        {
            SetSettingsCommand setSettingsCommand = new SetSettingsCommand(newParameter, this);
            setSettingsCommand.ExecuteNext();
        }

        /// <summary>
        /// Gets the avilable devices.
        /// </summary>
        /// <param name="inputDeviceList">The input device list.</param>
        /// <param name="deviceType">The device type.</param>
        /// <returns>DeviceStatus[]</returns>
        private DeviceStatus[] GetAvailableDevices(DeviceStatus[] inputDeviceList, AudioDeviceType.TYPE deviceType)
        {
            IList<DeviceStatus> availableDeviceList = new List<DeviceStatus>();

            // A null list from the engine gives an empty array, never null.
            if (inputDeviceList != null)
            {
                foreach (DeviceStatus device in inputDeviceList)
                {
                        // Unavailable devices are dropped, and each kept device is stamped with
                        // this list's type name. SendRequestToSetDeviceVolume later maps that name
                        // back to a type. The input objects themselves are modified.
                        if (device.available)
                        {
                            device.type = AudioDeviceType.GetNameFromType(deviceType);
                            availableDeviceList.Add(device);
                        }
                }
            }
            return availableDeviceList.ToArray();
        }

        /// <summary>
        /// Sends the request to set device volume.
        /// </summary>
        /// <param name="audioDevice">The audio device.</param>
        /// <param name="changedVolume">The changed volume.</param>
        private void SendRequestToSetDeviceVolume(DeviceStatus audioDevice, double changedVolume)
        {
            engine.SendMessage(new SetVolumeRequest
            {
                deviceGUID = audioDevice.guid,
                deviceType = AudioDeviceType.GetTypeFromName(audioDevice.type),
                deviceName = audioDevice.name,
                volume = Convert.ToInt32(changedVolume),  
                save = true,
                saveSpecified = true
            });
        }

        /// <summary>
        /// Performs the post get settings process.
        /// </summary>
        /// <param name="currentSettings">The current settings.</param>
        private void PerformPostGetSettingsProcess(Dictionary<string, Value> currentSettings)
        {
            foreach (string name in currentSettings.Keys)
            {
                // Keeps the DialingRulesEnabled property in step with the loaded value. No
                // EnableDialingRulesUpdated event is raised on load.
                if (name.Equals("UserEnableDialingRules"))
                {
                    dialingRulesEnabled = currentSettings["UserEnableDialingRules"].boolValue;
                }

                SendSettingAdded(name, currentSettings[name]);
            }

            // The service is Ready only when both SIP values are cached and non-empty. Anything
            // else, including one value empty, moves it to Uninitialized.
            if (settings.ContainsKey("SipControllerList") && settings.ContainsKey("SipDomain"))
            {
                if (!string.IsNullOrEmpty(settings["SipControllerList"].stringValue) && !string.IsNullOrEmpty(settings["SipDomain"].stringValue))
                {
                    ChangeState(ConfigServiceState.Ready);
                }
                else
                {
                    ChangeState(ConfigServiceState.Uninitialized);
                }
            }
            else
            {
                ChangeState(ConfigServiceState.Uninitialized);
            }
        }

        /// <summary>
        /// Notify Aura policy dependent value changes that needs to notify AuraPolicy
        /// </summary>
        /// <param name="settingName">Name of the setting.</param>
        /// <param name="settingValue">The setting value.</param>
        private void NotifyAuraPolicyDependentValueChanges(string settingName, Value settingValue)
        {
            // Only ConferenceFactoryURI is forwarded to the policy handler. A removal sends an
            // empty string, not null, so the throw below is reached only when an added or updated
            // value is null.
            if ("ConferenceFactoryURI" == settingName)
            {
                if (settingValue == null)
                {
                    throw new InvalidOperationException("settingValue == null");
                }

                // The handler is resolved lazily by its type's full name. If it is not registered,
                // the update is dropped and resolution is tried again on the next change.
                if (auraPolicyRequirementHandler == null)
                {
                    if (ServiceLocator.Current.GetInstance<IUnityContainer>().IsRegistered(typeof(FlarePolicy.IFlarePolicyRequirementHandler), typeof(FlarePolicy.AuraPolicyRequirementHandler).FullName))
                    {
                        auraPolicyRequirementHandler = (FlarePolicy.AuraPolicyRequirementHandler)ServiceLocator.Current.GetInstance<FlarePolicy.IFlarePolicyRequirementHandler>(typeof(FlarePolicy.AuraPolicyRequirementHandler).FullName);

                        auraPolicyRequirementHandler.OnConferenceFactoryUriUpdated(settingValue.stringValue);
                    }
                }
                else
                {
                    auraPolicyRequirementHandler.OnConferenceFactoryUriUpdated(settingValue.stringValue);
                }
            }
        }

        /// <summary>
        /// Raise settings publish event.
        /// </summary>
        /// <param name="eventType">The event type.</param>
        /// <param name="key">The key.</param>
        /// <param name="data">The data.</param>
        internal void RaiseSettingsChangeEvent(Flare.Framework.Enums.SettingsEventType eventType, string key, Object data)
        {
            SettingsChangeInfo settingsChangeInfo = new SettingsChangeInfo(eventType, key, data);

            this.eventAggregator.GetEvent<SettingsChangeEvent>().Publish(settingsChangeInfo);
        }

        #region ICommandResponseHandler Members

        /// <summary>
        /// Handles the command request response.
        /// </summary>
        /// <param name="requestResponse">The request response.</param>
        public void HandleCommandRequestResponse(CommandBaseResponse requestResponse)
        {
        }

        #endregion
    }
}
