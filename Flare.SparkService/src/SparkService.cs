using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Galdevia.UCA.Logger;
using Flare.Framework;
using Flare.SparkService.CustomEventArgs;
using Flare.SparkService.Enums;
using Flare.SparkService.Interfaces;
using SparkManager;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace Flare.SparkService.Service
{
    /// <summary>
    /// Represents the common functions shared by kinds of Spark service to interact with this application.
    /// </summary>
    public class SparkService : ISparkService
    {
        #region member variables

        // Constants
        private const string oneXProcessNameUI = "onexcui";
        private const string oneXProcessNameEngine = "onexcengine";
        private const string sparkStartedStatus = "started";
        private const int sparkStartedDelay = 500;

        // Methods
        [DllImport("DalteRixEngineDll.dll", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DalteRixEngineStart([MarshalAs(UnmanagedType.LPWStr)] string xmlport_disableAutoLogin);
        
        [DllImport("DalteRixEngineDll.dll", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool DalteRixEngineStop();

        #endregion

        #region events methods

        private EventHandler<SparkStatusEventArgs> statusChanged;

        /// <summary>
        /// Raised when Spark signalling changes.
        /// </summary>
        public event EventHandler<SparkStatusEventArgs> StatusChanged
        {
            // The add and remove accessors use a lock-free compare-and-swap loop. If another
            // thread replaces the delegate between the snapshot and the exchange, CompareExchange
            // returns the newer value and the loop tries again with it.
            add
            {
                EventHandler<SparkStatusEventArgs> handler = statusChanged;
                EventHandler<SparkStatusEventArgs> statusChangedSnapshot;

                do
                {
                    statusChangedSnapshot = handler;
                    EventHandler<SparkStatusEventArgs> newHandler = (EventHandler<SparkStatusEventArgs>)Delegate.Combine(statusChangedSnapshot, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref statusChanged, newHandler, statusChangedSnapshot);
                }
                while (handler != statusChangedSnapshot);
            }
            remove
            {
                EventHandler<SparkStatusEventArgs> handler = statusChanged;
                EventHandler<SparkStatusEventArgs> statusChangedSnapshot;
                do
                {
                    statusChangedSnapshot = handler;
                    EventHandler<SparkStatusEventArgs> newHandler = (EventHandler<SparkStatusEventArgs>)Delegate.Remove(statusChangedSnapshot, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref statusChanged, newHandler, statusChangedSnapshot);
                }
                while (handler != statusChangedSnapshot);
            }
        }

        #endregion

        //Properties
        /// <summary>
        /// Service's signalling state.
        /// </summary>
        public bool Signaling
        {
            // Reads and writes go through variableLock so the flag is seen consistently by the
            // engine's message thread and by the callers of this class.
            get 
            {
                lock (variableLock)
                {
                    return hasEverHadGoodSignalling;
                }
            }
            set 
            {
                lock (variableLock)
                {
                    hasEverHadGoodSignalling = value;
                }
            }
        }

        private bool hasEverHadGoodSignalling;

        /// <summary>
        /// Service's connection state.
        /// </summary>
        public SparkState CurrentState
        {
            get
            {
                lock (stateLock)
                {
                    return currentState;
                }
            }
            set
            {
                lock (stateLock)
                {
                    currentState = value;
                }
            }
        }

        private SparkState currentState = SparkState.Uninitalized;

        // Background Workers
        private BackgroundWorker bwStartSpark;
        private BackgroundWorker bwStopSpark;

        private readonly object variableLock = new object();
        private readonly object stateLock = new object();
        private readonly object actionLock = new object();

        private readonly ILogger logger;
        private readonly IEngine engine;

        public SparkService(ILogger logger)
        {
            this.logger = logger;
            // The engine is resolved from the Unity container through the service locator when the
            // object is built. The locator must be configured before this constructor runs.
            this.engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();
        }

        /// <summary>
        /// Starts the Spark agent connection process.
        /// </summary>
        public void Start()
        {
            // actionLock makes Start and Stop run one at a time. The state check and the move to
            // Loading happen together, so two Start calls cannot both pass.
            lock (actionLock)
            {
                if (CurrentState != SparkState.Uninitalized)
                {
                    throw new Exception("Cannot start SparkService. Invalid state.");
                }
                ChangeState(SparkState.Loading);

                bwStartSpark = new BackgroundWorker();
                bwStartSpark.DoWork += new DoWorkEventHandler(bwStartSpark_DoWork);
                bwStartSpark.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Stops the Spark agent connection process.
        /// </summary>
        public void Stop()
        {
            lock (actionLock)
            {
                // Stop is allowed from any state except Shutdown, including while a start is still
                // running on its worker.
                if (CurrentState == SparkState.Shutdown)
                {
                    throw new Exception("Cannot start SparkService. Invalid state.");
                }
                ChangeState(SparkState.Unloading);

                bwStopSpark = new BackgroundWorker();
                bwStopSpark.DoWork += new DoWorkEventHandler(bwStopSpark_DoWork);
                bwStopSpark.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on a BackgroundWorker thread started by Start. The state ends in Started only when
        /// the native engine launched; a failed check puts it back to Uninitalized with an error
        /// code, so listeners can tell why launch did not happen and Start can be called again.
        /// It holds actionLock, so a Stop waits for the launch, and after a Stop that came first
        /// nothing is launched.
        /// </summary>
        private void bwStartSpark_DoWork(object sender, DoWorkEventArgs e)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(actionLock, ref lockTaken);
                if (CurrentState != SparkState.Loading)
                {
                    return;
                }

                // Start the spark engine
                string parms = string.Format("/xmlport={0} /disableautologin=true /reghklmpath={1}", engine.Port, "SOFTWARE\\Galdevia\\Galdevia Communicator\\Settings");

                logger.Write(TraceEventType.Information, "SPARK_SERVICE: Starting spark with: " + parms);

                // The check runs before DalteRixEngineStart, so no native engine is launched
                // while a OneX client holds the process. The state returns to Uninitalized, so
                // Start may be retried once that client exits.
                if (IsOneXRunning())
                {
                    logger.Write(TraceEventType.Critical, "SPARK_SERVICE: OneX is running, abort service launch.");
                    ChangeState(SparkState.Uninitalized, SparkServiceError.ONE_X_ALREADY_RUNNING);
                    return;
                }

                // Launch the Spark process engine and onexc*.exe process(es)
                bool isStarted = DalteRixEngineStart(parms);
                
                if (!isStarted)
                {
                    logger.Write(TraceEventType.Critical, "SPARK_SERVICE: Start spark failed.");
                    ChangeState(SparkState.Uninitalized, SparkServiceError.COULD_NOT_LAUNCH);
                    return;
                }

                // These three transitions are raised one after another on purpose. Each one
                // differs from the state before it, so listeners get three separate notifications
                // in order: Loaded, Starting, Started.
                ChangeState(SparkState.Loaded);
                ChangeState(SparkState.Starting);
                ChangeState(SparkState.Started);

                logger.Write(TraceEventType.Information, "SPARK_SERVICE: Connecting to spark");

                // Spark has initialized successfully, connect to the engine.
                ConnectToSpark();
            }
            catch (Exception ex)
            {
                logger.Write(TraceEventType.Error, ex, "SPARK_SERVICE: Unexpected error starting spark");
                
                // Reports Starting with COULD_NOT_LAUNCH, not Uninitalized, so a later Start call
                // throws because the state is no longer Uninitalized. The rethrow ends up in the
                // BackgroundWorker's completion result, and no RunWorkerCompleted handler is
                // attached here.
                ChangeState(SparkState.Starting, SparkServiceError.COULD_NOT_LAUNCH);

                throw;
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(actionLock);
                }
            }
        }

        /// <summary>
        /// Shutdown is always set at the end, even when the engine calls throw or the native stop
        /// returns false. This way Stop leaves the service in a final state that a second Stop call
        /// rejects.
        /// </summary>
        private void bwStopSpark_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                logger.Write(TraceEventType.Information, "SPARK_SERVICE: Shutting down spark");

                // Send a shutdown to spark as well as halt the engine
                engine.RequestShutdown(true);
                engine.Stop();

                // Spark is about to shut down. Now stop and shut down the Flare Engine.
                bool isStopped = DalteRixEngineStop();

                if (!isStopped)
                {
                    logger.Write(TraceEventType.Error, "SPARK_SERVICE: Error shutting down spark");
                }
            }
            catch (Exception ex)
            {
                logger.Write(TraceEventType.Error, ex, "SPARK_SERVICE: Unexpected error stopping spark engine");
            }

            ChangeState(SparkState.Shutdown);
            logger.Write(TraceEventType.Information, "SPARK_SERVICE: Spark has terminated");
        }

        private void ConnectToSpark()
        {
            RegisterApplicationRequest registerAppRequest = new RegisterApplicationRequest();

            // These values are specific to the Galdevia Communicator process (another example would be the Calendar client)
            registerAppRequest.applicationName = "Galdevia Communicator";
            // Each value comes with its Specified flag set to true. Without that flag, the value
            // is left out when the request is serialized.
            registerAppRequest.isPrimaryApplicationSpecified = true;
            registerAppRequest.isPrimaryApplication = true;

            // Set these values in order to use various query requests
            registerAppRequest.supportsRegistrationReflectionSpecified = true;
            registerAppRequest.supportsRegistrationReflection = true;

            registerAppRequest.supportsSessionReflection = true;
            registerAppRequest.supportsSessionReflectionSpecified = true;

            registerAppRequest.supportsFeatureReflection = true;
            registerAppRequest.supportsFeatureReflectionSpecified = true;

            registerAppRequest.supportsVoicemailReflection = true;
            registerAppRequest.supportsVoicemailReflectionSpecified = true;

            registerAppRequest.supportsConfigurationReflection = true;
            registerAppRequest.supportsConfigurationReflectionSpecified = true;

            registerAppRequest.supportsSessionHistoryReflection = true;
            registerAppRequest.supportsSessionHistoryReflectionSpecified = true;

            registerAppRequest.supportsContactsReflection = true;
            registerAppRequest.supportsContactsReflectionSpecified = true;

            registerAppRequest.supportsSearchResultsReflection = true;
            registerAppRequest.supportsSearchResultsReflectionSpecified = true;

            registerAppRequest.supportsApplicationReflection = true;
            registerAppRequest.supportsApplicationReflectionSpecified = true;

            registerAppRequest.supportsAudioReflection = true;
            registerAppRequest.supportsAudioReflectionSpecified = true;

            registerAppRequest.supportsNetworkReflection = true;
            registerAppRequest.supportsNetworkReflectionSpecified = true;

            registerAppRequest.supportsMediaReflectionSpecified = true;
            registerAppRequest.supportsMediaReflection = true;

            registerAppRequest.supportsPresenceReflectionSpecified = true;
            registerAppRequest.supportsPresenceReflection = true;

            registerAppRequest.supportsLoggingReflectionSpecified = true;
            registerAppRequest.supportsLoggingReflection = true;

            registerAppRequest.supportsInstantMessageReflectionSpecified = true;
            registerAppRequest.supportsInstantMessageReflection = true;

            registerAppRequest.supportsVideoDisplayReflectionSpecified = true;
            registerAppRequest.supportsVideoDisplayReflection = true;

            // Subscribe to the message received event on the interface
            engine.MessageReceived += Engine_MessageReceived;
            engine.ConnectionClosed += Engine_ConnectionClosed;

            var logLevel = LEVEL.ALL;

            try
            {
                // Get the onexcapi log level from the configuration file
                var onexcapiLogLevel = ConfigurationManager.AppSettings["OnexcapiLogLevel"] ?? logLevel.ToString();

                logLevel = (LEVEL)Enum.Parse(typeof(LEVEL), onexcapiLogLevel);
            }
            catch (ArgumentException)
            {
                // If we encounter an argument exception, log it and initialize it to ALL
                logLevel = LEVEL.ALL;
                logger.Write(TraceEventType.Error, "SPARK_SERVICE: Unable to read onexcapi log level setting, initializing to {0}", logLevel.ToString());
            }

            // Only these two log packages are turned on for the onexcapi log.
            string[] logpackages = { "MESSAGE", "GENERAL" };

            engine.InitializeLogging("SparkManager", "onexcapi", SparkPaths.DebugLogsPath, SparkPaths.DebugLogsBackupPath,
                logLevel, logpackages);

            engine.Start(registerAppRequest);

            logger.Write(TraceEventType.Information, "SPARK_SERVICE: Started spark manager");
        }

        internal void ChangeState(SparkState newState)
        {
            ChangeState(newState, SparkServiceError.NONE);
        }

        /// <summary>
        /// The state is read and written, and listeners are notified, all inside stateLock.
        /// Handlers therefore run while the lock is held and must not block on another thread that
        /// is waiting for CurrentState. A repeated state still notifies when an error is passed, so
        /// failures such as ONE_X_ALREADY_RUNNING reach listeners even if the state did not change.
        /// </summary>
        internal void ChangeState(SparkState newState, SparkServiceError error)
        {
            SparkState previousState;
            
            lock (stateLock)
            {
                previousState = CurrentState;
                CurrentState = newState;

                if (!this.CurrentState.Equals(previousState) || !error.Equals(SparkServiceError.NONE))
                {
                    NotifyStateChange(this.CurrentState, previousState, error);
                }
            }
        }

        /// <summary>
        /// A helper method that searches active processes to determine if a OneX client is running
        /// </summary>
        /// <returns>True if the 3.0 client (onexcui) is running or if the 2.x client (onexcengine) is running</returns>
        private bool IsOneXRunning()
        {
            bool isRunning = false;
            bool isEngineRunning = false;

            ProcessController pc = new ProcessController(this.logger);

            // Future design note : The following check can be converted to a general requiredProcessChecking method.
            // This would involve defining requiredProcessNames and calling IsProcessRunning in a foreach.
            isRunning = pc.IsProcessRunning(oneXProcessNameUI);

            // The second process is checked only when the first one is not found.
            if (!isRunning)
            {
                isEngineRunning = pc.IsProcessRunning(oneXProcessNameEngine);
            }

            if (isRunning || isEngineRunning)
            {
                return true;
            }

            return false;
        }

        // Raised from a background thread owned by Spark
        internal void Engine_MessageReceived(object sender, ReceivedEventArgs args)
        {
            BaseMessage msg = args.msg;

            try
            {
                if (msg is RegisterApplicationResponse)
                {
                    logger.Write(TraceEventType.Information, "SPARK_SERVICE: " + "Received application registration response ");

                    ChangeState(SparkState.Connecting);
                    logger.Write(TraceEventType.Information, "SPARK_SERVICE: Connected to spark");
                }
                else if (msg is StartupStatusEvent)
                {
                    // Check to see if spark has fully loaded
                    StartupStatusEvent startupEvent = (StartupStatusEvent)msg;

                    // Only the exact, case-sensitive status "started" counts as startup complete.
                    // Any other status is ignored.
                    if (startupEvent.status == sparkStartedStatus)
                    {
                        // The spark engine has been completely started
                        logger.Write(TraceEventType.Information, "SPARK_SERVICE: " + "Received event indicating spark startup has completed ");
                        // Waits sparkStartedDelay (500 ms) on the engine's message thread before
                        // reporting ExternalLaunch. Other messages from this sender are delayed
                        // for that long.
                        System.Threading.Thread.Sleep(sparkStartedDelay);
                        ChangeState(SparkState.ExternalLaunch);
                    }
                }
                else if (msg is SignalingServiceStatusEvent)
                {
                    SignalingServiceStatusEvent signalingEvent = (SignalingServiceStatusEvent)msg;

                    logger.Write(TraceEventType.Information, "SPARK_SERVICE: SIGNALLING SERVICE STATUS = " + signalingEvent.status);

                    // Either we're not waiting on signalling to come up ... or we are ... but signalling is down ... otherwise we are waiting for signalling to come up
                    // So exit by design in that case
                    if (Signaling && signalingEvent.status != ServiceAvailabilityStatus.TYPE.AVAILABLE)
                    {
                        // return since we're not processing status events since boot which is how we determine signalling online ... we established connection on a prior occasion
                    }
                    else
                    {
                        // Do not make the call any earlier than this point. Unreliable behavior if this call is made early.
                        if (!Signaling)
                        {
                            Signaling = signalingEvent.status == ServiceAvailabilityStatus.TYPE.AVAILABLE;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Write(TraceEventType.Error, ex, "SPARK_SERVICE: Unexpected error processing message from spark");
                throw ex;
            }
        }

        // Raised from a background thread owned by Spark
        internal void Engine_ConnectionClosed(object sender, EventArgs args)
        {
            logger.Write(TraceEventType.Information, "SPARK_SERVICE: API interface connection closed");

            // Only states reached after a successful launch count as an unexpected loss. A close
            // during Unloading or Shutdown is expected and raises nothing.
            if (this.CurrentState == SparkState.Started ||
                this.CurrentState == SparkState.ExternalLaunch ||
                this.CurrentState == SparkState.Connecting)
            {
                logger.Write(TraceEventType.Critical, "SPARK_SERVICE: The connection to the Flare engine has been lost unexpectedly.  Flare will exit.");
                // Reports Starting with CONNECTION_LOST, which also blocks a later Start because
                // the state is no longer Uninitalized.
                ChangeState(SparkState.Starting, SparkServiceError.CONNECTION_LOST);
            }
        }

        private void NotifyStateChange(SparkState currentState, SparkState previousState, SparkServiceError error)
        {
            logger.Write(TraceEventType.Information, "SPARK_SERVICE: State change: currentState={0}, previousState={1}, error={2}", currentState, previousState, error);

            // The field is read twice, once for the null check and once for the call. A handler
            // removed on another thread between the two reads could leave the second read null.
            if (statusChanged != null)
            {
                var statusArgs = new SparkStatusEventArgs(currentState, previousState, error);

                statusChanged(this, statusArgs);
            }
        }
    }
}
