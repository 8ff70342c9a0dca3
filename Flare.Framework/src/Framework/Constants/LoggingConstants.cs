namespace Flare.Framework.Constants
{
    /// <summary>
    /// Logger writes every entry under CATEGORY_GENERAL.
    /// </summary>
    public static class LoggingConstants
    {
        /// <summary>
        /// General log category for FLARE. 
        /// </summary>
        public const string CATEGORY_GENERAL = "General";

        /// <summary>
        /// Default event ID for FLARE. Event IDs may be used to associate a friendly short message with a logged item.
        /// </summary>
        public const int DEFAULT_EVENT_ID = 1;

        /// <summary>
        /// Name of the log file created by FLARE, including its subdirectory.
        /// </summary>
        public const string LOG_FILENAME = @"FlareLogs\App.log";

        /// <summary>
        /// The default file path of the log file on the user's machine.
        /// </summary>
        public const string DEFAULT_LOG_PATH = @"Galdevia\Galdevia Flare";

        /// <summary>
        /// Name for FLARE's logging configuration file.
        /// </summary>
        public const string DEFAULT_CONFIG_FILENAME = "logging.config";
    }
}
