using System.Diagnostics;

namespace Flare.Framework
{
    /// <summary>
    /// Looks for running processes of other clients that share the engine.
    /// </summary>
    public class ProcessController
    {
        private static string registryLocation;

        private readonly ILogger logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProcessController"/> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        public ProcessController(ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Gets the registry location (below HKEY_LOCAL_MACHINE) of the running client's settings.
        /// </summary>
        public static string RegistryLocation
        {
            get { return registryLocation; }
        }

        /// <summary>
        /// Sets the registry location (below HKEY_LOCAL_MACHINE) of the running client's settings.
        /// </summary>
        /// <param name="location">The registry key path.</param>
        public static void SetRegistryLocation(string location)
        {
            registryLocation = location;
        }

        /// <summary>
        /// Determines whether a process with the given name runs in this session.
        /// </summary>
        /// <param name="processName">The process name without extension.</param>
        /// <returns><c>true</c> if at least one such process runs.</returns>
        public bool IsProcessRunning(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);
            bool isRunning = processes.Length > 0;

            this.logger.Write(TraceEventType.Information, "PROCESS_CONTROLLER: Process '{0}' running={1}", processName, isRunning);

            return isRunning;
        }
    }
}
