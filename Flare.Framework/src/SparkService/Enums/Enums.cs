namespace Flare.SparkService.Enums
{
    /// <summary>
    /// Various states Spark/Flare client application can be in.
    /// </summary>
    public enum SparkState
    {
        /// <summary>
        /// Default state in which Flare awaits Spark process is attempted
        /// to be launched.
        /// </summary>
        UnLaunched = 0,

        /// <summary>
        /// State in which Flare is waiting for the request of launching 
        /// Spark process completes. When launch completes either:
        /// (a) Launch has failed --> SparkState is UnLaunched
        /// (b) SparkModule is successfully connected to Spark process --> SparkState Launched
        /// </summary>
        LaunchInProgress,

        /// <summary>
        /// SparkModule is connected to Spark process.
        /// </summary>
        Launched,

        /// <summary>
        /// Flare is not registered with engine.
        /// Flare's state changes from Launched to UnRegistered when:
        /// (1) Flare is not yet registered
        /// (2) Flare was registered with engine before but unregistered for some reason
        /// (3) Request for registration of Flare with the engine has failed.
        /// The state changes from Launched to UnRegistered when only signaling has been requested.
        /// </summary>
        UnRegistered,

        /// <summary>
        /// State in which request for registration of Flare with the engine is initiated.
        /// </summary>
        RegisterInProgress,

        /// <summary>
        /// Registration of Flare with the engine successful. At this point, a new session
        /// can be started.
        /// </summary>
        Registered,

        /// <summary>
        /// Flare starts Layer8 which results in registration of Flare with the engine. At this point, 
        /// a set of Dynamic Engine properties are sent to the Spark.exe.
        /// The state changes from Registered to Ready when Dymamic Engine Properties are sent successfully.
        /// </summary>
        Ready,

        /// <summary>
        /// Currently not being used.
        /// </summary>
        ShuttingDown,

        /// <summary>
        /// Currently not being used.
        /// </summary>
        ShutDown,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Connecting,
        ExternalLaunch,
        InitializingMediaEngine,
        InitializingSpark,
        Loaded,
        Loading,
        Unloading,
        Connected = ExternalLaunch,
        Down = ShutDown,
        Shutdown = ShutDown,
        Started = Launched,
        Starting = LaunchInProgress,
        Stopping = ShuttingDown,
        Terminated = ShutDown,
        Uninitalized = UnLaunched
    }

    /// <summary>
    /// Errors
    /// </summary>
    public enum SparkServiceError
    { 
        SparkSuccess = 0,
        SparkLaunchFailed,
        /// <summary>
        /// Suppose if there is already a one-x running in the system, if we try to launch spark
        /// we get this error, in which case we alert the user to close the running instance of 
        /// one-x and try again (or something similar from a user experience perspective)
        /// </summary>
        SparkLaunchFailedOneXRunning,
        SparkLaunchFailedEngineNotRunning,
        /// <summary>
        /// The timeout value is hardcoded based on an expereiment done with a good processor. 
        /// The concern is that in certain low-end systems, spark gets launched in a significantly 
        /// smaller time (like take 40 secs instead of 9 secs) and this can cause a spurious problem.
        /// So this condition is handled.
        /// </summary>
        SparkLaunchFailedTimeout,
        /// <summary>
        /// Reported after a connection already made is lost, unlike the launch failures above.
        /// </summary>
        SparkConnectionLost,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        ClosingDown,
        ManagementServicesChildProcessFailed,
        OneXPFailedPortAlreadyInUse,
        SparkManagerFailure,
        SparkQuitUnexpectedlyDuringStartup,
        CONNECTION_LOST = SparkConnectionLost,
        COULD_NOT_LAUNCH = SparkLaunchFailed,
        ConnectionLostWithSpark = SparkConnectionLost,
        MultipleInstances = SparkLaunchFailedOneXRunning,
        NONE = SparkSuccess,
        None = SparkSuccess,
        ONE_X_ALREADY_RUNNING = SparkLaunchFailedOneXRunning,
        SparkChildProcessFailed = SparkLaunchFailed,
        SparkQuitUnexpectedly = SparkConnectionLost,
        TimedOut = SparkLaunchFailedTimeout
    }
}
