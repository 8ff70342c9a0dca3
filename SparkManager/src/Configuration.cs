using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.ComponentModel;

using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace SparkManager
{
    /// <summary>
    /// ManagerConfiguration class provides API to export and import Manager settings to/from Manager Service Engine.
    /// </summary>
    public class Configuration : APILogger, INotifyPropertyChanged
    {
        public delegate void SettingsUpdatedEvent();
        public delegate void SettingsCommittedEvent(ConfigurationEventArgs e);
        public delegate void SettingsInitializedEvent(ConfigurationEventArgs e);

        /// <summary>
        /// Raised by every setter after caching, even when the value equals the cached one or was
        /// dropped as null.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised after a GetSettingsResponse with parameters once initialized. This includes the
        /// first load, right after SettingsInitialized.
        /// </summary>
        public event SettingsUpdatedEvent SettingsUpdated;
        /// <summary>
        /// Raised once per commit: from CommitTransaction when nothing was pending, otherwise from
        /// the engine message handler.
        /// </summary>
        public event SettingsCommittedEvent SettingsCommitted;
        /// <summary>
        /// Raised for the first GetSettingsResponse processed while not initialized, on success and
        /// on failure.
        /// </summary>
        public event SettingsInitializedEvent SettingsInitialized;

        /// <summary>
        /// These names are compared exactly in GetConfigParams. They also arrive from the engine as
        /// ConfigurationUpdatedEvent.type.
        /// </summary>
        private const string ConfigMedia = "Media";
        private const string ConfigAudio = "Audio";
        private const string ConfigVideo = "Video";
        private const string ConfigUserInterface = "UserInterface";
        private const string ConfigEndpointInfo = "EndpointInfo";
        private const string ConfigNetworkInfo = "NetworkInfo";
        private const string ConfigAll = "All";
        private const string ConfigUserCredentials = "DataUserCredentials";
        private const string ConfigDialPlan = "DialPlan";
        private const string ConfigSip = "SipConfig";
        private const string ConfigServerIntegration = "ServerIntegration";

        /// <summary>
        /// Cache of engine values, boxed as bool, int or string as received or as the setters store
        /// them. Fallback values are never written here.
        /// </summary>
        protected Dictionary<SparkConfig.etConfigParameter, object> configData = null;
        /// <summary>
        /// Maps each changed parameter to its value before the first change since the last commit
        /// or rollback. The keys decide what SaveSettings sends, and the values are used only by
        /// RollBackTransaction.
        /// </summary>
        protected Dictionary<SparkConfig.etConfigParameter, object> pendingUpdates = null;
        /// <summary>
        /// No deduplication: a parameter listed in two groups would be named twice in the "All"
        /// request.
        /// </summary>
        protected List<SparkConfig.etConfigParameter> allParams = new List<SparkConfig.etConfigParameter>();
        protected bool isInitialized = false;
        /// <summary>
        /// Set by Initialize. Cleared only when a GetSettingsResponse is processed while not
        /// initialized.
        /// </summary>
        protected bool isInitializeInProgress = false;
        /// <summary>
        /// Set by BeginTransaction. Cleared by a rollback, by a commit with nothing pending, or by
        /// the SetSettingsResponse.
        /// </summary>
        protected bool isTransactionInProgress = false;
        /// <summary>
        /// True from sending the changes until the SetSettingsResponse arrives. While true,
        /// rollback and a second commit are refused.
        /// </summary>
        protected bool isCommitInProgress = false;

        /// <summary>
        /// Returned by the PIP getters while the cache holds no value for them.
        /// </summary>
        protected const PIPWindowLocation defaultPIPLocation = PIPWindowLocation.BottomRight;
        protected const PIPWindowMobility defaultPIPMobility = PIPWindowMobility.SnapToCorners;
        protected const PIPWindowSize defaultPIPSize = PIPWindowSize.Medium;
        protected const PIPWindowVisibility defaultPIPVisibility = PIPWindowVisibility.Show;

        /// <summary>
        /// Set once the first GetSettingsResponse has been processed. Being an AutoResetEvent, it
        /// releases one waiter per Set.
        /// </summary>
        private AutoResetEvent initializeAutoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set when the SetSettingsResponse ends a transaction. It releases one
        /// CommitTransactionAndWait caller.
        /// </summary>
        private AutoResetEvent commitAutoResetEvent = new AutoResetEvent(false);

        private readonly IEngine engine;

        private const string ANONYMOUS_USER = "anonymous";
        /// <summary>
        /// A parameter is fetched by Initialize only if it appears in one of these arrays. Having
        /// an accessor does not cause a fetch.
        /// </summary>
        private static readonly SparkConfig.etConfigParameter[] userCredentialConfigParams =
                                               new SparkConfig.etConfigParameter[] 
        { SparkConfig.etConfigParameter.eCONFIG_SIGNAL_PROTOCOL, 
        SparkConfig.etConfigParameter.eCONFIG_ALLOW_SIGNAL_PROTOCOL_CHANGE, 
        SparkConfig.etConfigParameter.eCONFIG_SIP_USER_ID, 
        SparkConfig.etConfigParameter.eCONFIG_SIP_USER_ACCOUNT, 
        SparkConfig.etConfigParameter.eCONFIG_SIP_USER_PASSWORD, 
        SparkConfig.etConfigParameter.eCONFIG_PREV_SIP_USER_ACCOUNT };
        private static readonly SparkConfig.etConfigParameter[] networkInfoConfigParams = 
            new SparkConfig.etConfigParameter[]
        { SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_QOS, 
        SparkConfig.etConfigParameter.eCONFIG_LAYER2_PRIORITY_FOR_VIDEO,
        SparkConfig.etConfigParameter.eCONFIG_DSCP_FOR_VIDEO, 
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_RTP_PORT_LOW, 
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_RTP_PORT_RANGE, 
        SparkConfig.etConfigParameter.eCONFIG_VIRTUAL_IP_ADDRESS, 
        SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_INTEFACE, 
        SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_PORTS, 
        SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_PORT_LOW, 
        SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_PORT_RANGE, 
        SparkConfig.etConfigParameter.eCONFIG_VLAN_ID, 
        SparkConfig.etConfigParameter.eCONFIG_LAYER2_PRIORITY_FOR_AUDIO, 
        SparkConfig.etConfigParameter.eCONFIG_DSCP_FOR_AUDIO };
        private static readonly SparkConfig.etConfigParameter[] mediaConfigParams = 
            new SparkConfig.etConfigParameter[]
        { SparkConfig.etConfigParameter.eCONFIG_USER_SESSION_MAX_BIT_RATE, 
        SparkConfig.etConfigParameter.eCONFIG_SESSION_MAX_BIT_RATE, 
        SparkConfig.etConfigParameter.eCONFIG_MEDIA_ENCRYPTION_PARAMETERS, 
           };
        private static readonly SparkConfig.etConfigParameter[] videoConfigParams =
                                                   new SparkConfig.etConfigParameter[] 
        { 
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_LICENSED, 
        SparkConfig.etConfigParameter.eCONFIG_ENABLE_VIDEO, 
        SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_VIDEO, 
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_CPU_PRIORITY,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_DYNAMIC_BW,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_LOCATION,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_WINDOW_SIZE,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_MOBILITY,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_VISIBILITY,
        SparkConfig.etConfigParameter.eCONFIG_ENABLE_H264_SVC, 
        SparkConfig.etConfigParameter.eCONFIG_ENABLE_H264, 
        SparkConfig.etConfigParameter.eCONFIG_ENABLE_H2631998, 
        SparkConfig.etConfigParameter.eCONFIG_ENABLE_H263, 
        SparkConfig.etConfigParameter.eCONFIG_ENABLE_H261, 
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_PERFORMANCE_MODE,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_MAX_FRAME_RATE,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_PREFERRED_CAMERA,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_PROFILE,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_PROFILE_IOP,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_LEVEL,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PROFILE,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PROFILE_IOP,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_LEVEL,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PACKETIZATION_MODE,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_FORMATS_AND_LAYERS,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_MAX_BIT_RATE,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_SQCIFMPI,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_QCIFMPI,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CIFMPI,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CI_F4_MPI,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_FLICKER_REDUCTION,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_DENOISING,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_FRAME_UP_SCALE,
        SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_INTERPOLATE_SCALING,
        };
        /// <summary>
        /// No GetConfigParams branch matches "Audio", so these parameters are fetched only as part
        /// of "All".
        /// </summary>
        private static readonly SparkConfig.etConfigParameter[] audioConfigParams =
                                                    new SparkConfig.etConfigParameter[]
        { SparkConfig.etConfigParameter.eCONFIG_ENABLE_COMFORT_NOISE,
        SparkConfig.etConfigParameter.eCONFIG_ENABLE_ISACSWB,
        SparkConfig.etConfigParameter.eCONFIG_ENABLE_ISAC,
        SparkConfig.etConfigParameter.eCONFIG_ENABLE_G722,
        SparkConfig.etConfigParameter.eCONFIG_ENABLE_G729,
        SparkConfig.etConfigParameter.eCONFIG_ENABLE_G711_ALAW,
        SparkConfig.etConfigParameter.eCONFIG_ENABLE_G711MULAW,
        SparkConfig.etConfigParameter.eCONFIG_ALLOW_MIC_BOOST,
        SparkConfig.etConfigParameter.eCONFIG_RINGING_DEVICE_AUTO_SELECT,};
        /// <summary>
        /// No GetConfigParams branch matches "DialPlan", so these parameters are fetched only as
        /// part of "All".
        /// </summary>
        private static readonly SparkConfig.etConfigParameter[] dialplanConfigParams =
                                    new SparkConfig.etConfigParameter[]
        { SparkConfig.etConfigParameter.eCONFIG_ENABLE_DIALING_RULES, 
          SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_DIALING_RULES, 
          SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_OUTSIDE_LINE_ACCESS_CODE,
          SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_COUNTRY_CODE,
          SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_LONG_DISTANCE_ACCESS_CODE,
          SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_INTERNATIONAL_ACCESS_CODE,
          SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_INTERNAL_EXTENS_NUMB_LENGTH,
          SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_NATIONAL_PHONE_NUMB_LENGTH_LIST,
          SparkConfig.etConfigParameter.eCONFIG_CONFIRM_DIAL_STRING_ENABLED,
          SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_AREA_CODE,
          SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_LOCAL_CALL_PREFIX,
          SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_PBX_PREFIX,
          SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_EXTENSION_LENGTH_LIST,
          SparkConfig.etConfigParameter.eCONFIG_MAX_C2_D_DIALABLE_LENGTH,
          SparkConfig.etConfigParameter.eCONFIG_MIN_C2_D_DIALABLE_LENGTH
        };
        /// <summary>
        /// Fetched as part of "All" and again whenever a "SipConfig" update event arrives.
        /// </summary>
        private static readonly SparkConfig.etConfigParameter[] sipConfigParams =
                                        new SparkConfig.etConfigParameter[]
        { SparkConfig.etConfigParameter.eCONFIG_SIP_MODE,
          SparkConfig.etConfigParameter.eCONFIG_SIP_DOMAIN, 
          SparkConfig.etConfigParameter.eCONFIG_SIP_PROXY_SERVER_LIST, 
          SparkConfig.etConfigParameter.eCONFIG_SIP_CONTROLLER_LIST, 
          SparkConfig.etConfigParameter.eCONFIG_FAST_RESPONSE_TIMEOUT,
          SparkConfig.etConfigParameter.eCONFIG_SIP_REG_PROXY_POLICY,
          SparkConfig.etConfigParameter.eCONFIG_FAILBACK_POLICY,
          SparkConfig.etConfigParameter.eCONFIG_SIP_SIGNAL_TRANSPORT_TYPE,
          SparkConfig.etConfigParameter.eCONFIG_REGISTRATION_WINDOW,
          SparkConfig.etConfigParameter.eCONFIG_LINE_RESERVATION_TIMER,
          SparkConfig.etConfigParameter.eCONFIG_LOGIN_MODE,
          SparkConfig.etConfigParameter.eCONFIG_TELECOMMUTE_NUMBER,
          SparkConfig.etConfigParameter.eCONFIG_ALTERNATE_GK_ADDRESS_LIST,
          SparkConfig.etConfigParameter.eCONFIG_DISCOVER_GALDEVIA_ENVIRONMENT
        };
        /// <summary>
        /// Fetched as part of "All" and again whenever a "ServerIntegration" update event arrives.
        /// </summary>
        private static readonly SparkConfig.etConfigParameter[] serverIntegrationParams =
                                            new SparkConfig.etConfigParameter[]
        { SparkConfig.etConfigParameter.eCONFIG_ENABLE_ONE_X_PORTAL,
          SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_ONE_X_PORTAL,
          SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_USER_NAME,
          SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_PASSWORD,
          SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_URL,
          SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_ENABLED,
          SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_SERVER_ADDRESS,
          SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_DOMAIN,
          SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_USER_NAME,
          SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_PASSWORD,
          SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_AUTO_DISCOVER
        };

        /// <summary>
        /// No GetConfigParams branch matches "UserInterface", so these parameters are fetched only
        /// as part of "All".
        /// </summary>
        private static readonly SparkConfig.etConfigParameter[] userInterfaceConfigParams =
                                           new SparkConfig.etConfigParameter[]
        { SparkConfig.etConfigParameter.eCONFIG_MICROSOFT_OUTLOOK_CONTACTS,
          SparkConfig.etConfigParameter.eCONFIG_LOTUS_NOTES_CONTACTS,
          SparkConfig.etConfigParameter.eCONFIG_GALDEVIA_SEARCH_DIRECTORY,
          SparkConfig.etConfigParameter.eCONFIG_PPM_CONTACTS,
          SparkConfig.etConfigParameter.eCONFIG_CES_CONTACTS,
          SparkConfig.etConfigParameter.eCONFIG_ENABLE_OUTLOOK,
          SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_OUTLOOK_INTEGRATOR,
          SparkConfig.etConfigParameter.eCONFIG_ENABLE_WEB_DIAL_IE,
          SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_WEB_DIAL_IE,
          SparkConfig.etConfigParameter.eCONFIG_ENABLE_WEB_DIAL_FIREFOX,
          SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_WEB_DIAL_FIREFOX,
          SparkConfig.etConfigParameter.eCONFIG_LANGUAGE_FONT,
          SparkConfig.etConfigParameter.eCONFIG_BLOCK_EMERGENCY_CALL,
          SparkConfig.etConfigParameter.eCONFIG_USE_OWN_EXT_FOR_EMERGENCY_CALL,
          SparkConfig.etConfigParameter.eCONFIG_EMERGENCY_PHONE_NUMBER,
          SparkConfig.etConfigParameter.eCONFIG_EMERGENCY_NUMBER,
          SparkConfig.etConfigParameter.eCONFIG_ENABLE_VIDEO_LICENSE_OVERRIDE,
          SparkConfig.etConfigParameter.eCONFIG_VIDEO_LICENSE_OVERRIDE_EXPIRY_DATE,
          SparkConfig.etConfigParameter.eCONFIG_MESSAGING_APP_PHONE_NUMBER,
          SparkConfig.etConfigParameter.eCONFIG_PRESENCE_SERVER_IN_USE,
          SparkConfig.etConfigParameter.eCONFIG_PRESENCE_SERVER_LIST,
          SparkConfig.etConfigParameter.eCONFIG_ENABLE_PRESENCE
          };
        /// <summary>
        /// Created during type initialization, at the latest when Instance is first read. Creating
        /// it subscribes the instance to engine messages.
        /// </summary>
        private static readonly Configuration instance = new Configuration();

        /// <summary>
        /// Internal, so other code in the assembly can create further instances. Each one has its
        /// own cache and its own subscription to engine messages.
        /// </summary>
        internal Configuration()
            : base(etSparkManagerLogCat.GENERAL)
        {
            configData = new Dictionary<SparkConfig.etConfigParameter, object>();
            pendingUpdates = new Dictionary<SparkConfig.etConfigParameter, object>();
            // allParams is the concatenation of the groups in this order. It is what Initialize
            // requests through ConfigAll.
            allParams.AddRange(userCredentialConfigParams);
            allParams.AddRange(networkInfoConfigParams);
            allParams.AddRange(mediaConfigParams);
            allParams.AddRange(videoConfigParams);
            allParams.AddRange(audioConfigParams);
            allParams.AddRange(dialplanConfigParams);
            allParams.AddRange(userInterfaceConfigParams);
            allParams.AddRange(sipConfigParams);
            allParams.AddRange(serverIntegrationParams);


            // ServiceLocator.Current must be set and IEngine registered before Instance is first
            // used. An exception here surfaces as a TypeInitializationException, and the type
            // cannot be used afterwards in that AppDomain.
            engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();

            //subscribe to receive engine messages
            engine.MessageReceived += Engine_MessageReceived;
        }

        /// <summary>
        /// Get the Configuration singleton.
        /// </summary>
        public static Configuration Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Notifies clients that a Configuration property value has changed.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The name must exactly match a public property of this object. A mismatch logs a
            // warning and raises no PropertyChanged.
            if (!VerifyProperty(propertyName))
            {
                LogWarn("OnPropertyChanged called with non-existent property : " + propertyName);
                return;
            }

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Processes messages receieved from the engine.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void Engine_MessageReceived(object sender, ReceivedEventArgs args)
        {
            BaseMessage msg = args.msg;
            // A ConfigurationUpdatedEvent does not carry values. It triggers a fresh request for
            // its category, and the values arrive later as a GetSettingsResponse.
            if (msg is ConfigurationUpdatedEvent)
            {
                ProcessConfigurationUpdatedEvent(msg as ConfigurationUpdatedEvent);
            }
            else if (msg is SetSettingsResponse)
            {
                SetSettingsResponse response = msg as SetSettingsResponse;
                if (response != null)
                {
                    ReturnCode retVal = (ReturnCode)response.statusCode;
                    if (retVal != ReturnCode.RC_SUCCESS)
                    {
                        LogError("FAILED: message[{0}], satus[{1}], reason[{2}]",
                                  msg, retVal, response.reason);
                    }
                    // Per-parameter failures are logged even when the overall status is success.
                    LogFailureInfo(response.failureInfo);

                    // A SetSettingsResponse ends the transaction only when one is open. Outside a
                    // transaction it is only logged.
                    if (isTransactionInProgress)
                    {
                        isTransactionInProgress = false;   // transaction will be done after response for (response from set message for current transaction has been received)
                        isCommitInProgress = false;
                        // The flags are cleared before the event is Set, so a thread released from
                        // CommitTransactionAndWait sees the transaction already finished. It may
                        // resume before the SettingsCommitted handlers run.
                        commitAutoResetEvent.Set();

                        if (SettingsCommitted != null)
                        {
                            // Carries the engine's status code. This is how subscribers learn that
                            // the engine rejected a commit.
                            SettingsCommitted(new ConfigurationEventArgs(retVal));
                        }
                    }
                }
            }
            else if (msg is GetSettingsResponse)
            {
                GetSettingsResponse getSettingsResp = msg as GetSettingsResponse;
                ProcessGetSettingsResponse(getSettingsResp);
            }
        }

        /// <summary>
        /// Starts a transaction for setting parameter updates via SetConfigSettings API
        /// </summary>
        public void BeginTransaction()
        {
            LogDebug("Spark Configuration transaction started.");

            // Setters queue changes even without an open transaction. BeginTransaction discards
            // any such leftovers by rolling them back before the new transaction starts.
            if (pendingUpdates.Count > 0)
            {
                LogWarn("BeginTransaction called with pending updates, rolling back current changes.\n");
                RollBackTransaction();
            }

            isTransactionInProgress = true;
        }

        /// <summary>
        /// Commits the current Configuration transaction and saves
        /// the each setting persistently to Manager Service.
        /// </summary>
        public void CommitTransaction()
        {
            LogDebug("Commit Configuration transaction.");
            if (!isTransactionInProgress)
            {
                LogWarn("CommitTransaction called without BeginTransaction");
                return;
            }

            // A second commit while one is outstanding is ignored. Changes made in between stay
            // pending for a later commit.
            if (isCommitInProgress)
            {
                LogWarn("CommitTransaction already in progress");
                return;
            }

            // Set before SaveSettings so that a response handled during the send finds the commit
            // marked as in progress.
            isCommitInProgress = true;
            bool commitValuesToService = SaveSettings();
            // SaveSettings returns false when nothing is pending. The transaction then ends at
            // once with RC_SUCCESS, and SettingsCommitted is raised synchronously on the caller's
            // thread.
            if (commitValuesToService == false)
            {
                LogDebug("No Configuration changes to commit.");
                isCommitInProgress = false;
                isTransactionInProgress = false;

                if (SettingsCommitted != null)
                {
                    SettingsCommitted(new ConfigurationEventArgs(ReturnCode.RC_SUCCESS));
                }
            }
        }

        /// <summary>
        /// Commits the current Configuration transaction and waits
        /// for the Manager Service Engine.
        /// </summary>
        public void CommitTransactionAndWait()
        {
            commitAutoResetEvent.Reset();
            CommitTransaction();
            // True only when a request was sent, or an earlier commit is still outstanding.
            // WaitOne has no timeout, so the caller blocks until a SetSettingsResponse arrives.
            if (isCommitInProgress)
            {
                commitAutoResetEvent.WaitOne();
            }
        }

        /// <summary>
        /// Roll back the transaction as if the BeginTransaction was not called.
        /// </summary>
        public void RollBackTransaction()
        {
            LogDebug("Rolling back transaction..");
            // Refused while a commit is outstanding. The sent values cannot be recalled, and
            // SaveSettings has already cleared pendingUpdates.
            if (isCommitInProgress)
            {
                LogWarn("RollBackTransaction called when CommitTransaction is already in progress");
                return;
            }

            foreach (KeyValuePair<SparkConfig.etConfigParameter, object> param in pendingUpdates)
            {
                // Restores the recorded old value in the cache. The key is already in
                // pendingUpdates, so this call does not add to the dictionary being enumerated.
                // Only configData changes. A null old value means the key was not cached before,
                // so it is removed from the cache.
                if (param.Value == null)
                {
                    configData.Remove(param.Key);
                }
                else
                {
                    SetConfigSetting(param.Key, param.Value, true);
                }
            }
            // Nothing is sent to the engine. Pending values were never sent, so there is nothing
            // to undo there.
            pendingUpdates.Clear();
            isTransactionInProgress = false;

            LogDebug("Transaction rollback completed...");
        }

        /// <summary>
        /// True if the object has been initialized and all parameters have been initialized with actual data.
        /// </summary>
        public bool IsInitialized
        {
            get { return isInitialized; }
        }

        /// <summary>
        /// True only when both the administrator flag and the user flag are true. An unloaded flag
        /// reads as false.
        /// </summary>
        public bool UsingOneXPortal
        {
            get
            {
                bool retVal = false;
                if (EnableOneXPortal && UserEnableOneXPortal)
                {
                    retVal = true;
                }
                return retVal;
            }
        }

        /// <summary>
        /// True only when both the administrator flag and the user flag for IE web dialing are
        /// true.
        /// </summary>
        public bool UsingWebDialIE
        {
            get
            {
                bool retVal = false;
                if (EnableWebDialIE && UserEnableWebDialIE)
                {
                    retVal = true;
                }
                return retVal;
            }
        }


        /// <summary>
        /// Indicates whether an Configuration transaction is currently in progress.
        /// </summary>
        public bool IsTransactionInProgress
        {
            get { return isTransactionInProgress; }
        }

        /// <summary>
        /// Initializes the ManagerConfiguration API.
        /// </summary>
        public void Initialize()
        {
            // Only one initial load is allowed. Once it has succeeded, values are refreshed
            // through ConfigurationUpdatedEvent.
            if (isInitialized)
            {
                LogWarn("Initialize called when already initialized.");
                return;
            }
            if (isInitializeInProgress)
            {
                LogWarn("Initialize called when initialize is already in progress.");
                return;
            }

            // Set before the request goes out. A response handled during RequestSettings clears
            // the flag, and nothing sets it again afterwards.
            isInitializeInProgress = true;
            // Request Engine for all Configuration Particulars.
            RequestSettings(ConfigAll);
        }

        /// <summary>
        /// Initializes the ManagerConfiguration API. Wait until initialized.
        /// </summary>
        public bool InitializeAndWait()
        {
            Initialize();
            if (isInitializeInProgress)
            {
                // Skipped when Initialize returned early because the load had already finished.
                // Returns false if the engine answered with a failure.
                initializeAutoResetEvent.WaitOne();
            }
            return isInitialized;
        }

        #region Accessors

        /// <summary>
        /// Summary:
        /// Gets the UserAccount value.
        /// 
        /// Description:
        /// The UserAccount is a read only configuration item that is based on SipUserAccount and SipDomain.
        /// </summary>

        public string UserAccount
        {
            get
            {
                // Compared exactly with "anonymous". PrevSipUserAccount is used only when it is
                // non-empty.
                string retVal = SipUserAccount;
                if (retVal == ANONYMOUS_USER && PrevSipUserAccount.Length > 0)
                {
                    retVal = PrevSipUserAccount;
                }

                // Removes every occurrence of "@" plus SipDomain. Example: account "1001@dom" with
                // SipDomain "dom" gives "1001".
                string fullDomain = "@" + SipDomain;
                if (retVal.Contains(fullDomain))
                {
                    retVal = retVal.Replace(fullDomain, "");
                }

                return retVal;
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the SipUserId value.
        /// 
        /// Description:
        /// The SipUserId configuration item specifies the user ID used in SIP digest authentication challenge responses (the username component in a SIP Authorization header).
        /// </summary>

        public string SipUserId
        {
            get
            {
                string retVal = "";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_USER_ID);
                if (obj != null)
                {
                    retVal = obj.ToString();
                }
                return retVal;
            }
            set
            {
                // updateReqd true queues the change for the next commit unless the value equals
                // the cached one.
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_USER_ID, value, updateReqd);
                OnPropertyChanged("SipUserId");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the SipUserPassword value.
        /// 
        /// Description:
        /// The SipUserPassword configuration item provides the password to be used in responses to SIP digest authentication challenges.
        /// </summary>

        public string SipUserPassword
        {
            get
            {
                string retVal = "";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_USER_PASSWORD);
                if (obj != null)
                {
                    retVal = obj.ToString();
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_USER_PASSWORD, value, updateReqd);
                OnPropertyChanged("SipUserPassword");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the SipUserAccount value.
        /// 
        /// Description:
        /// The SipUserAccount configuration item identifies the caller in SIP signaling and sent to the SIP device (e.g. a 96xx series phone) for presentation to the user via the phone's user interface.
        /// </summary>

        public string SipUserAccount
        {
            get
            {
                string retVal = "";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_USER_ACCOUNT);
                if (obj != null)
                {
                    retVal = obj.ToString();
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_USER_ACCOUNT, value, updateReqd);
                OnPropertyChanged("SipUserAccount");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the PrevSipUserAccount value.
        /// 
        /// Description:
        /// This configuration item is used internally by Spark.  When SipUserAccount = "anonymous", Spark utilizes the PrevSipUserAccount for UI display.
        /// </summary>

        public string PrevSipUserAccount
        {
            get
            {
                string retVal = "";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_PREV_SIP_USER_ACCOUNT);
                if (obj != null)
                {
                    retVal = obj.ToString();
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_PREV_SIP_USER_ACCOUNT, value, updateReqd);
                OnPropertyChanged("PrevSipUserAccount");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoEnableQOS value.
        /// 
        /// Description:
        /// The VideoEnableQOS configuration item specifies the configuration of the DSCPForVideo parameter
        /// </summary>

        public bool VideoEnableQOS
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_QOS);
                if (obj != null)
                {
                    // The cast requires a cached bool. An engine value of any other type throws
                    // InvalidCastException.
                    retVal = (bool)obj;
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_QOS, value, updateReqd);
                OnPropertyChanged("VideoEnableQOS");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the Layer2PriorityForVideo value.
        /// 
        /// Description:
        /// The Layer2PriorityForVideo configuration item specifies the priority of the 802.1Q header for video media.
        /// </summary>

        public int Layer2PriorityForVideo
        {
            get
            {
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_LAYER2_PRIORITY_FOR_VIDEO);
                // Reads -1 until the engine supplies a value. The audio counterparts read 0
                // instead.
                int retVal = (obj != null) ? (int)obj : -1;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_LAYER2_PRIORITY_FOR_VIDEO, value, updateReqd);
                OnPropertyChanged("Layer2PriorityForVideo");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DscpForVideo value.
        /// 
        /// Description:
        /// The DscpForVideo configuration item specifies the DSCP value for video media
        /// </summary>

        public int DscpForVideo
        {
            get
            {
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DSCP_FOR_VIDEO);
                int retVal = (obj != null) ? (int)obj : -1;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DSCP_FOR_VIDEO, value, updateReqd);
                OnPropertyChanged("DscpForVideo");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoRtpPortLow value.
        /// 
        /// Description:
        /// The VideoRtpPortLow configuration item specifies the UCASE Endpoint RTP Port to use for video media.
        /// </summary>

        public int VideoRtpPortLow
        {
            get
            {
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_RTP_PORT_LOW);
                int retVal = (obj != null) ? (int)obj : -1;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_RTP_PORT_LOW, value, updateReqd);
                OnPropertyChanged("VideoRtpPortLow");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoRtpPortRange value.
        /// 
        /// Description:
        /// The VideoRtpPortRange configuration item specifies the UCASE Endpoint RTP Port to use for video media.
        /// </summary>

        public int VideoRtpPortRange
        {
            get
            {
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_RTP_PORT_RANGE);
                int retVal = (obj != null) ? (int)obj : -1;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_RTP_PORT_RANGE, value, updateReqd);
                OnPropertyChanged("VideoRtpPortRange");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VirtualIPAddress value.
        /// 
        /// Description:
        /// The VirtualIPAddress configuration item specifies the Virtual IP address that the SIP device (e.g. 96xx Phone) uses for registration with a SIP Server.
        /// </summary>

        public IPAddress VirtualIPAddress
        {
            get
            {
                // Returns IPAddress.None both when no value is cached and when the text does not
                // parse.
                IPAddress retVal = IPAddress.None;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIRTUAL_IP_ADDRESS);
                if (obj != null)
                {
                    if (!IPAddress.TryParse(obj.ToString(), out retVal))
                    {
                        retVal = IPAddress.None;
                    }
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                // value must not be null, because ToString is called on it. The address is cached
                // and sent as a string.
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIRTUAL_IP_ADDRESS, value.ToString(), updateReqd);
                OnPropertyChanged("VirtualIPAddress");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DscpForAudio value.
        /// 
        /// Description:
        /// The DscpForAudio configuration item specifies the configured value in the DSCP field for the media packet-based protocols, such as RTP/RTCP. The value range is between 0-63.
        /// </summary>

        public int DscpForAudio
        {
            get
            {
                int retVal = 0;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DSCP_FOR_AUDIO);
                // The documented range is not checked here. Any int is cached and sent.
                retVal = (obj != null) ? (int)obj : 0;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DSCP_FOR_AUDIO, value, updateReqd);
                OnPropertyChanged("DscpForAudio");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the Layer2PriorityForAudio value.
        /// 
        /// Description:
        /// The Layer2PriorityForAudio configuration item specifies the configured priority as carried in the 802.1Q header for audio media. The value range is between 0-7.
        /// </summary>

        public int Layer2PriorityForAudio
        {
            get
            {
                int retVal = 0;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_LAYER2_PRIORITY_FOR_AUDIO);
                retVal = (obj != null) ? (int)obj : 0;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_LAYER2_PRIORITY_FOR_AUDIO, value, updateReqd);
                OnPropertyChanged("Layer2PriorityForAudio");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the UserSessionMaxBitRate value.
        /// 
        /// Description:
        /// The UserSessionMaxBitRate configuration item specifies the max user allowed Spark total incoming&outgoing bandwidth allocated for a video session
        /// </summary>

        public int UserSessionMaxBitRate
        {
            get
            {
                // Reads 0 until loaded.
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_SESSION_MAX_BIT_RATE);
                if (obj == null)
                    return 0;
                else
                    return (int)obj;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_SESSION_MAX_BIT_RATE, value, updateReqd);
                OnPropertyChanged("UserSessionMaxBitRate");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the SessionMaxBitRate value.
        /// 
        /// Description:
        /// The SessionMaxBitRate configuration item specifies the max allowed Spark total incoming&outgoing bandwidth allocated for a video session
        /// </summary>

        public int SessionMaxBitRate
        {
            get
            {
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SESSION_MAX_BIT_RATE);
                // Reads 1920 until loaded, unlike UserSessionMaxBitRate, which reads 0.
                if (obj == null)
                    return 1920;
                else
                    return (int)obj;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SESSION_MAX_BIT_RATE, value, updateReqd);
                OnPropertyChanged("SessionMaxBitRate");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the MediaEncryptionParams value.
        /// 
        /// Description:
        /// The MediaEncryptionParams configuration item specifies the settings used for audio and video encryption
        /// </summary>

        public string MediaEncryptionParams
        {
            get
            {
                string retVal = "";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_MEDIA_ENCRYPTION_PARAMETERS);
                if (obj != null)
                {
                    retVal = obj.ToString();
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_MEDIA_ENCRYPTION_PARAMETERS, value, updateReqd);
                OnPropertyChanged("MediaEncryptionParameters");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoLicensed value.
        /// 
        /// Description:
        /// The VideoLicensed configuration item specifies the status of the Video License on this Spark instance
        /// </summary>

        public bool? VideoLicensed
        {
            get
            {
                const int VIDEO_LICENSED = 1;
                const int VIDEO_NOT_LICENSED = 0;
                const int VIDEO_UNSET_LICENSE = -1;

                int retVal = VIDEO_UNSET_LICENSE;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_LICENSED);
                if (obj != null)
                {
                    retVal = (int)obj;
                }
                // Values other than 1 and 0, including -1 and a missing value, give null.
                switch (retVal)
                {
                    case VIDEO_LICENSED:
                        return true;
                    case VIDEO_NOT_LICENSED:
                        return false;
                    case VIDEO_UNSET_LICENSE:
                    default:
                        return null;
                }
            }
            set
            {
                bool updateReqd = true;
                // null is stored as -1, true as 1 and false as 0, so the engine always receives an
                // int.
                int videoLicensed = -1;
                if (value.HasValue)
                {
                    videoLicensed = value.Value ? 1 : 0;
                }
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_LICENSED, videoLicensed, updateReqd);
                OnPropertyChanged("VideoLicensed");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableVideo value.
        /// 
        /// Description:
        /// The EnableVideo configuration item specifies the services for the system's video media server
        /// </summary>

        public bool EnableVideo
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_VIDEO);
                if (obj != null)
                {
                    retVal = (bool)obj;
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_VIDEO, value, updateReqd);
                OnPropertyChanged("EnableVideo");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the UserEnableVideo value.
        /// 
        /// Description:
        /// The UserEnableVideo configuration item specifies user's services for the system's video media server
        /// </summary>

        public bool UserEnableVideo
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_VIDEO);
                if (obj != null)
                {
                    retVal = (bool)obj;
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_VIDEO, value, updateReqd);
                OnPropertyChanged("UserEnableVideo");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableVideoLicenseOverride value.
        /// 
        /// Description:
        /// The EnableVideoLicenseOverride configuration item allows the user to disregard the status of the Video Licensing flag and to attempt to use the Video Client
        /// </summary>

        public bool EnableVideoLicenseOverride
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_VIDEO_LICENSE_OVERRIDE);
                if (obj != null)
                {
                    retVal = (bool)obj;
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_VIDEO_LICENSE_OVERRIDE, value, updateReqd);
                OnPropertyChanged("EnableVideoLicenseOverride");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading IsVideoLicenseOverrideExpired value.
        /// 
        /// Description:
        /// This value can be tested to see if the current date is later than the actual date the video license override should expire
        /// </summary>

        public bool IsVideoLicenseOverrideExpired
        {
            get
            {
                bool expired = true;
                DateTime now = DateTime.Now;
                // Expects three dash-separated integers in year-month-day order.
                string[] dateComponents = VideoLicenseOverrideExpiryDate.Split('-');
                // Starts from today's year, month and day. When the text does not split into three
                // parts, the constructor still gets a valid date, and parsedExpiryDate being false
                // reports expired.
                int year = now.Year, month = now.Month, day = now.Day;
                bool parsedExpiryDate = (dateComponents.Length == 3 && Int32.TryParse(dateComponents[0], out year) &&
                        Int32.TryParse(dateComponents[1], out month) && Int32.TryParse(dateComponents[2], out day));
                // expiryTime is midnight at the start of the given day in local time. The override
                // therefore counts as expired from the start of that day.
                DateTime expiryTime = new DateTime(year, month, day);
                if (parsedExpiryDate && expiryTime >= now)
                {
                    expired = false;
                }
                return expired;
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoLicenseOverrideExpiryDate value.
        /// 
        /// Description:
        /// The VideoLicenseOverrideExpiryDate configuration item specifies when the Video License override expires
        /// </summary>

        public string VideoLicenseOverrideExpiryDate
        {
            get
            {
                string retVal = "";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_LICENSE_OVERRIDE_EXPIRY_DATE);
                if (obj != null)
                {
                    retVal = obj.ToString();
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_LICENSE_OVERRIDE_EXPIRY_DATE, value, updateReqd);
                OnPropertyChanged("VideoLicenseOverrideExpiryDate");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoCPUPriority value.
        /// 
        /// Description:
        /// The VideoCPUPriority configuration item specifies what proportion of CPU resources to allocate to sending video from what proportion to receiving video
        /// </summary>

        public VideoCPUPriority VideoCPUPriority
        {
            get
            {
                VideoCPUPriority retVal = VideoCPUPriority.Balanced;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_CPU_PRIORITY);
                if (obj != null)
                {
                    // Enum.ToObject accepts integer values that are not defined in the enum, so an
                    // unknown engine value passes through unchanged.
                    retVal = (VideoCPUPriority)Enum.ToObject(typeof(VideoCPUPriority), obj);
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                // Enums are cached and sent as int. This matches what the engine returns and what
                // Equals compares against.
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_CPU_PRIORITY, (int)value, updateReqd);
                OnPropertyChanged("VideoCPUPriority");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoEnableDynamicBW value.
        /// 
        /// Description:
        /// The VideoEnableDynamicBW configuration item specifies whether to allow Spark to negotiate for video bandwidth dynamically
        /// </summary>

        public bool VideoEnableDynamicBW
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_DYNAMIC_BW);
                if (obj != null)
                {
                    retVal = (bool)obj;
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_DYNAMIC_BW, value, updateReqd);
                OnPropertyChanged("VideoEnableDynamicBW");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoPIPLocation value.
        /// 
        /// Description:
        /// The VideoPIPLocation configuration item specifies the placement of the video performance monitor inside the PIP load
        /// </summary>

        public PIPWindowLocation VideoPIPLocation
        {
            get
            {
                PIPWindowLocation retVal = defaultPIPLocation;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_LOCATION);
                if (obj != null)
                {
                    retVal = (PIPWindowLocation)Enum.ToObject(typeof(PIPWindowLocation), obj);
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_LOCATION, (int)value, updateReqd);
                OnPropertyChanged("VideoPIPLocation");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoPIPWindowSize value.
        /// 
        /// Description:
        /// The VideoPIPWindowSize configuration item specifies window size scalar property of the video performance monitor inside the PIP load
        /// </summary>

        public PIPWindowSize VideoPIPWindowSize
        {
            get
            {
                PIPWindowSize retVal = defaultPIPSize;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_WINDOW_SIZE);
                if (obj != null)
                {
                    retVal = (PIPWindowSize)Enum.ToObject(typeof(PIPWindowSize), obj);
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_WINDOW_SIZE, (int)value, updateReqd);
                OnPropertyChanged("VideoPIPWindowSize");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoPIPMobility value.
        /// 
        /// Description:
        /// The VideoPIPMobility configuration specifies if the video performance monitor within the PIP client can be dragged manually, bounce around the PIP location client, or be locked in a constant position
        /// </summary>

        public PIPWindowMobility VideoPIPMobility
        {
            get
            {
                PIPWindowMobility retVal = defaultPIPMobility;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_MOBILITY);
                if (obj != null)
                {
                    retVal = (PIPWindowMobility)Enum.ToObject(typeof(PIPWindowMobility), obj);
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_MOBILITY, (int)value, updateReqd);
                OnPropertyChanged("VideoPIPMobility");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoPIPVisibility value.
        /// 
        /// Description:
        /// The VideoPIPVisibility configuration specifies whether the video performance monitor within the PIP client is completely hidden from view or not
        /// </summary>

        public PIPWindowVisibility VideoPIPVisibility
        {
            get
            {
                PIPWindowVisibility retVal = defaultPIPVisibility;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_VISIBILITY);
                if (obj != null)
                {
                    retVal = (PIPWindowVisibility)Enum.ToObject(typeof(PIPWindowVisibility), obj);
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_VISIBILITY, (int)value, updateReqd);
                OnPropertyChanged("VideoPIPVisibility");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoEnableFlickerReduction value.
        /// 
        /// Description:
        /// The VideoEnableFlickerReduction configuration item specifies whether to enable video flicker reduction when necessary
        /// </summary>

        public bool VideoEnableFlickerReduction
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_FLICKER_REDUCTION);
                retVal = obj == null ? false : (bool)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_FLICKER_REDUCTION, value, updateReqd);
                OnPropertyChanged("VideoEnableFlickerReduction");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoEnableDenoising value.
        /// 
        /// Description:
        /// The VideoEnableDenoising configuration item specifies whether denoising should be applied to each outgoing video frame
        /// </summary>

        public bool VideoEnableDenoising
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_DENOISING);
                retVal = obj == null ? false : (bool)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_DENOISING, value, updateReqd);
                OnPropertyChanged("VideoEnableDenoising");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoEnableFrameUpScale value.
        /// 
        /// Description:
        /// The VideoEnableFrameUpScale configuration item specifies how the local video client behaves when a received frame size is smaller than the frame size used to render the video
        /// </summary>

        public bool VideoEnableFrameUpScale
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_FRAME_UP_SCALE);
                retVal = obj == null ? false : (bool)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_FRAME_UP_SCALE, value, updateReqd);
                OnPropertyChanged("VideoEnableFrameUpScale");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoEnableInterpolateScaling value.
        /// 
        /// Description:
        /// The VideoEnableInterpolateScaling configuration item specifies whether to enable picture interpolation scaling
        /// </summary>

        public bool VideoEnableInterpolateScaling
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_INTERPOLATE_SCALING);
                retVal = obj == null ? false : (bool)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_INTERPOLATE_SCALING, value, updateReqd);
                OnPropertyChanged("VideoEnableInterpolateScaling");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableH264 value.
        /// 
        /// Description:
        /// The EnableH264 configuration item specifies whether to allow Spark to negotiate H.264 for video calls
        /// </summary>

        public bool EnableH264
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_H264);
                retVal = obj == null ? false : (bool)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_H264, value, updateReqd);
                OnPropertyChanged("EnableH264");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableH264SVC value.
        /// 
        /// Description:
        /// The EnableH264SVC configuration item specifies whether to allow Spark to negotiate H.264 SVC for video calls
        /// </summary>

        public bool EnableH264SVC
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_H264_SVC);
                retVal = obj == null ? false : (bool)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_H264_SVC, value, updateReqd);
                OnPropertyChanged("EnableH264SVC");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableH2631998 value.
        /// 
        /// Description:
        /// The EnableH2631998 configuration item specifies whether to allow Spark to negotiate H.263-1998 for video calls
        /// </summary>

        public bool EnableH2631998
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_H2631998);
                retVal = obj == null ? false : (bool)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_H2631998, value, updateReqd);
                OnPropertyChanged("EnableH2631998");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableH263 value.
        /// 
        /// Description:
        /// The EnableH263 configuration item specifies whether to allow Spark to negotiate H.263 for video calls
        /// </summary>

        public bool EnableH263
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_H263);
                retVal = obj == null ? false : (bool)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_H263, value, updateReqd);
                OnPropertyChanged("EnableH263");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableH261 value.
        /// 
        /// Description:
        /// The EnableH261 configuration item specifies whether to allow Spark to negotiate H.261 for video calls
        /// </summary>

        public bool EnableH261
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_H261);
                retVal = obj == null ? false : (bool)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_H261, value, updateReqd);
                OnPropertyChanged("EnableH261");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoPerformanceMode value.
        /// 
        /// Description:
        /// The VideoPerformanceMode configuration item specifies whether the resolution should be lowered to avoid poor performance (and choppy video) when poor performance is detected
        /// </summary>

        public VideoPerformanceMode VideoPerformanceMode
        {
            get
            {
                VideoPerformanceMode retVal = VideoPerformanceMode.Motion;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_PERFORMANCE_MODE);
                if (obj != null)
                {
                    retVal = (VideoPerformanceMode)Enum.ToObject(typeof(VideoPerformanceMode), obj);
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_PERFORMANCE_MODE, (int)value, updateReqd);
                OnPropertyChanged("VideoPerformanceMode");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoMaxFrameRate value.
        /// 
        /// Description:
        /// The VideoMaxFrameRate configuration item specifies the maximum FPS the RTP capture devices can use
        /// </summary>

        public int VideoMaxFrameRate
        {
            get
            {
                // The video integer settings read -1 until the engine supplies a value.
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_MAX_FRAME_RATE);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_MAX_FRAME_RATE, value, updateReqd);
                OnPropertyChanged("VideoMaxFrameRate");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoPreferredCamera value.
        /// 
        /// Description:
        /// The VideoPreferredCamera configuration item specifies the preferred camera to use when multiple camera devices are present.  Use the API to fetch valid external device names.
        /// </summary>

        public string VideoPreferredCamera
        {
            get
            {
                string retVal = "";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_PREFERRED_CAMERA);
                retVal = (obj != null) ? obj.ToString() : "";
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_PREFERRED_CAMERA, value, updateReqd);
                OnPropertyChanged("VideoPreferredCamera");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoH264Profile value.
        /// 
        /// Description:
        /// The VideoH264Profile configuration item specifies the H.264 profile setting
        /// </summary>

        public int VideoH264Profile
        {
            get
            {
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_PROFILE);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_PROFILE, value, updateReqd);
                OnPropertyChanged("VideoH264Profile");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoH264ProfileIOP value.
        /// 
        /// Description:
        /// The VideoH264ProfileIOP configuration item specifies the H.264 profile setting to support H.264 encoding and decoding with other SIP based 3rd party endpoints
        /// </summary>

        public int VideoH264ProfileIOP
        {
            get
            {
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_PROFILE_IOP);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_PROFILE_IOP, value, updateReqd);
                OnPropertyChanged("VideoH264ProfileIOP");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoH264Level value.
        /// 
        /// Description:
        /// The VideoH264Level configuration item specifies the H.264 level setting
        /// </summary>

        public int VideoH264Level
        {
            get
            {
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_LEVEL);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_LEVEL, value, updateReqd);
                OnPropertyChanged("VideoH264Level");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoH264SVCProfile value.
        /// 
        /// Description:
        /// The VideoH264SVCProfile configuration item specifies the H.264 SVC profile setting
        /// </summary>

        public int VideoH264SVCProfile
        {
            get
            {
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PROFILE);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PROFILE, value, updateReqd);
                OnPropertyChanged("VideoH264SVCProfile");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoH264SVCProfileIOP value.
        /// 
        /// Description:
        /// The VideoH264SVCProfileIOP configuration item specifies the H.264 SVC profile setting to support H.264 SVC encoding and decoding with other SIP based 3rd party endpoints
        /// </summary>

        public int VideoH264SVCProfileIOP
        {
            get
            {
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PROFILE_IOP);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PROFILE_IOP, value, updateReqd);
                OnPropertyChanged("VideoH264SVCProfileIOP");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoH264SVCLevel value.
        /// 
        /// Description:
        /// The VideoH264SVCLevel configuration item specifies the H.264 SVC level setting
        /// </summary>

        public int VideoH264SVCLevel
        {
            get
            {
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_LEVEL);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_LEVEL, value, updateReqd);
                OnPropertyChanged("VideoH264SVCLevel");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoH264SVCPacketizationMode value.
        /// 
        /// Description:
        /// The VideoH264SVCPacketizationMode configuration item specifies the H.264 SVC packetization mode setting
        /// </summary>

        public int VideoH264SVCPacketizationMode
        {
            get
            {
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PACKETIZATION_MODE);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PACKETIZATION_MODE, value, updateReqd);
                OnPropertyChanged("VideoH264SVCPacketizationMode");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the H264SVCFormatsandLayers value.
        /// 
        /// Description:
        /// The H264SVCFormatsandLayers configuration item specifies the formats and layers that are supported when using H264 SVC video
        /// </summary>

        public string H264SVCFormatsandLayers
        {
            get
            {
                string retVal = "";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_FORMATS_AND_LAYERS);
                // Uses a direct string cast, so a cached value of another type throws
                // InvalidCastException instead of being converted.
                retVal = (obj == null) ? "" : (string)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_FORMATS_AND_LAYERS, value, updateReqd);
                OnPropertyChanged("H264SVCFormatsandLayers");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoH263MaxBitRate value.
        /// 
        /// Description:
        /// The VideoH263MaxBitRate configuration item specifies the H.263 maximum bit rate setting
        /// </summary>

        public int VideoH263MaxBitRate
        {
            get
            {
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_MAX_BIT_RATE);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_MAX_BIT_RATE, value, updateReqd);
                OnPropertyChanged("VideoH263MaxBitRate");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoH263SQCIFMPI value.
        /// 
        /// Description:
        /// The VideoH263SQCIFMPI configuration item specifies the H.263 SQCIF MPI setting
        /// </summary>

        public int VideoH263SQCIFMPI
        {
            get
            {
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_SQCIFMPI);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_SQCIFMPI, value, updateReqd);
                OnPropertyChanged("VideoH263SQCIFMPI");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoH263QCIFMPI value.
        /// 
        /// Description:
        /// The VideoH263QCIFMPI configuration item specifies the H.263 QCIF MPI setting
        /// </summary>

        public int VideoH263QCIFMPI
        {
            get
            {
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_QCIFMPI);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_QCIFMPI, value, updateReqd);
                OnPropertyChanged("VideoH263QCIFMPI");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoH263CIFMPI value.
        /// 
        /// Description:
        /// The VideoH263CIFMPI configuration item specifies the H.263 CIF MPI setting
        /// </summary>

        public int VideoH263CIFMPI
        {
            get
            {
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CIFMPI);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CIFMPI, value, updateReqd);
                OnPropertyChanged("VideoH263CIFMPI");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the VideoH2634CIFMPI value.
        /// 
        /// Description:
        /// The VideoH2634CIFMPI configuration item specifies the H.263 4CIF MPI setting
        /// </summary>

        public int VideoH2634CIFMPI
        {
            get
            {
                int retVal = -1;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CI_F4_MPI);
                retVal = (obj == null) ? -1 : (int)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CI_F4_MPI, value, updateReqd);
                OnPropertyChanged("VideoH2634CIFMPI");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableComfortNoise value.
        /// 
        /// Description:
        /// The EnableComfortNoise configuration item specifies whether to allow Spark to negotiate comfort noise for audio calls
        /// </summary>

        public bool EnableComfortNoise
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_COMFORT_NOISE);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_COMFORT_NOISE, value, updateReqd);
                OnPropertyChanged("EnableComfortNoise");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the AllowMicBoost value.
        /// 
        /// Description:
        /// The AllowMicBoost configuration item specifies whether the client will attempt to boost audio levels on the microphone as long as there is not clipping.
        /// </summary>

        public bool AllowMicBoost
        {
            get
            {
                // Reads true until loaded. UserEnableDialingRules and RingingDeviceAutoSelect
                // follow the same rule.
                bool retVal = true;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ALLOW_MIC_BOOST);
                if (obj != null)
                {
                    retVal = (bool)obj;
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ALLOW_MIC_BOOST, value, updateReqd);
                OnPropertyChanged("AllowMicBoost");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading the RingingDeviceAutoSelect value.
        /// 
        /// Description:
        /// The RingingDeviceAutoSelect configuration item specifies whether to automatically select the default ring device if the selected device is not found
        /// </summary>

        public bool RingingDeviceAutoSelect
        {
            // Read-only: this value comes only from the engine.
            get
            {
                bool retVal = true;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_RINGING_DEVICE_AUTO_SELECT);
                if (obj != null)
                {
                    retVal = (bool)obj;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableISACSWB value.
        /// 
        /// Description:
        /// The EnableISACSWB configuration item specifies whether to allow Spark to negotiate iSAC-SWB for audio calls
        /// </summary>

        public bool EnableISACSWB
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_ISACSWB);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_ISACSWB, value, updateReqd);
                OnPropertyChanged("EnableISACSWB");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableISAC value.
        /// 
        /// Description:
        /// The EnableISAC configuration item specifies whether to allow Spark to negotiate iSAC for audio calls
        /// </summary>

        public bool EnableISAC
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_ISAC);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_ISAC, value, updateReqd);
                OnPropertyChanged("EnableISAC");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableG722 value.
        /// 
        /// Description:
        /// The EnableG722 configuration item specifies whether to allow Spark to negotiate G.722 for audio calls
        /// </summary>

        public bool EnableG722
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_G722);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_G722, value, updateReqd);
                OnPropertyChanged("EnableG722");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableG729 value.
        /// 
        /// Description:
        /// The EnableG729 configuration item specifies whether to allow Spark to negotiate G.729 for audio calls
        /// </summary>

        public int EnableG729
        {
            get
            {
                // Held as an int, not a bool, and sent as an int. Storing a bool here would make
                // the getter's cast throw.
                int retVal = 0;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_G729);
                retVal = (obj != null) ? (int)obj : 0;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_G729, value, updateReqd);
                OnPropertyChanged("EnableG729");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableG711Alaw value.
        /// 
        /// Description:
        /// The EnableG711Alaw configuration item specifies whether to allow Spark to negotiate G.711 A-law G711 for audio calls
        /// </summary>

        public bool EnableG711Alaw
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_G711_ALAW);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_G711_ALAW, value, updateReqd);
                OnPropertyChanged("EnableG711Alaw");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableG711mulaw value.
        /// 
        /// Description:
        /// The EnableG711mulaw configuration item specifies whether to allow Spark to negotiate G.711 mu-law G711 for audio calls
        /// </summary>

        public bool EnableG711mulaw
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_G711MULAW);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_G711MULAW, value, updateReqd);
                OnPropertyChanged("EnableG711mulaw");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableDialingRules value.
        /// 
        /// Description:
        /// The EnableDialingRules configuration item specifies whether to enforce client side dialing rules
        /// </summary>

        public int EnableDialingRules
        {
            get
            {
                // Held as an int, as is EnableG729.
                int retVal = 0;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_DIALING_RULES);
                retVal = (obj != null) ? (int)obj : 0;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_DIALING_RULES, value, updateReqd);
                OnPropertyChanged("EnableDialingRules");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the UserEnableDialingRules value.
        /// 
        /// Description:
        /// The UserEnableDialingRules configuration item specifies whether to enforce client side dialing rules
        /// </summary>

        public bool UserEnableDialingRules
        {
            get
            {
                bool retVal = true;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_DIALING_RULES);
                retVal = (obj != null) ? (bool)obj : true;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_DIALING_RULES, value, updateReqd);
                OnPropertyChanged("UserEnableDialingRules");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DialPlanOutsideLineAccessCode value.
        /// 
        /// Description:
        /// The DialPlanOutsideLineAccessCode configuration item specifies the PBX programmed Dialing Rule. This parameter value specifies the Outside Line Access Code. If a number is not found in the contact list or call log directory then it is prefixed with this number. This configuration item is applicable only if CSC_EnableDialingRules = 1.
        /// </summary>

        public string DialPlanOutsideLineAccessCode
        {
            get
            {
                // The dial-plan getters return fixed fallback strings and numbers while no value
                // is cached. These fallbacks are never cached or sent.
                string retVal = "9";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_OUTSIDE_LINE_ACCESS_CODE);
                retVal = (obj != null) ? obj.ToString() : "9";
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_OUTSIDE_LINE_ACCESS_CODE, value, updateReqd);
                OnPropertyChanged("DialPlanOutsideLineAccessCode");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DialPlanCountryCode value.
        /// 
        /// Description:
        /// The DialPlanCountryCode configuration item specifies the PBX programmed Dialing Rule. This parameter value specifies the Country Code. If number length is greater than or equals to <InternationalDigitsAfterOLAC>, then it is prefixed with this Country Code. This configuration item is applicable only if CSC_EnableDialingRules = 1.
        /// </summary>

        public string DialPlanCountryCode
        {
            get
            {
                string retVal = "1";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_COUNTRY_CODE);
                retVal = (obj != null) ? obj.ToString() : "1";
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_COUNTRY_CODE, value, updateReqd);
                OnPropertyChanged("DialPlanCountryCode");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DialPlanLongDistanceAccessCode value.
        /// 
        /// Description:
        /// The DialPlanLongDistanceAccessCode configuration item specifies the PBX programmed Dialing Rule. This parameter value specifies the Long Distance Access Code. If number is national number and length is greater than or equals to <NationalDigitsAfterOLAC>, then it is prefixed with this LAC. This configuration item is applicable only if CSC_EnableDialingRules = 1.
        /// </summary>

        public string DialPlanLongDistanceAccessCode
        {
            get
            {
                string retVal = "1";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_LONG_DISTANCE_ACCESS_CODE);
                retVal = (obj != null) ? obj.ToString() : "1";
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_LONG_DISTANCE_ACCESS_CODE, value, updateReqd);
                OnPropertyChanged("DialPlanLongDistanceAccessCode");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DialPlanInternationalAccessCode value.
        /// 
        /// Description:
        /// The DialPlanInternationalAccessCode configuration item specifies the PBX programmed Dialing Rule. This parameter value specifies the International Access Code. If a character is not numeric, then it is prefixed with this IAC. This configuration item is applicable only if CSC_EnableDialingRules = 1.
        /// </summary>

        public string DialPlanInternationalAccessCode
        {
            get
            {
                string retVal = "011";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_INTERNATIONAL_ACCESS_CODE);
                retVal = (obj != null) ? obj.ToString() : "011";
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_INTERNATIONAL_ACCESS_CODE, value, updateReqd);
                OnPropertyChanged("DialPlanInternationalAccessCode");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DialPlanInternalExtensNumbLength value.
        /// 
        /// Description:
        /// The DialPlanInternalExtensNumbLength configuration item specifies the PBX programmed Dialing Rule. This parameter value specifies the Internal Extension Number Length. If number length is equal to <InternalExtNum>, then it is prefixed with <OLAC>. It is used for intra-PBX communication. This configuration item is applicable only if CSC_EnableDialingRules = 1.
        /// </summary>

        public int DialPlanInternalExtensNumbLength
        {
            get
            {
                int retVal = 5;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_INTERNAL_EXTENS_NUMB_LENGTH);
                retVal = (obj != null) ? (int)obj : 5;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_INTERNAL_EXTENS_NUMB_LENGTH, value, updateReqd);
                OnPropertyChanged("DialPlanInternalExtensNumbLength");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DialPlanExtensionLengthList value.
        /// 
        /// Description:
        /// The DialPlanExtensionLengthList configuration item specifies the Extension Length for each Site Number. If the Extension Length is not the same for all sites, it should be a 'Comma' separated <SiteCode> - <ExtensionLength> pair for all sites.
        /// </summary>

        public string DialPlanExtensionLengthList
        {
            get
            {
                string retVal = "";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_EXTENSION_LENGTH_LIST);
                retVal = (obj != null) ? obj.ToString() : "";
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_EXTENSION_LENGTH_LIST, value, updateReqd);
                OnPropertyChanged("DialPlanExtensionLengthList");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the SignalProtocol value.
        /// 
        /// Description:
        /// The SignalProtocol configuration item specifies whether to use H.323 or SIP to communicate with Session Manager
        /// </summary>

        public int SignalProtocol
        {
            get
            {
                int retVal = 0;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIGNAL_PROTOCOL);
                retVal = (obj != null) ? (int)obj : 0;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIGNAL_PROTOCOL, value, updateReqd);
                OnPropertyChanged("SignalProtocol");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the AllowSignalProtocolChange value.
        /// 
        /// Description:
        /// The AllowSignalProtocolChange configuration item specifies whether to allow the user to change the current value of the SignalProtocol
        /// </summary>

        public bool AllowSignalProtocolChange
        {
            get
            {
                bool retVal;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ALLOW_SIGNAL_PROTOCOL_CHANGE);
                // Unboxed without a null check, so this must not be read before the engine has
                // supplied the value.
                retVal = (bool)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ALLOW_SIGNAL_PROTOCOL_CHANGE, value, updateReqd);
                OnPropertyChanged("AllowSignalProtocolChange");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the SipMode value.
        /// 
        /// Description:
        /// The SipMode configuration item specifies whether to enable SIP signaling.
        /// If set to true then the client will perform signaling via SIP.  If set to false, then it will perform signaling
        /// via H.323. 
        /// </summary>

        public bool SipMode
        {
            get
            {
                bool retVal;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_MODE);
                // Unboxed without a null check, so this must not be read before the engine has
                // supplied the value.
                retVal = (bool)obj;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_MODE, value, updateReqd);
                OnPropertyChanged("SipMode");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the SipDomain value.
        /// 
        /// Description:
        /// The SipDomain configuration item specifies the SIP domain which corresponds to the SIP URI.  It is required when SignalProtocol equals 1 (SIP).  This is not required when SignalProtocol equals 0 (H.323).
        /// </summary>

        public string SipDomain
        {
            get
            {
                string retVal = "";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_DOMAIN);
                if (obj != null)
                {
                    retVal = obj.ToString();
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_DOMAIN, value, updateReqd);
                OnPropertyChanged("SipDomain");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DiscoverGaldeviaEnvironment value.
        /// 
        /// Description:
        /// The DiscoverGaldeviaEnvironment configuration item specifies whether to discover Communication Manager using the Discovery Service.
        /// </summary>

        public bool DiscoverGaldeviaEnvironment
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DISCOVER_GALDEVIA_ENVIRONMENT);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DISCOVER_GALDEVIA_ENVIRONMENT, value, updateReqd);
                OnPropertyChanged("DiscoverGaldeviaEnvironment");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the FailbackPolicy value.
        /// 
        /// Description:
        /// The FailbackPolicy configuration item specifies the method for intentionally moving the Stack from the higher to the lower priority SIP device(e.g. gateway).
        /// </summary>

        public string FailbackPolicy
        {
            get
            {
                string retVal = "";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_FAILBACK_POLICY);
                if (obj != null)
                {
                    retVal = obj.ToString();
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_FAILBACK_POLICY, value, updateReqd);
                OnPropertyChanged("FailbackPolicy");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the SipRegProxyPolicy value.
        /// 
        /// Description:
        /// The SipRegProxyPolicy configuration item specifies the selection strategy for SIP REG Proxy destinations when processing (i.e. registered) or servicing (i.e. noneregistered) calls.
        /// </summary>

        public string SipRegProxyPolicy
        {
            get
            {
                string retVal = "";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_REG_PROXY_POLICY);
                if (obj != null)
                {
                    retVal = obj.ToString();
                }
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_REG_PROXY_POLICY, value, updateReqd);
                OnPropertyChanged("SipRegProxyPolicy");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the SipSignalTransportType value.
        /// 
        /// Description:
        /// The SipSignalTransportType configuration item specifies the transport type for sending the SIP signaling to the SIP devices (e.g. a 96xx series phone).
        /// </summary>

        public int SipSignalTransportType
        {
            get
            {
                int retVal = 0;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_SIGNAL_TRANSPORT_TYPE);
                // Held as an int. GenerateSipControllerList casts it to etTransportType.
                retVal = (obj != null) ? (int)obj : 0;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_SIGNAL_TRANSPORT_TYPE, value, updateReqd);
                OnPropertyChanged("SipSignalTransportType");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the SipProxyServerList value.
        /// 
        /// Description:
        /// The SipProxyServerList configuration item specifies the SIP Proxy server address to use for registration, where all other SIP messages are forwarded.
        /// </summary>

        public string SipProxyServerList
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_PROXY_SERVER_LIST);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_PROXY_SERVER_LIST, value, updateReqd);
                OnPropertyChanged("SipProxyServerList");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the SipControllerList value.
        /// 
        /// Description:
        /// The SipControllerList configuration item specifies the Session Manager controller URIs.
        /// </summary>

        public string SipControllerList
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_CONTROLLER_LIST);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_SIP_CONTROLLER_LIST, value, updateReqd);
                OnPropertyChanged("SipControllerList");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the AlternateGKAddressList value.
        /// 
        /// Description:
        /// The AlternateGKAddressList configuration item specifies the hostname, FQDN, or IP address for the Alternate Gatekeeper servers.
        /// </summary>

        public string AlternateGKAddressList
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ALTERNATE_GK_ADDRESS_LIST);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ALTERNATE_GK_ADDRESS_LIST, value, updateReqd);
                OnPropertyChanged("AlternateGKAddressList");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the LoginMode value.
        /// 
        /// Description:
        /// The LoginMode configuration item specifies the mode used for Spark client to connect to a Communication Manager.
        /// </summary>

        public int LoginMode
        {
            get
            {
                int retVal = 0;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_LOGIN_MODE);
                retVal = (obj != null) ? (int)obj : 0;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_LOGIN_MODE, value, updateReqd);
                OnPropertyChanged("LoginMode");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the TelecommuteNumber value.
        /// 
        /// Description:
        /// The TelecommuteNumber configuration item specifies the outside number of this extension, if any, so that it can be configured for Telecommute mode.
        /// </summary>

        public string TelecommuteNumber
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_TELECOMMUTE_NUMBER);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_TELECOMMUTE_NUMBER, value, updateReqd);
                OnPropertyChanged("TelecommuteNumber");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableOneXPortal value.
        /// 
        /// Description:
        /// The EnableOneXPortal configuration item specifies whether the One-X integration should take place (e.g. currently used to support Do Not Disturb).
        /// </summary>

        public bool EnableOneXPortal
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_ONE_X_PORTAL);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_ONE_X_PORTAL, value, updateReqd);
                OnPropertyChanged("EnableOneXPortal");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the UserEnableOneXPortal value.
        /// 
        /// Description:
        /// The UserEnableOneXPortal configuration item specifies whether the One-X integration should take place (e.g. currently used to support Do Not Disturb).
        /// </summary>

        public bool UserEnableOneXPortal
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_ONE_X_PORTAL);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_ONE_X_PORTAL, value, updateReqd);
                OnPropertyChanged("UserEnableOneXPortal");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the OneXPortalUserName value.
        /// 
        /// Description:
        /// The OneXPortalUserName configuration item specifies the username for OneXPortal.  It is required when OneXPortal is enable.
        /// </summary>

        public string OneXPortalUserName
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_USER_NAME);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_USER_NAME, value, updateReqd);
                OnPropertyChanged("OneXPortalUserName");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the OneXPortalPassword value.
        /// 
        /// Description:
        /// The OneXPortalPassword configuration item specifies the password for OneXPortal.  It is required when OneXPortal is enable.
        /// </summary>

        public string OneXPortalPassword
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_PASSWORD);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_PASSWORD, value, updateReqd);
                OnPropertyChanged("OneXPortalPassword");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the OneXPortalURL value.
        /// 
        /// Description:
        /// The OneXPortalURL configuration item specifies the ipv6 or ipv4 address to use for One-X Integration.
        /// </summary>

        public string OneXPortalURL
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_URL);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_URL, value, updateReqd);
                OnPropertyChanged("OneXPortalURL");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the UserOverrideInterface value.
        /// 
        /// Description:
        /// The UserOverrideInterface configuration item specifies the network interface on which to bind if there are several network interfaces. This IP address should represent the IP address of the NIC to override.
        /// </summary>

        public string UserOverrideInterface
        {
            get
            {
                return IPAddress.None.ToString();
            }
            set
            {
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the UserOverridePorts value.
        /// 
        /// Description:
        /// The UserOverridePorts configuration item specifies if the default RTP and RTCP port ranges should be overridden by the User-Defined ranges.
        /// </summary>

        public bool UserOverridePorts
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_PORTS);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_PORTS, value, updateReqd);
                OnPropertyChanged("UserOverridePorts");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the UserOverridePortLow value.
        /// 
        /// Description:
        /// The UserOverridePortLow configuration item specifies the low boundary of the UCASE Endpoint RTP Port to use.
        /// </summary>

        public int UserOverridePortLow
        {
            get
            {
                int retVal;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_PORT_LOW);
                retVal = (obj != null) ? (int)obj : 0;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_PORT_LOW, value, updateReqd);
                OnPropertyChanged("UserOverridePortLow");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the UserOverridePortRange value.
        /// 
        /// Description:
        /// The UserOverridePortRange configuration item specifies the range to be used for the UCASE Endpoint RTP Port.
        /// </summary>

        public int UserOverridePortRange
        {
            get
            {
                int retVal;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_PORT_RANGE);
                retVal = (obj != null) ? (int)obj : 0;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_PORT_RANGE, value, updateReqd);
                OnPropertyChanged("UserOverridePortRange");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DialPlanNationalPhoneNumbLengthList value.
        /// 
        /// Description:
        /// The DialPlanNationalPhoneNumbLengthList configuration item the list of National Phone Numbers length allowed, e.g. "10, 11, 12, 13, 14". This configuration item is applicable only if CSC_EnableDialingRules = 1.
        /// </summary>

        public string DialPlanNationalPhoneNumbLengthList
        {
            get
            {
                string retVal = "10";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_NATIONAL_PHONE_NUMB_LENGTH_LIST);
                retVal = (obj != null) ? obj.ToString() : "10";
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_NATIONAL_PHONE_NUMB_LENGTH_LIST, value, updateReqd);
                OnPropertyChanged("DialPlanNationalPhoneNumbLengthList");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the ConfirmDialStringEnabled value.
        /// 
        /// Description:
        /// The ConfirmDialStringEnabled configuration item specifies whether Auto Call capabilities are disabled/enabled.
        /// </summary>

        public bool ConfirmDialStringEnabled
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_CONFIRM_DIAL_STRING_ENABLED);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_CONFIRM_DIAL_STRING_ENABLED, value, updateReqd);
                OnPropertyChanged("ConfirmDialStringEnabled");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DialPlanAreaCode value.
        /// 
        /// Description:
        /// The DialPlanAreaCode configuration item specifies the PBX programmed Dialing Rule. This parameter value specifies the Area Code. If the number is Local (Level2Dial) and its length is greater than or equals to <LocalDigitsAfterOLAC>, then it is prefixed with this Area Code. This configuration item is applicable only if CSC_EnableDialingRules = 1.
        /// </summary>

        public string DialPlanAreaCode
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_AREA_CODE);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_AREA_CODE, value, updateReqd);
                OnPropertyChanged("DialPlanAreaCode");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DialPlanLocalCallPrefix value.
        /// 
        /// Description:
        /// The DialPlanLocalCallPrefix configuration item specifies the PBX programmed Dialing Rule. This parameter value specifies the Local Dial Prefix. If the number is Local (Level2Dial) and the network operator recommends applying this prefix to this level of calls. This configuration item is applicable only if CSC_EnableDialingRules = 1.
        /// </summary>

        public string DialPlanLocalCallPrefix
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_LOCAL_CALL_PREFIX);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_LOCAL_CALL_PREFIX, value, updateReqd);
                OnPropertyChanged("DialPlanLocalCallPrefix");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the DialPlanPBXPrefix value.
        /// 
        /// Description:
        /// The DialPlanPBXPrefix configuration item specifies the PBX programmed Dialing Rule. This parameter value specifies the PBX Prefix. If the number is greater than or equals to <LocalDigitsAfterOLAC>, then this PBX Prefix has to be removed. This configuration item is applicable only if CSC_EnableDialingRules = 1.
        /// </summary>

        public string DialPlanPBXPrefix
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_PBX_PREFIX);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_PBX_PREFIX, value, updateReqd);
                OnPropertyChanged("DialPlanPBXPrefix");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the MaxC2DDialableLength value.
        /// 
        /// Description:
        /// The MaxC2DDialableLength configuration item specifies the PBX programmed Dialing Rule. This parameter value specifies the Maximum Dialable Landline Number. If the number length is greater than this value, then it is an unknown number. This configuration item is applicable only if CSC_EnableDialingRules = 1.
        /// </summary>

        public string MaxC2DDialableLength
        {
            get
            {
                string retVal = "0";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_MAX_C2_D_DIALABLE_LENGTH);
                retVal = (obj != null) ? obj.ToString() : "0";
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_MAX_C2_D_DIALABLE_LENGTH, value, updateReqd);
                OnPropertyChanged("MaxC2DDialableLength");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the MinC2DDialableLength value.
        /// 
        /// Description:
        /// The MinC2DDialableLength configuration item specifies the PBX programmed Dialing Rule. This parameter value specifies the Minimum Dialable Landline Number. If the number length is less than this value, then it is an unknown number. This configuration item is applicable only if CSC_EnableDialingRules = 1.
        /// </summary>

        public string MinC2DDialableLength
        {
            get
            {
                string retVal = "0";
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_MIN_C2_D_DIALABLE_LENGTH);
                retVal = (obj != null) ? obj.ToString() : "0";
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_MIN_C2_D_DIALABLE_LENGTH, value, updateReqd);
                OnPropertyChanged("MinC2DDialableLength");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the MicrosoftOutlookContacts value.
        /// 
        /// Description:
        /// The MicrosoftOutlookContacts configuration item specifies whether to show Outlook contacts in the Spark client.
        /// </summary>

        public bool MicrosoftOutlookContacts
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_MICROSOFT_OUTLOOK_CONTACTS);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_MICROSOFT_OUTLOOK_CONTACTS, value, updateReqd);
                OnPropertyChanged("MicrosoftOutlookContacts");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the LotusNotesContacts value.
        /// 
        /// Description:
        /// The LotusNotesContacts configuration item specifies whether to show Lotus Notes contacts in the Spark client.
        /// </summary>

        public bool LotusNotesContacts
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_LOTUS_NOTES_CONTACTS);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_LOTUS_NOTES_CONTACTS, value, updateReqd);
                OnPropertyChanged("LotusNotesContacts");
            }
        }



        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the GaldeviaSearchDirectory value.
        /// 
        /// Description:
        /// The GaldeviaSearchDirectory configuration item specifies whether to show directory search contacts in the Spark client.
        /// </summary>

        public bool GaldeviaSearchDirectory
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_GALDEVIA_SEARCH_DIRECTORY);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_GALDEVIA_SEARCH_DIRECTORY, value, updateReqd);
                OnPropertyChanged("GaldeviaSearchDirectory");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the PPMContacts value.
        /// 
        /// Description:
        /// The PPMContacts configuration item specifies whether to show Public Contact Lists (PPM) in the Spark client.
        /// </summary>

        public bool PPMContacts
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_PPM_CONTACTS);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_PPM_CONTACTS, value, updateReqd);
                OnPropertyChanged("PPMContacts");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the CESContacts value.
        /// 
        /// Description:
        /// The CESContacts configuration item specifies whether the Spark client should display Contact Enterprise Service contacts in UCC's unified contacts list.
        /// </summary>

        public bool CESContacts
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_CES_CONTACTS);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_CES_CONTACTS, value, updateReqd);
                OnPropertyChanged("CESContacts");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the CustomFieldForLdap value.
        /// 
        /// Description:
        /// The CustomFieldForLdap configuration item specifies the LDAP user name to use to read LDAP server configuration.
        /// </summary>

        public string CustomFieldForLdap
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_CUSTOM_FIELD_FOR_LDAP);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_CUSTOM_FIELD_FOR_LDAP, value, updateReqd);
                OnPropertyChanged("CustomFieldForLdap");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableWebDialIE value.
        /// 
        /// Description:
        /// The EnableWebDialIE configuration item specifies whether Internet Explorer web dialing is enabled/disabled.
        /// </summary>

        public bool EnableWebDialIE
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_WEB_DIAL_IE);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_WEB_DIAL_IE, value, updateReqd);
                OnPropertyChanged("EnableWebDialIE");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the UserEnableWebDialIE value.
        /// 
        /// Description:
        /// The UserEnableWebDialIE configuration item specifies whether Internet Explorer web dialing is enabled/disabled.
        /// </summary>

        public bool UserEnableWebDialIE
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_WEB_DIAL_IE);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_WEB_DIAL_IE, value, updateReqd);
                OnPropertyChanged("UserEnableWebDialIE");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableWebDialFirefox value.
        /// 
        /// Description:
        /// The EnableWebDialFirefox configuration item specifies whether Firefox web dialing is enabled/disabled.
        /// </summary>

        public bool EnableWebDialFirefox
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_WEB_DIAL_FIREFOX);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_WEB_DIAL_FIREFOX, value, updateReqd);
                OnPropertyChanged("EnableWebDialFirefox");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the UserEnableWebDialFirefox value.
        /// 
        /// Description:
        /// The UserEnableWebDialFirefox configuration item specifies whether Firefox web dialing is enabled/disabled.
        /// </summary>

        public bool UserEnableWebDialFirefox
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_WEB_DIAL_FIREFOX);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_WEB_DIAL_FIREFOX, value, updateReqd);
                OnPropertyChanged("UserEnableWebDialFirefox");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the LanguageFont value.
        /// 
        /// Description:
        /// The LanguageFont configuration item specifies what font family is to be applied to the Spark user interface e.g. Arial
        /// </summary>

        public string LanguageFont
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_LANGUAGE_FONT);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_LANGUAGE_FONT, value, updateReqd);
                OnPropertyChanged("LanguageFont");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the BlockEmergencyCall value.
        /// 
        /// Description:
        /// The BlockEmergencyCall configuration item specifies whether calls to an emergency number are blocked/allowed
        /// </summary>

        public bool BlockEmergencyCall
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_BLOCK_EMERGENCY_CALL);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_BLOCK_EMERGENCY_CALL, value, updateReqd);
                OnPropertyChanged("BlockEmergencyCall");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the UseOwnExtForEmergencyCall value.
        /// 
        /// Description:
        /// The UseOwnExtForEmergencyCall configuration item specifies whether calls to emergency number will use our own extension. If not, the emergency call is silent for others.
        /// </summary>

        public bool UseOwnExtForEmergencyCall
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USE_OWN_EXT_FOR_EMERGENCY_CALL);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USE_OWN_EXT_FOR_EMERGENCY_CALL, value, updateReqd);
                OnPropertyChanged("UseOwnExtForEmergencyCall");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EmergencyPhoneNumber value.
        /// 
        /// Description:
        /// The EmergencyPhoneNumber configuration item specifies the number set as the emergency number.
        /// </summary>

        public string EmergencyPhoneNumber
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_EMERGENCY_PHONE_NUMBER);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_EMERGENCY_PHONE_NUMBER, value, updateReqd);
                OnPropertyChanged("EmergencyPhoneNumber");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EmergencyNumber value.
        /// 
        /// Description:
        /// The EmergencyNumber configuration item specifies the number blocked by BlockEmergencyCall property.
        /// </summary>

        public string EmergencyNumber
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_EMERGENCY_NUMBER);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_EMERGENCY_NUMBER, value, updateReqd);
                OnPropertyChanged("EmergencyNumber");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the InstantMsgEnabled value.
        /// 
        /// Description:
        /// The InstantMsgEnabled configuration item specifies whether instant message capabilities is enabled/disabled.
        /// </summary>

        public bool InstantMsgEnabled
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_ENABLED);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_ENABLED, value, updateReqd);
                OnPropertyChanged("InstantMsgEnabled");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the InstantMsgServerAddress value.
        /// 
        /// Description:
        /// The InstantMsgServerAddress configuration item specifies instant message server address.
        /// </summary>

        public string InstantMsgServerAddress
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_SERVER_ADDRESS);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_SERVER_ADDRESS, value, updateReqd);
                OnPropertyChanged("InstantMsgServerAddress");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the InstantMsgDomain value.
        /// 
        /// Description:
        /// The InstantMsgDomain configuration item specifies instant message server domain.
        /// </summary>

        public string InstantMsgDomain
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_DOMAIN);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_DOMAIN, value, updateReqd);
                OnPropertyChanged("InstantMsgDomain");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the InstantMsgUserName value.
        /// 
        /// Description:
        /// The InstantMsgUserName configuration item specifies instant message server username.
        /// </summary>

        public string InstantMsgUserName
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_USER_NAME);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_USER_NAME, value, updateReqd);
                OnPropertyChanged("InstantMsgUserName");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the InstantMsgPassword value.
        /// 
        /// Description:
        /// The InstantMsgPassword configuration item specifies instant message server password.
        /// </summary>

        public string InstantMsgPassword
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_PASSWORD);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_PASSWORD, value, updateReqd);
                OnPropertyChanged("InstantMsgPassword");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the InstantMsgAutoDiscover value.
        /// 
        /// Description:
        /// The InstantMsgAutoDiscover configuration item specifies whether to discover instant message server address.
        /// </summary>

        public bool InstantMsgAutoDiscover
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_AUTO_DISCOVER);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_AUTO_DISCOVER, value, updateReqd);
                OnPropertyChanged("InstantMsgAutoDiscover");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the MessagingAppPhoneNumber value.
        /// 
        /// Description:
        /// The MessagingAppPhoneNumber configuration item specifies the number to dial for opening the Messaging application.
        /// </summary>

        public string MessagingAppPhoneNumber
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_MESSAGING_APP_PHONE_NUMBER);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_MESSAGING_APP_PHONE_NUMBER, value, updateReqd);
                OnPropertyChanged("MessagingAppPhoneNumber");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the PresenceServerInUse value.
        /// 
        /// Description:
        /// The PresenceServerInUse configuration item specifies the currently connected Presence Server.
        /// </summary>

        public string PresenceServerInUse
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_PRESENCE_SERVER_IN_USE);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_PRESENCE_SERVER_IN_USE, value, updateReqd);
                OnPropertyChanged("PresenceServerInUse");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the PresenceServerList value.
        /// 
        /// Description:
        /// The PresenceServerList configuration item specifies the comma delimited list of Presence Servers to use.  This parameter is just a list from which to choose. There is a CM form field that uses this list.  If the user connects to CM, then the field will be populated.  You can then turn around and use PresenceServerInUse to discover which server has actually been selected.  If the user is not connected to CM, then the form field is not populated and this list remains empty.
        /// </summary>

        public string PresenceServerList
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_PRESENCE_SERVER_LIST);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_PRESENCE_SERVER_LIST, value, updateReqd);
                OnPropertyChanged("PresenceServerList");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnablePresence value.
        /// 
        /// Description:
        /// The EnablePresence configuration item specifies whether to enable the presence feature.
        /// </summary>

        public bool EnablePresence
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_PRESENCE);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_PRESENCE, value, updateReqd);
                OnPropertyChanged("EnablePresence");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the EnableOutlookIntegrator value.
        /// 
        /// Description:
        /// The EnableOutlookIntegrator configuration item specifies whether Outlook integration is enabled/disabled.
        /// </summary>

        public bool EnableOutlookIntegrator
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_OUTLOOK);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_ENABLE_OUTLOOK, value, updateReqd);
                OnPropertyChanged("EnableOutlookIntegrator");
            }
        }

        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the UserEnableOutlookIntegrator value.
        /// 
        /// Description:
        /// The UserEnableOutlookIntegrator configuration item specifies whether the user enabled Outlook integration.
        /// </summary>

        public bool UserEnableOutlookIntegrator
        {
            get
            {
                bool retVal = false;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_OUTLOOK_INTEGRATOR);
                retVal = (obj != null) ? (bool)obj : false;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_OUTLOOK_INTEGRATOR, value, updateReqd);
                OnPropertyChanged("UserEnableOutlookIntegrator");
            }
        }
        /// <summary>
        /// Summary:
        /// Supports Reading and Writing the ConferenceFactoryUri value.
        /// 
        /// Description:
        /// The ConferenceFactoryUri configuration item specifies the Conference Factory Uri on the media server.
        /// </summary>
        public string ConferenceFactoryUri
        {
            get
            {
                string retVal = string.Empty;
                object obj = GetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_CONFERENCE_FACTORY_URI);
                retVal = (obj != null) ? obj.ToString() : string.Empty;
                return retVal;
            }
            set
            {
                bool updateReqd = true;
                SetConfigSetting(SparkConfig.etConfigParameter.eCONFIG_CONFERENCE_FACTORY_URI, value, updateReqd);
                OnPropertyChanged("ConferenceFactoryUri");
            }
        }

        #endregion

        #region ProtectedMethods

        /// <summary>
        /// This method returns the local cached copy of a parameter.
        /// </summary>

        /// <param name="param">The parameter to retrieve from the cache.</param>
        protected virtual object GetConfigSetting(SparkConfig.etConfigParameter param)
        {
            // Only logs. The lookup still runs, and before the first load the cache is empty, so
            // getters return their fallback values.
            if (!IsInitialized)
            {
                LoggerInstance.LogAlert("Attempting to get a parameter prior to initializing Configuration!");
            }

            object retVal = null;

            if (configData.ContainsKey(param))
            {
                retVal = configData[param];
            }

            return retVal;
        }

        /// <summary>
        /// This method updates a cached parameter.
        /// </summary>

        /// <param name="param">The parameter to update.</param>
        /// <param name="value">The value to update.</param>
        /// <param name="updateReqd">Whether to send the update value to the engine.</param>
        protected virtual void SetConfigSetting(SparkConfig.etConfigParameter param, object value, bool updateReqd)
        {
            // A null value is dropped without touching the cache. So is any name the string
            // overload maps to eCONFIG_UNDEFINED. Because of this, configData never holds null. An
            // engine string whose stringValue is null leaves the previous cached value in place.
            if (param == SparkConfig.etConfigParameter.eCONFIG_UNDEFINED || value == null)
            {
                return;
            }

            object oldValue = null;
            if (configData.ContainsKey(param))
            {
                try
                {
                    // Equals on boxed values compares the type as well as the value. A cached int
                    // 1 and a new bool true therefore count as different, and the new value
                    // replaces the old one.
                    if (configData[param].Equals(value) == false)
                    {
                        oldValue = configData[param];
                        configData[param] = value;
                    }
                    else
                    {
                        // Setting the value already cached is not a change and queues nothing. It
                        // does not remove an entry queued earlier. Example: 5 set to 7 queues 5.
                        // Setting it back to 5 leaves the entry, so a commit still sends 5.
                        updateReqd = false;
                    }
                }
                catch (Exception ex)
                {
                    // If Equals throws, the value is treated as changed and still replaces the
                    // cached one.
                    LogException(ex);

                    oldValue = configData[param];
                    configData[param] = value;
                }
            }
            else
            {
                // For a key that was not cached before, oldValue stays null, so the pending entry
                // records null.
                configData.Add(param, value);
            }
            if (updateReqd)
            {
                // Only the first change to a key is queued, so pendingUpdates keeps the value from
                // before the transaction. Example: cached 5, set to 7 and then to 9. The cache
                // holds 9, pendingUpdates holds 5, a commit sends 9, and a rollback restores 5.
                if (!pendingUpdates.ContainsKey(param))
                {
                    pendingUpdates.Add(param, oldValue);
                }
            }
        }

        /// <summary>
        /// This method updates a cached parameter.
        /// </summary>

        /// <param name="paramName">The parameter name to update.</param>
        /// <param name="value">The value to update.</param>
        /// <param name="updateReqd">Whether to send the update value to the engine.</param>
        protected virtual void SetConfigSetting(string paramName, object value, bool updateReqd)
        {
            // The name is mapped to its enum first. The enum overload drops anything that maps to
            // eCONFIG_UNDEFINED.
            SparkConfig.etConfigParameter param = SparkConfig.GetParamEnumFromParamName(paramName);
            SetConfigSetting(param, value, updateReqd);
        }

        /// <summary>
        /// This method returns the names of parameters specified by category.
        /// </summary>
        protected virtual string[] GetConfigParams(string category)
        {
            string[] result = null;
            // category must not be null, since Equals is called on it. The comparison is exact and
            // case-sensitive.
            if (category.Equals(ConfigUserCredentials))
            {
                result = GetParamNames(userCredentialConfigParams);
            }
            else if (category.Equals(ConfigAll))
            {
                result = GetParamNames(allParams.ToArray());
            }
            else if (category.Equals(ConfigMedia))
            {
                result = GetParamNames(mediaConfigParams);
            }
            else if (category.Equals(ConfigVideo))
            {
                result = GetParamNames(videoConfigParams);
            }
            else if (category.Equals(ConfigNetworkInfo))
            {
                result = GetParamNames(networkInfoConfigParams);
            }
            else if (category.Equals(ConfigSip))
            {
                result = GetParamNames(sipConfigParams);
            }
            else if (category.Equals(ConfigServerIntegration))
            {
                result = GetParamNames(serverIntegrationParams);
            }
            // A category with no branch here, such as Audio or DialPlan, yields null.
            // RequestSettings then sends nothing.
            return result;
        }

        /// <summary>
        /// This method returns the array of pending parameters.
        /// </summary>
        protected virtual Parameter[] GetPendingParams()
        {
            Parameter[] result = null;
            if (pendingUpdates != null && pendingUpdates.Count > 0)
            {
                // Sized to the number of pending keys. i counts only the entries actually written.
                result = new Parameter[pendingUpdates.Count];
                int i = 0;
                foreach (SparkConfig.etConfigParameter param in pendingUpdates.Keys)
                {
                    string name = SparkConfig.GetParamNameFromParamEnum(param);
                    // Every key in pendingUpdates was first written to configData by
                    // SetConfigSetting, so this lookup finds it. The value sent is the current
                    // cached one, not the recorded old one.
                    object value = configData[param];
                    if (name != null && name.Length > 0 && value != null)
                    {
                        result[i] = CreateParameter(name, value);
                        i++;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Creates an <context cref="Parameter"/> for the given name
        /// and variable reference.
        /// </summary>

        /// <param name="name">The name inside the Parameter.</param>
        /// <param name="value">variable reference, typically object.</param>
        protected virtual Parameter CreateParameter(string name, object value)
        {
            Parameter param = new Parameter();
            param.name = name;
            param.value = new Value();

            // Enum setters store ints and VirtualIPAddress stores a string, so values reach here
            // as bool, int or string. Any other type goes out as its ToString text with neither
            // Specified flag set.
            if (value is bool)
            {
                // The receiver tells the type apart by which Specified flag is set. A value with
                // neither flag is read as a string.
                param.value.boolValueSpecified = true;
                param.value.boolValue = (bool)value;
            }
            else if (value is int)
            {
                param.value.intValueSpecified = true;
                param.value.intValue = (int)value;
            }
            else
            {
                param.value.stringValue = value.ToString();
            }

            return param;
        }

        /// <summary>
        /// Returns an array of strings of the param names.
        /// </summary>
        protected virtual string[] GetParamNames(SparkConfig.etConfigParameter[] paramArray)
        {
            // Parameters whose name lookup returns null or empty are left out, so the result can
            // be shorter than the input.
            List<string> list = new List<string>();
            foreach (SparkConfig.etConfigParameter param in paramArray)
            {
                string paramName = SparkConfig.GetParamNameFromParamEnum(param);
                if (!string.IsNullOrEmpty(paramName))
                {
                    list.Add(paramName);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Requests the values of the Config parameters identified by
        /// param category from the Engine.
        /// </summary>

        protected virtual void RequestSettings(string category)
        {
            string[] paramList = GetConfigParams(category);
            // A null or empty list sends no request. No response then arrives for it.
            if (null != paramList && paramList.Length > 0)
            {
                engine.RequestGetSettings(paramList);
            }
        }

        /// <summary>
        /// Sends the pending updates to the Engine.
        /// </summary>

        protected virtual bool SaveSettings()
        {
            Parameter[] paramList = GetPendingParams();
            if (paramList != null && paramList.Length > 0)
            {
                // Returning true means a SetSettingsResponse is expected. That response ends the
                // transaction and releases CommitTransactionAndWait.
                engine.RequestSetSettings(paramList);
                // Cleared as soon as the request is sent, so a rollback can no longer restore the
                // sent values. Changes made while the response is outstanding start a new pending
                // set.
                pendingUpdates.Clear();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Processes responses to GetSettings messages.
        /// If the paramlist is empty this value was created
        /// only for the purpose of initializing.
        /// </summary>

        /// <param name="response">The response message.</param>
        protected virtual void ProcessGetSettingsResponse(GetSettingsResponse response)
        {
            if (response != null)
            {
                ReturnCode rc = (ReturnCode)response.statusCode;

                // On a failed status no values are applied. The failure info is still logged, and
                // initialization below still completes with the failed code.
                if (rc == ReturnCode.RC_SUCCESS)
                {
                    Parameter[] pl = response.data;
                    // Engine values are cached with updateReqd false, so they never queue a send.
                    // They can overwrite a value changed locally in an open transaction. The
                    // pending entry then stays, and a commit sends the engine's value.
                    foreach (Parameter param in pl)
                    {
                        // Checks bool first, then int, then falls back to string. This is the same
                        // order CreateParameter uses to build outgoing values, so a value keeps
                        // its type across the round trip.
                        if (param.value.boolValueSpecified == true)
                        {
                            SetConfigSetting(param.name, param.value.boolValue, false);
                        }
                        else if (param.value.intValueSpecified == true)
                        {
                            SetConfigSetting(param.name, param.value.intValue, false);
                        }
                        else
                        {
                            //set as string
                            SetConfigSetting(param.name, param.value.stringValue, false);
                        }
                    }
                }
                LogFailureInfo(response.failureInfo);

                // The first GetSettingsResponse handled while not initialized ends initialization,
                // whichever request it answers.
                if (isInitialized == false)
                {
                    if (rc == ReturnCode.RC_SUCCESS)
                    {
                        // True when failureInfo has at least one entry. On the first load, any
                        // per-parameter failure fails initialization even with RC_SUCCESS, and the
                        // code reported to subscribers becomes RC_FAILED.
                        bool isfailInfoEmpty = (response.failureInfo != null &&
                                                response.failureInfo.Length > 0);
                        if (isfailInfoEmpty == false)
                        {
                            isInitialized = true;
                        }
                        else
                        {
                            rc = ReturnCode.RC_FAILED;
                            LogCritical("Failed to initialize configuration.");
                        }
                    }
                    // Cleared on success and on failure, so Initialize can be called again after a
                    // failed load. The event is Set before SettingsInitialized is raised, so a
                    // waiting InitializeAndWait caller may resume before the handlers run.
                    isInitializeInProgress = false;
                    initializeAutoResetEvent.Set();
                    if (SettingsInitialized != null)
                    {
                        SettingsInitialized(new ConfigurationEventArgs(rc));
                    }
                }

                // Runs after the initialization block. The first successful load therefore raises
                // SettingsInitialized and then SettingsUpdated. A response with no parameters
                // raises no update.
                if (isInitialized == true && response.data.Length > 0)
                {
                    if (SettingsUpdated != null)
                    {
                        SettingsUpdated();
                    }
                }
            }
        }

        /// <summary>
        /// Processes Configuration Updated events.
        /// </summary>

        /// <param name="evt">The configuration updated event.</param>
        protected virtual void ProcessConfigurationUpdatedEvent(ConfigurationUpdatedEvent evt)
        {
            if (evt != null)
            {
                // evt.type is used as the category name, so it must match one of the Config*
                // constants exactly.
                RestoreConfigData(evt.type);
            }
        }

        /// <summary>
        /// Methods for Restoring configuration to certain category.
        /// </summary>
        protected virtual void RestoreConfigData(string category)
        {
            RequestSettings(category);
        }

        #endregion

        #region PrivateMethods

        private bool VerifyProperty(string propertyName)
        {
            bool retVal = true;
            // Looks up public properties of this instance by exact name.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                retVal = false;
            }
            return retVal;
        }

        private void LogFailureInfo(FailureInformation[] failureInfo)
        {
            // A null or empty array logs nothing.
            if (failureInfo != null && failureInfo.Length > 0)
            {
                foreach (FailureInformation fi in failureInfo)
                {
                    LogError("Parameter Failure: name[{0}], error[{1}]",
                                  fi.name, fi.error);

                }
            }
        }

        #endregion
        public static bool AreRequiredLoginSettingsConfigured(Configuration config, etSignalProtocol protocol)
        {
            // Logs before throwing, so the caller's mistake also appears in the log.
            if (config == null)
            {
                LoggerInstance.LogError("Unexpected null config object.");
                throw new ArgumentNullException("config");
            }

            bool settingsAreValid = false;

            // H.323 requires SipProxyServerList. With the portal in use, it also requires the
            // portal URL, the account and the password.
            if (protocol == etSignalProtocol.eH323)
            {
                if (config.UsingOneXPortal == true)
                {
                    // IsNullOrEmpty accepts whitespace-only values as configured.
                    if (!string.IsNullOrEmpty(config.SipProxyServerList) &&
                        !string.IsNullOrEmpty(config.OneXPortalURL) &&
                        !string.IsNullOrEmpty(config.SipUserAccount) &&
                        !string.IsNullOrEmpty(config.SipUserPassword))
                    {
                        settingsAreValid = true;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(config.SipProxyServerList))
                    {
                        settingsAreValid = true;
                    }
                }
            }
            else if (protocol == etSignalProtocol.eSIP)
            {
                if (config.UsingOneXPortal == true)
                {
                    if (!string.IsNullOrEmpty(config.SipControllerList) &&
                        !string.IsNullOrEmpty(config.SipDomain) &&
                        !string.IsNullOrEmpty(config.SipUserAccount) &&
                        !string.IsNullOrEmpty(config.SipUserPassword) &&
                        !string.IsNullOrEmpty(config.OneXPortalURL))
                    {
                        settingsAreValid = true;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(config.SipControllerList) &&
                        !string.IsNullOrEmpty(config.SipDomain))
                    {
                        settingsAreValid = true;
                    }
                }
            }

            // Any other protocol value returns false.
            return settingsAreValid;
        }

        public string GenerateSipControllerList()
        {
            // Built from the cached proxy list and transport, so it reflects uncommitted changes.
            return GenerateSipControllerList(this.SipProxyServerList, (etTransportType)this.SipSignalTransportType);
        }

        public static string GenerateSipControllerList(string sipProxyServerList, etTransportType transportType)
        {
            string sep = ",";
            string transportParam = ";transport=";

            // Example: "a,b" with TLS gives "a;transport=tls,b;transport=tls".
            switch (transportType)
            {
                case etTransportType.eTRANSPORT_TCP:
                    transportParam += "tcp";
                    break;
                case etTransportType.eTRANSPORT_TLS:
                    transportParam += "tls";
                    break;
                case etTransportType.eTRANSPORT_UDP:
                    transportParam += "udp";
                    break;
            }

            //split controllerList and for each, append _transportType
            List<string> controllers = StringToList(sipProxyServerList, sep);
            for (int curr = 0; curr < controllers.Count; curr++)
            {
                controllers[curr] += transportParam;
            }

            return ListToString(controllers, sep);
        }


        public static List<string> StringToList(string source, string delimiter)
        {
            List<string> outList = new List<string>();
            try
            {
                if (!string.IsNullOrEmpty(source))
                {
                    source = source.Trim();
                    // Every character of delimiter is a separator: ",;" splits on both characters.
                    // Consecutive separators give empty entries, so "a,,b" yields three items.
                    char[] delim = delimiter.ToCharArray();
                    string[] split = source.Split(delim);
                    foreach (string s in split)
                    {
                        outList.Add(s);
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged, and the entries collected so far are returned.
                APILogger.LoggerInstance.LogException(e);
            }
            return outList;
        }

        public static string ListToString(List<string> source, string delimiter)
        {
            string outString = string.Empty;

            try
            {
                // A null or empty list gives string.Empty.
                if (source != null && source.Count > 0)
                {
                    string[] substrings = new string[source.Count];
                    for (int i = 0; i < source.Count; i++)
                    {
                        substrings[i] = source[i];
                    }
                    outString = string.Join(delimiter, substrings);
                }
            }
            catch (Exception e)
            {
                APILogger.LoggerInstance.LogException(e);
            }
            return outString;
        }


    }
}
