using System;
using System.Linq;
using Galdevia.UCA.Logger;

namespace SparkManager
{
    /// <summary>
    /// Logger of the SparkManager classes, keyed by etSparkManagerLogCat. All instances share the
    /// one log file of Logger&lt;etSparkManagerLogCat&gt;; LoggerInstance is the shared general logger.
    /// </summary>
    public class APILogger : Logger<etSparkManagerLogCat>
    {
        public static readonly APILogger LoggerInstance = new APILogger(etSparkManagerLogCat.GENERAL);

        public APILogger(etSparkManagerLogCat eDefaultCategory)
            : base(eDefaultCategory)
        {
        }

        /// <summary>
        /// The current log settings in the form the engine takes them (RegisterLoggerRequest).
        /// LogLevel.TYPE counts from UNDEFINED, so it is one above the matching LEVEL.
        /// </summary>
        public LoggerSettings GetLogSettings()
        {
            LoggerSettings settings = new LoggerSettings();
            settings.componentName = LogFileInstance.ComponentTitle;
            settings.availableLogCategories = AvailableLogCategories.Select(c => c.ToString()).ToArray();
            settings.selectedLogCategories = SelectedLogCategories.Select(c => c.ToString()).ToArray();
            settings.selectedLogLevel = (LogLevel.TYPE)((int)LogFileInstance.LogLevel + 1);
            return settings;
        }
    }
}
