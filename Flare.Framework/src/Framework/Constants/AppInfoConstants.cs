namespace Flare.Framework.Constants
{
    /// <summary>
    /// Names used to write the application information file (version, build, engine and Java
    /// versions) beside the application log.
    /// </summary>
    public static class AppInfoConstants
    {
        public const string AppInfoVersionPrefix = "Version: ";
        public const string AppInfoBuildNumberPrefix = "Build: ";
        public const string AppInfoEngineVersionPrefix = "Engine version: ";
        public const string AppInfoJavaCurrentVersionPrefix = "Java current version: ";
        public const string AppInfoJava7VersionPrefix = "Java 7 family version: ";

        /// <summary>
        /// Registry value (under the application's key) naming its folder in the user's
        /// application data.
        /// </summary>
        public const string AppInfoBaseLocationParam = "AppDataLocation";

        public const string AppInfoJavaKey = @"SOFTWARE\JavaSoft\Java Runtime Environment";
        public const string AppInfoJavaCurrentValue = "CurrentVersion";
        public const string AppInfoJava7FamilyValue = "Java7FamilyVersion";

        /// <summary>
        /// Folder of the application log (LoggingConstants.LOG_FILENAME) under the data folder.
        /// </summary>
        public const string AppInfoLogLocation = "FlareLogs";

        public const string AppInfoLogName = "AppInfo.log";
    }
}
