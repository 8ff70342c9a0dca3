/*
 * Runs one settings discovery as a state machine. The steps are configuration initialization, a
 * search-directory lookup and a DHCP discovery request to the engine, followed, when updating is
 * allowed, by a configuration commit and a search-directory change. Start moves the state to
 * Started, and UpdateState then chains each step. It either recurses straight into the next state
 * or issues an asynchronous request whose reply arrives through Engine_MessageReceived,
 * config_SettingsInitialized or config_SettingsCommitted, and each of these acts only in the state
 * awaiting that reply. A timer armed on entering Discovering ends the run with RC_TIMEDOUT. Every
 * ending goes through the private Stop, which may roll back, records the return code, unsubscribes
 * the handlers and raises DiscoverStopped.
 */
using System;
using System.Threading;
using System.Timers;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager.Helpers
{
    /// <summary>
    /// Discovery class is the underlying implementation of API StartDiscovery.
    /// </summary>
    /// 
    public class Discovery : APILogger
    {
        /// <summary>
        /// Discovery constructor with arguments. It constructs a Discovery object using the specified Configuration
        /// </summary>
        /// <param name="config">Configuration object instance that is used for accessing the Spark Manager Configuration settings</param>
        /// <exception cref="System.ArgumentException">thrown when the specified Configuration instance is null</exception>
        public Discovery(Configuration config)
            : base(etSparkManagerLogCat.GENERAL)
        {
            // The failure is logged before the throw so it also appears under the GENERAL log
            // category passed to the base constructor.
            if (config == null)
            {
                LogError("Unexpected null configuration object.");
                throw new ArgumentNullException("config");
            }
            // With no directory supplied the field stays null, so InitializingDirectory later asks
            // the engine for the current search directory.
            this.config = config;
            // The engine is resolved from the container in both constructors.
            this.engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();
        }

        /// <summary>
        /// Discovery constructor with arguments. It constructs a Discovery object using the specified Configuration and SearchDirectory
        /// </summary>
        /// <param name="config">Configuration object instance that is used for accessing the Spark Manager Configuration settings</param>
        /// <param name="directory">SearchDirectory object instance that is used for accessing the Spark Manager Search Directory settings</param>
        /// <exception cref="System.ArgumentException">thrown when the specified Configuration or SearchDirectory instance is null</exception>
        public Discovery(Configuration config, SearchDirectory directory)
            : base(etSparkManagerLogCat.GENERAL)
        {
            if (config == null)
            {
                LogError("Unexpected null configuration object.");
                throw new ArgumentNullException("config");
            }
            // A supplied directory makes InitializingDirectory skip the engine lookup, and
            // discovered directory values are then written into this same object the caller
            // passed.
            if (directory == null)
            {
                LogError("Unexpected null directory object.");
                throw new ArgumentNullException("directory");
            }
            this.config = config;
            this.engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();
            this.directory = directory;
        }

        #region Events

        /// <summary>
        /// The DiscoverStartedEventHandler is implemented by clients wishing to receive notification when discovery has been started.
        /// </summary>
        public delegate void DiscoverStartedEventHandler(object source);

        /// <summary>
        /// The DiscoverStatusEventHandler is implemented by clients wishing to receive notification of discovery progress.
        /// </summary>
        public delegate void DiscoverStatusEventHandler(object source, DiscoverStatusEventArgs e);

        /// <summary>
        /// The DiscoverStoppedEventHandler is implemented by clients wishing to receive notification when discovery has been stopped.
        /// </summary>
        public delegate void DiscoverStoppedEventHandler(object source, DiscoverStoppedEventArgs e);

        /// <summary>
        /// The DiscoverStarted event is raised when discovery has been started.
        /// </summary>
        public event DiscoverStartedEventHandler DiscoverStarted;

        /// <summary>
        /// The DiscoverStatus event is raised when the progress of discovery has been changed.
        /// </summary>
        public event DiscoverStatusEventHandler DiscoverStatus;

        /// <summary>
        /// The DiscoverStoppedEvent event is raised when discovery has been stopped.
        /// </summary>
        public event DiscoverStoppedEventHandler DiscoverStopped;

        #endregion Events

        #region Properties

        /// <summary>
        /// Returns true if discovery is in progress, otherwise returns false.
        /// </summary>
        public bool IsInProgress
        {
            // Stopped is only passed through: UpdateState resets the state to Idle right after
            // handling it, so this is false before the first Start and after each stop.
            get { return (state != DiscoverState.Idle) && (state != DiscoverState.Stopped); }
        }

        /// <summary>
        /// String property used to override the DHCP provided address for a specific discovery request.
        /// </summary>
        public string Server
        {
            // Read when entering Discovering, where it is passed to RequestDhcpDiscovery together
            // with ServerDirectory, ServerFile, ModelType and Group; a change after that request
            // is sent does not affect the current run.
            get { return server; }
            set { server = value; }
        }

        /// <summary>
        /// String property used to override the DHCP provided server directory for a specific discovery request.
        /// </summary>
        public string ServerDirectory
        {
            get { return serverDirectory; }
            set { serverDirectory = value; }
        }

        /// <summary>
        /// String property used to override the DHCP provided configuration file for a specific discovery request.
        /// </summary>
        public string ServerFile
        {
            get { return serverFile; }
            set { serverFile = value; }
        }

        /// <summary>
        /// String property used to override the emulated phone type used during discovery.
        /// </summary>
        public string ModelType
        {
            get { return modelType; }
            set { modelType = value; }
        }

        /// <summary>
        /// All new group number that could be used according to the rules (see Spark Manager Configuration Manual) to override the config group stored
        /// in the Spark configuration. Value is null, whenever unassigned as the group value passed into SettingsDiscovery API.
        /// </summary>
        public Nullable<int> Group
        {
            // Passed as-is to RequestDhcpDiscovery; the default null is passed through as null.
            get { return group; }
            set { group = value; }
        }

        /// <summary>
        /// Integer property that specifies the time (in seconds) to wait to receive the settings discovered by the application.
        /// Default value is 130 seconds.
        /// </summary>
        public int Timeout
        {
            // Only read when the timer is created. A value of 0 or below gives a non-positive
            // interval, which System.Timers.Timer rejects with an ArgumentException. A value above
            // 2147483 overflows the int product and fails the same way.
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>
        /// Boolean flag property to indicate whether settings should be updated based on the discovered data. If not updated, discovery will 
        /// simply return the data.  Default value is false.
        /// </summary>
        public bool AllowUpdating
        {
            // Consulted after a successful response that set at least one value. True leads
            // through UpdatingConfig and UpdatingDirectory. False stops with RC_SUCCESS right
            // after LoadDiscoveredData, leaving the loaded values in config and directory without
            // a commit by this class.
            get { return allowUpdating; }
            set { allowUpdating = value; }
        }

        /// <summary>
        /// Property that specifies the signaling protocol used during discovery.  Default is H.323.
        /// </summary>
        public etSignalProtocol SignalProtocol
        {
            // Only eSIP enables the SIP-specific keys in LoadDiscoveredData
            // (DISCOVER_GALDEVIA_ENVIRONMENT, PHNEMERGNUM, FAILBACK_POLICY, SIPREGPROXYPOLICY,
            // PRESENCE_SERVER). Under any other protocol they are skipped and do not count as
            // discovered.
            get { return signalProtocol; }
            set { signalProtocol = value; }
        }

        /// <summary>
        /// Property that specifies the discovery category to parse, update, and return.  Default is DiscoverCategory.All.
        /// </summary>
        public DiscoverCategory Category
        {
            // Selects which blocks of LoadDiscoveredData run: All runs every block, any other
            // value runs only the block that names it. The value is also handed to DiscoverStopped
            // listeners.
            get { return category; }
            set { category = value; }
        }

        /// <summary>
        /// ReturnCode property indicates the result of the discovery.
        /// </summary>
        public ReturnCode ReturnCode
        {
            // RC_UNKNOWN from construction and again from each Start until the private Stop
            // records the final code.
            get { return returnCode; }
        }

        #endregion Properties
        #region Methods

        /// <summary>
        /// Method to start the discovery.  Might throw an exception.
        /// </summary>
        /// <example>
        /// <code> // create Discovery object
        /// Discovery d = new Discovery(stub);
        ///
        /// // register for events
        /// d.DiscoverStopped += new Discovery.DiscoverStoppedEventHandler(d_DiscoverStopped);
        ///
        /// // start discovery
        /// d.Start();
        /// </code>
        /// </example>
        public void Start()
        {
            // A call while a run is in progress is ignored without an error, so a run cannot be
            // restarted until it has stopped.
            if (!IsInProgress)
            {
                if (config == null)
                {
                    LogError("Failed to start discovery.  Unexpected null configuration object.");
                    throw new ArgumentNullException("config");
                }
                LogDebug("Spark discovery started, category[{0}], allowUpdating[{1}], signalProtocol[{2}], group[{3}], server[{4}], serverDirectory[{5}], serverFile[{6}], timeout[{7} seconds]", new object[]{
                        category,
                        allowUpdating,
                        signalProtocol,
                        group,
                        server,
                        serverDirectory,
                        serverFile,
                        timeout
                    });
                // Reset so a reader does not see the previous run's code while this run is in
                // progress.
                returnCode = ReturnCode.RC_UNKNOWN;
                // DiscoverStarted is raised before the first state change, so its handlers run
                // before the engine and config events are subscribed and before any DiscoverStatus
                // event.
                NotifyStarted();
                // When the configuration is already initialized and a directory was supplied, this
                // one call runs synchronously all the way into Discovering, because UpdateState
                // recurses through those states.
                UpdateState(DiscoverState.Started);
            }
        }

        /// <summary>
        /// Method to stop the discovery.
        /// </summary>
        /// <example>
        /// <code> // create Discovery object
        /// Discovery d = new Discovery(stub);
        ///
        /// // register for events
        /// d.DiscoverStopped += new Discovery.DiscoverStoppedEventHandler(d_DiscoverStopped);
        ///
        /// // start discovery
        /// d.Start();
        /// // stop discovery (not gracefully)
        /// d.Stop();
        /// </code>
        /// </example>
        public void Stop()
        {
            // Cancelling goes through the same private Stop as timeouts and failures, so a
            // transaction begun by this run is rolled back and DiscoverStopped reports
            // RC_CANCELLED.
            if (IsInProgress)
            {
                Stop(ReturnCode.RC_CANCELLED);
            }
        }

        #endregion Methods

        #region Private

        private string server;
        private string serverDirectory;
        private string serverFile;
        private string modelType;
        /// <summary>
        /// Created on entering Discovering and disposed and nulled only in the private Stop, so it
        /// is null whenever no discovery request is outstanding.
        /// </summary>
        private System.Timers.Timer timer;
        private Configuration config;
        private SearchDirectory directory;
        private readonly IEngine engine;

        private Nullable<int> group = null;
        private int timeout = 130;
        private bool allowUpdating = false;

        /// <summary>
        /// Current step. UpdateState only moves it to a value that compares greater, except that
        /// handling Stopped resets it to Idle for the next run.
        /// </summary>
        private DiscoverState state = DiscoverState.Idle;

        private etSignalProtocol signalProtocol = etSignalProtocol.eH323;
        private DiscoverCategory category = DiscoverCategory.All;

        /// <summary>
        /// Set by LoadDiscoveredData whenever a value is written and cleared at Started. A
        /// successful response that leaves it false ends the run with RC_FAILURE_NOT_FOUND.
        /// </summary>
        private bool settingsDiscovered = false;

        private ReturnCode returnCode = ReturnCode.RC_UNKNOWN;
        /// <summary>
        /// True only when Discovering itself called BeginTransaction, so the private Stop never
        /// rolls back a transaction that was already open before the run.
        /// </summary>
        private bool transactionStartedInternally = false;

        /// <summary>
        /// Discovery Method to stop the discovery with the specified result.
        /// </summary>
        private void Stop(ReturnCode rc)
        {
            // The timer is null when the run stops before Discovering, for example after a failed
            // SettingsInitialized.
            if (timer != null)
            {
                if (timer.Enabled)
                {
                    timer.Stop();
                }
                timer.Dispose(); // if we don't dispose, the creation of a new timer cause other pre-excisting timers (i+e of subsequent calls) to fire
                timer = null;
            }
            // Rollback needs all three conditions: a non-success code (cancel, timeout, failure,
            // not found), a transaction still open, and this run having opened it. A RC_SUCCESS
            // stop leaves the transaction untouched.
            if ((rc != ReturnCode.RC_SUCCESS) && config.IsTransactionInProgress && transactionStartedInternally)
            {
                // we rollback automatically
                config.RollBackTransaction();
                transactionStartedInternally = false;
            }
            returnCode = rc;
            // Captured before UpdateState(Stopped) resets the state to Idle, so listeners learn
            // where the run ended, for example Discovering after a timeout.
            DiscoverState endState = state;
            UpdateState(DiscoverState.Stopped);
            LogDebug("Spark discovery stopped, returnCode[{0}], endState[{1}]", new object[] { returnCode, endState });
            // Raised after the handlers are unsubscribed and the state is back to Idle, so a
            // DiscoverStopped handler can call Start again.
            NotifyStopped(rc, endState);
        }

        /// <summary>
        /// Subscribed on entering Started; these three events deliver every asynchronous reply that
        /// moves the state machine forward.
        /// </summary>
        private void RegisterForEvents()
        {
            engine.MessageReceived += new EventHandler<ReceivedEventArgs>(Engine_MessageReceived);
            config.SettingsInitialized += new Configuration.SettingsInitializedEvent(config_SettingsInitialized);
            config.SettingsCommitted += new Configuration.SettingsCommittedEvent(config_SettingsCommitted);
        }

        private void UnregisterForEvents()
        {
            // Called only from the Stopped case of UpdateState. Removing with freshly built
            // delegates works because delegates for the same instance method on the same target
            // compare equal.
            state = DiscoverState.Idle;
            engine.MessageReceived -= new EventHandler<ReceivedEventArgs>(Engine_MessageReceived);
            config.SettingsInitialized -= new Configuration.SettingsInitializedEvent(config_SettingsInitialized);
            config.SettingsCommitted -= new Configuration.SettingsCommittedEvent(config_SettingsCommitted);
        }

        /// <summary>
        /// Discovery Method to raise the DiscoverStarted event.
        /// </summary>
        private void NotifyStarted()
        {
            if (DiscoverStarted != null)
            {
                this.DiscoverStarted(this);
            }
        }

        /// <summary>
        /// Discovery Method to raise the DiscoverStauts event.
        /// </summary>
        private void NotifyStatus(DiscoverState state)
        {
            // The parameter shadows the field; it is the state just entered. The event fires
            // before that state's work runs, so listeners see every step including Stopped.
            if (DiscoverStatus != null)
            {
                DiscoverStatusEventArgs args = new DiscoverStatusEventArgs(state);

                this.DiscoverStatus(this, args);
            }
        }

        /// <summary>
        /// Discovery Method to raise the DiscoverStopped event.
        /// </summary>
        private void NotifyStopped(ReturnCode rc, DiscoverState endState)
        {
            if (DiscoverStopped != null)
            {
                // The args are built from the config and directory fields, which hold any values
                // written by LoadDiscoveredData, plus the end state and the category of this run.
                DiscoverStoppedEventArgs args = new DiscoverStoppedEventArgs(rc, this.config, this.directory, endState, category);

                this.DiscoverStopped(this, args);
            }
        }

        /// <summary>
        /// Moves to the given state and runs its step. Steps that need an external reply
        /// (Initialize, RequestSearchDirectory, RequestDhcpDiscovery, CommitTransaction,
        /// RequestChangeSearchDirectory) return here and resume from a handler, while the others
        /// recurse straight into the next state.
        /// </summary>
        private void UpdateState(DiscoverState state)
        {
            // Forward-only rule: a repeated or backward transition throws, so a duplicate reply
            // cannot run a step twice. A new run can begin because the Stopped case resets the
            // state to Idle.
            if (state <= this.state)
            {
                LogError("Invalid discover state.");
                throw new Exception("Invalid state");
            }
            this.state = state;

            LogDebug("Spark discovery status change, state[{0}]", state);
            NotifyStatus(state);

            switch (this.state)
            {
                // Flags from the previous run are cleared and the handlers subscribed before any
                // request is made, so no reply can arrive unobserved.
                case DiscoverState.Started:
                    transactionStartedInternally = false;
                    settingsDiscovered = false;
                    RegisterForEvents();
                    UpdateState(DiscoverState.InitializingConfig);
                    break;
                case DiscoverState.InitializingConfig:
                    // If initialization is needed the step waits for SettingsInitialized;
                    // otherwise it moves on at once.
                    if (!config.IsInitialized)
                    {
                        config.Initialize();
                    }
                    else
                    {
                        UpdateState(DiscoverState.InitializingDirectory);
                    }
                    break;
                case DiscoverState.InitializingDirectory:
                    // A null directory means none was supplied and none fetched yet; the reply
                    // arrives as a GetSearchDirectoryResponse.
                    if (directory == null)
                    {
                        engine.RequestSearchDirectory();
                    }
                    else
                    {
                        UpdateState(DiscoverState.Discovering);
                    }
                    break;
                case DiscoverState.Discovering:
                    // start transaction if not already in progress
                    if (!config.IsTransactionInProgress)
                    {
                        config.BeginTransaction();
                        transactionStartedInternally = true;
                    }
                    // The override values are read at this moment, and the reply arrives as a
                    // DhcpDiscoveryResponse, handled only while the state is still Discovering.
                    engine.RequestDhcpDiscovery(server, serverDirectory, serverFile, modelType, group);
                    timer = new System.Timers.Timer();
                    // Timeout is in seconds and Interval in milliseconds; for example the default
                    // 130 gives 130000.
                    timer.Interval = 1000 * timeout;
                    // Without a SynchronizingObject, Elapsed is raised on a thread pool thread, so
                    // timer_Elapsed can run at the same time as the message handlers.
                    timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
                    timer.Start();
                    break;
                case DiscoverState.UpdatingConfig:
                    if (config == null)
                    {
                        LogError("Unexpected null configuration object.");
                        throw new ArgumentNullException("config");
                    }
                    // Reached only when AllowUpdating is true and settings were discovered; the
                    // SettingsCommitted event then drives the next step.
                    config.CommitTransaction();
                    break;
                case DiscoverState.UpdatingDirectory:
                    if (directory == null)
                    {
                        LogError("Unexpected null directory object.");
                        throw new ArgumentNullException("directory");
                    }
                    directory.id = 0; // Id needs to be 0 as per requirement from Spark Engine
                    // The reply arrives as a ChangeSearchDirectoryResponse, and its success is the
                    // only way a run that updates settings ends with RC_SUCCESS.
                    engine.RequestChangeSearchDirectory(directory);
                    break;
                case DiscoverState.Stopped:
                    // Unsubscribing here means replies arriving after a stop no longer reach the
                    // handlers; NotifyStopped runs afterwards in the private Stop.
                    UnregisterForEvents();
                    state = DiscoverState.Idle;
                    break;
                // Any state without a case, Idle included, throws.
                default:
                    throw new Exception("Unknown state");
            }
        }

        /// <summary>
        /// A parameter counts only with a non-empty name and a non-empty string value, so an empty
        /// value never overwrites a setting.
        /// </summary>
        private static bool IsStringParameterValid(Parameter parameter)
        {
            if (parameter == null || String.IsNullOrEmpty(parameter.name) || parameter.value == null || String.IsNullOrEmpty(parameter.value.stringValue))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Leaves target unchanged for null, empty or all-whitespace input and on any parse error.
        /// For example " 42 " gives 42, while "4x" or "99999999999" (beyond Int32) throws inside
        /// the try and is only logged.
        /// </summary>
        private void StringToInt(string source, ref Nullable<int> target)
        {
            if (!String.IsNullOrEmpty(source))
            {
                try
                {
                    source = source.Trim();
                    if (!String.IsNullOrEmpty(source))
                    {
                        target = Int32.Parse(source);
                    }
                }
                catch (Exception ex)
                {
                    LogException(ex);
                }
            }
        }

        /// <summary>
        /// Leaves target unchanged for null or empty input and on any parse error, which is logged.
        /// Boolean.Parse accepts "true" or "false" in any letter case.
        /// </summary>
        private void StringToBool(string source, ref Nullable<bool> target)
        {
            if (!String.IsNullOrEmpty(source))
            {
                try
                {
                    // "1" and "0" are mapped before trimming, so "1" gives true but " 1 " trims to
                    // "1", which Boolean.Parse rejects; target then stays null.
                    source = (source == "1") ? "true" : (source == "0") ? "false" : source;
                    source = source.Trim();
                    if (!String.IsNullOrEmpty(source))
                    {
                        target = Boolean.Parse(source);
                    }
                }
                catch (Exception ex)
                {
                    LogException(ex);
                }
            }
        }

        /// <summary>
        /// Applies discovered parameters to config and directory by category. Each enabled category
        /// walks the whole array again, and when a name occurs twice the later value wins.
        /// </summary>
        private void LoadDiscoveredData(Parameter[] parameters)
        {
            // With nothing to load, settingsDiscovered stays false and Engine_MessageReceived
            // stops with RC_FAILURE_NOT_FOUND.
            if (parameters == null || parameters.Length == 0)
            {
                LogDebug("No discovered parameters to load.");
                return;
            }

            if (config == null)
            {
                LogError("Failed to load discovered data. Unexpected null configuration object.");
                throw new ArgumentNullException("config");
            }

            if (directory == null)
            {
                LogError("Failed to load discovered data. Unexpected null directory object.");
                throw new ArgumentNullException("directory");
            }

            if (category == DiscoverCategory.All || category == DiscoverCategory.Phone)
            {
                foreach (Parameter p in parameters)
                {
                    if (!IsStringParameterValid(p)) continue;
                    // Names not listed here are ignored in this block and may be handled by
                    // another category's loop.
                    switch (p.name)
                    {
                        case "MCIPADD":
                            config.SipProxyServerList = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                        case "SIP_CONTROLLER_LIST":
                            config.SipControllerList = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                        case "SIPDOMAIN":
                            config.SipDomain = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                        // A value such as "yes" fails to parse, is logged, and leaves SipMode
                        // unchanged without marking discovery.
                        case "SIP_MODE":
                            Nullable<bool> b = null;
                            StringToBool(p.value.stringValue, ref b);
                            if (b.HasValue)
                            {
                                config.SipMode = b.Value;
                                settingsDiscovered = true;
                            }
                            else
                            {
                                LogError("Failed to load SIP_MODE setting of type bool with string value of \"{0}\"", p.value.stringValue);
                            }
                            break;
                        case "DISCOVER_GALDEVIA_ENVIRONMENT":
                            if (signalProtocol == etSignalProtocol.eSIP)
                            {
                                Nullable<bool> d = null;
                                StringToBool(p.value.stringValue, ref d);
                                if (d.HasValue)
                                {
                                    config.DiscoverGaldeviaEnvironment = d.Value;
                                    settingsDiscovered = true;
                                }
                                else
                                {
                                    LogError("Failed to load DISCOVER_GALDEVIA_ENVIRONMENT setting of type bool with string value of \"{0}\"", p.value.stringValue);
                                }
                            }
                            break;
                        case "PHNEMERGNUM":
                            if (signalProtocol == etSignalProtocol.eSIP)
                            {
                                config.EmergencyNumber = p.value.stringValue;
                                settingsDiscovered = true;
                            }
                            break;
                        case "FAILBACK_POLICY":
                            if (signalProtocol == etSignalProtocol.eSIP)
                            {
                                config.FailbackPolicy = p.value.stringValue;
                                settingsDiscovered = true;
                            }
                            break;
                        case "SIPREGPROXYPOLICY":
                            if (signalProtocol == etSignalProtocol.eSIP)
                            {
                                config.SipRegProxyPolicy = p.value.stringValue;
                                settingsDiscovered = true;
                            }
                            break;
                    }
                }
            }

            if (category == DiscoverCategory.All || category == DiscoverCategory.DialingRules)
            {
                // The two length values are only collected during the loop and applied after it,
                // so the precedence below does not depend on parameter order.
                string phnldlength = String.Empty;
                string nationalnum = String.Empty;
                foreach (Parameter p in parameters)
                {
                    if (!IsStringParameterValid(p)) continue;
                    switch (p.name)
                    {
                        case "ENHDIALSTAT":
                            Nullable<bool> b = null;
                            StringToBool(p.value.stringValue, ref b);
                            if (b.HasValue)
                            {
                                config.UserEnableDialingRules = b.Value;
                                settingsDiscovered = true;
                            }
                            else
                            {
                                LogError("Failed to load ENHDIALSTAT setting of type bool with string value of \"{0}\"", p.value.stringValue);
                            }
                            break;
                        case "PHNOL":
                            config.DialPlanOutsideLineAccessCode = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                        case "PHNCC":
                            config.DialPlanCountryCode = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                        // Either key name sets the same setting; if both appear, the later one in
                        // the array wins.
                        case "DIALPLANAREACODE":
                        case "SP_AC":
                            config.DialPlanAreaCode = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                        case "DIALPLANPBXPREFIX":
                        case "PHNPBXMAINPREFIX":
                            config.DialPlanPBXPrefix = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                        case "DIALPLANLOCALCALLPREFIX":
                            config.DialPlanLocalCallPrefix = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                        case "PHNLD":
                            config.DialPlanLongDistanceAccessCode = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                        case "PHNIC":
                            config.DialPlanInternationalAccessCode = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                        case "PHNDPLENGTH":
                            Nullable<int> dpl = null;
                            StringToInt(p.value.stringValue, ref dpl);
                            if (dpl.HasValue)
                            {
                                config.DialPlanInternalExtensNumbLength = dpl.Value;
                                settingsDiscovered = true;
                            }
                            else
                            {
                                LogError("Failed to load PHNDPLENGTH setting of type int with string value of \"{0}\"", p.value.stringValue);
                            }
                            break;
                        case "PHNLDLENGTH":
                            phnldlength = p.value.stringValue;
                            break;
                        case "DIALPLANNATIONALPHONENUMLENGTHLIST":
                            nationalnum = p.value.stringValue;
                            break;
                    }
                }

                // the national number length list takes precedence over the long distance length
                if (!String.IsNullOrEmpty(nationalnum))
                {
                    // For example PHNLDLENGTH "10" with DIALPLANNATIONALPHONENUMLENGTHLIST "7,10"
                    // stores "7,10", while PHNLDLENGTH "10" alone stores "10".
                    config.DialPlanNationalPhoneNumbLengthList = nationalnum;
                    settingsDiscovered = true;
                }
                else if (!String.IsNullOrEmpty(phnldlength))
                {
                    config.DialPlanNationalPhoneNumbLengthList = phnldlength;
                    settingsDiscovered = true;
                }
            }

            // Directory values go into the search directory object, not config, and reach the
            // engine only through the UpdatingDirectory step.
            if (category == DiscoverCategory.All || category == DiscoverCategory.Directory)
            {
                foreach (Parameter p in parameters)
                {
                    if (!IsStringParameterValid(p)) continue;
                    switch (p.name)
                    {
                        case "SP_DIRSRVR":
                        case "DIRSRVR":
                            directory.address = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                        // Any of the three port key names sets the port; a non-numeric port is
                        // logged and leaves the port unchanged.
                        case "SP_DIRSRVRPORT":
                        case "DIRSRVRPORT":
                        case "DIRSRVRPRT":
                            Nullable<int> i = null;
                            StringToInt(p.value.stringValue, ref i);
                            if (i.HasValue)
                            {
                                directory.port = i.Value;
                                settingsDiscovered = true;
                            }
                            else
                            {
                                LogError("Failed to load SP_DIRSRVRPRT setting of type int with string value of \"{0}\"", p.value.stringValue);
                            }
                            break;
                        case "SP_DIRTOPDN":
                        case "DIRTOPDN":
                            directory.searchRoot = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                        case "SP_DIRTYPE":
                        case "DIRTYPE":
                            // Matching is case-sensitive, and unrecognised type names still set
                            // the type, to UNDEFINED, and still count as discovered.
                            switch (p.value.stringValue)
                            {
                                case "ACTIVEDIRECTORY":
                                    directory.type = DirectoryType.TYPE.ACTIVEDIRECTORY;
                                    break;
                                case "DOMINO":
                                    directory.type = DirectoryType.TYPE.DOMINO;
                                    break;
                                case "NOVELL":
                                    directory.type = DirectoryType.TYPE.NOVELL;
                                    break;
                                default:
                                    directory.type = DirectoryType.TYPE.UNDEFINED;
                                    break;
                            }
                            settingsDiscovered = true;
                            break;
                        // Through StringToBool's mapping, "1" or "true" selects GSSBIND and every
                        // other value, "0" included, selects UNDEFINED while still counting as
                        // discovered.
                        case "ENABLEGSSBIND":
                            Nullable<bool> bindOption = null;
                            this.StringToBool(p.value.stringValue, ref bindOption);
                            // bindOption is null when the value is not a boolean, which is
                            // treated as false.
                            if (bindOption == true)
                            {
                                directory.bindOption = LDAPBindOptions.TYPE.GSSBIND;
                            }
                            else
                            {
                                directory.bindOption = LDAPBindOptions.TYPE.UNDEFINED;
                            }
                            settingsDiscovered = true;
                            break;
                    }
                }
            }

            if (category == DiscoverCategory.All || category == DiscoverCategory.OneXPortal)
            {
                foreach (Parameter p in parameters)
                {
                    if (!IsStringParameterValid(p)) continue;
                    switch (p.name)
                    {
                        case "ONEXPORTAL_URL":
                            config.OneXPortalURL = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                    }
                }
            }

            if (category == DiscoverCategory.All || category == DiscoverCategory.Voicemail)
            {
                foreach (Parameter p in parameters)
                {
                    if (!IsStringParameterValid(p)) continue;
                    switch (p.name)
                    {
                        case "MSGNUM":
                            config.MessagingAppPhoneNumber = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                    }
                }
            }

            if (category == DiscoverCategory.All || category == DiscoverCategory.InstantMessaging)
            {
                foreach (Parameter p in parameters)
                {
                    if (!IsStringParameterValid(p)) continue;
                    switch (p.name)
                    {
                        // Under eSIP a presence server also turns on presence and instant
                        // messaging in config.
                        case "PRESENCE_SERVER":
                            if (signalProtocol == etSignalProtocol.eSIP)
                            {
                                config.PresenceServerList = p.value.stringValue;
                                config.EnablePresence = true;
                                config.InstantMsgEnabled = true;
                                settingsDiscovered = true;
                            }
                            break;
                    }
                }
            }

            if (category == DiscoverCategory.All || category == DiscoverCategory.Conference)
            {
                foreach (Parameter p in parameters)
                {
                    if (!IsStringParameterValid(p)) continue;
                    switch (p.name)
                    {
                        case "CONFERENCE_FACTORY_URI":
                            config.ConferenceFactoryUri = p.value.stringValue;
                            settingsDiscovered = true;
                            break;
                    }
                }
            }

            if (category == DiscoverCategory.All || category == DiscoverCategory.Video)
            {
                foreach (Parameter p in parameters)
                {
                    if (!IsStringParameterValid(p))
                    {
                        continue;
                    }
                    switch (p.name)
                    {
                        // Parsed the same way as SIP_MODE; an unparsable value is logged and
                        // EnableVideo is left as it was.
                        case "VIDEOENABLED":
                            Nullable<bool> b = null;
                            StringToBool(p.value.stringValue, ref b);
                            if (b.HasValue)
                            {
                                config.EnableVideo = b.Value;
                                settingsDiscovered = true;
                            }
                            else
                            {
                                LogError("Failed to load VIDEOENABLED setting of type bool with string value of \"{0}\"", p.value.stringValue);
                            }
                            break;
                    }
                }
            }
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopped first because a System.Timers.Timer repeats by default; the IsInProgress
            // check covers a tick that arrives after the run has already ended.
            timer.Stop();
            if (IsInProgress)
            {
                LogDebug("Discovery timer has expired. Stopping discovery.");
                Stop(ReturnCode.RC_TIMEDOUT);
            }
            else
            {
                LogError("Discovery timer has expired but discovery is not in progress. This should not happen.");
            }
        }

        /// <summary>
        /// Routes engine replies by message type. Each type is honoured only in the one state that
        /// requested it, so late or unrelated replies are logged and dropped.
        /// </summary>
        private void Engine_MessageReceived(object sender, ReceivedEventArgs args)
        {
            BaseMessage msg = args.msg;

            // Null messages are dropped without logging.
            if (msg == null)
            {
                return;
            }
            if (msg is DhcpDiscoveryResponse)
            {
                DhcpDiscoveryResponse response = msg as DhcpDiscoveryResponse;
                if (state == DiscoverState.Discovering)
                {
                    // load the discovered data and update settings
                    timer.Stop();
                    // The timer is stopped before any outcome so it cannot fire while the data is
                    // loaded or the update steps are running.
                    ReturnCode rc = (ReturnCode)response.statusCode;
                    if (rc == ReturnCode.RC_SUCCESS)
                    {
                        LoadDiscoveredData(response.data);
                        // A successful response with no usable parameter for the chosen category
                        // is reported as RC_FAILURE_NOT_FOUND rather than success.
                        if (settingsDiscovered)
                        {
                            // update settings only when AllowUpdating is true
                            if (allowUpdating)
                                UpdateState(DiscoverState.UpdatingConfig);
                            else
                                Stop(ReturnCode.RC_SUCCESS);
                        }
                        else
                        {
                            Stop(ReturnCode.RC_FAILURE_NOT_FOUND);
                        }
                    }
                    else
                    {
                        LogError("DhcpDiscoveryResponse failed: status[{0}], reason[{1}]", new object[] { rc, response.reason });
                        Stop(ReturnCode.RC_FAILED);
                    }
                }
                else
                {
                    LogDebug("Ignoring DhcpDiscoveryResponse as it is not expected.");
                }
            }
            else if (msg is GetSearchDirectoryResponse)
            {
                GetSearchDirectoryResponse response = (GetSearchDirectoryResponse)msg;
                if (state == DiscoverState.InitializingDirectory)
                {
                    // load the current search directory settings
                    ReturnCode rc = (ReturnCode)response.statusCode;
                    // RC_NOT_FOUND is accepted as no directory yet: discovery continues with an
                    // empty SearchDirectory to fill.
                    if ((rc == ReturnCode.RC_SUCCESS) || (rc == ReturnCode.RC_NOT_FOUND))
                    {
                        directory = response.searchDir;
                        if (directory == null)
                        {
                            directory = new SearchDirectory();
                        }
                        // From here the flow is the same as when a directory was passed to the
                        // constructor.
                        UpdateState(DiscoverState.Discovering);
                    }
                    else
                    {
                        LogError("GetSearchDirectoryResponse failed: status[{0}], reason[{1}]", new object[] { rc, response.reason });
                        Stop(ReturnCode.RC_FAILED);
                    }
                }
                else
                {
                    LogDebug("Ignoring GetSearchDirectoryResponse as it is not expected.");
                }
            }
            else if (msg is ChangeSearchDirectoryResponse)
            {
                ChangeSearchDirectoryResponse response = (ChangeSearchDirectoryResponse)msg;
                if (state == DiscoverState.UpdatingDirectory)
                {
                    ReturnCode rc = (ReturnCode)response.statusCode;
                    if (rc == ReturnCode.RC_SUCCESS)
                    {
                        // The run ends with RC_SUCCESS, so the private Stop does not roll back.
                        Stop(ReturnCode.RC_SUCCESS);
                    }
                    else
                    {
                        LogError("ChangeSearchDirectoryResponse failed: status[{0}], reason[{1}]", new object[] { rc, response.reason });
                        Stop(ReturnCode.RC_FAILED);
                    }
                }
                else
                {
                    LogDebug("Ignoring ChangeSearchDirectoryResponse as it is not expected.");
                }
            }
        }

        /// <summary>
        /// Arrives after the Initialize call made in InitializingConfig; in any other state the
        /// event is ignored.
        /// </summary>
        private void config_SettingsInitialized(ConfigurationEventArgs e)
        {
            if (state == DiscoverState.InitializingConfig)
            {
                if (e.ReturnCode == ReturnCode.RC_SUCCESS)
                {
                    UpdateState(DiscoverState.InitializingDirectory);
                }
                else
                {
                    LogError("SettingsInitialized failed: status[{0}]", e.ReturnCode);
                    Stop(ReturnCode.RC_FAILED);
                }
            }
            else
            {
                LogDebug("Ignoring SettingsInitialized event as it is not expected.");
            }
        }

        /// <summary>
        /// Arrives after CommitTransaction in UpdatingConfig. On success the directory change
        /// follows; on failure the private Stop applies its rollback rule.
        /// </summary>
        private void config_SettingsCommitted(ConfigurationEventArgs e)
        {
            if (state == DiscoverState.UpdatingConfig)
            {
                if (e.ReturnCode == ReturnCode.RC_SUCCESS)
                {
                    UpdateState(DiscoverState.UpdatingDirectory);
                }
                else
                {
                    LogError("SettingsCommitted failed: status[{0}]", e.ReturnCode);
                    Stop(ReturnCode.RC_FAILED);
                }
            }
            else
            {
                LogDebug("Ignoring SettingsCommitted event as it is not expected.");
            }
        }
        #endregion Private
    }
}
