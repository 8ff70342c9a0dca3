using System;
using System.Configuration;
using System.Diagnostics;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;

namespace DalteRix.Modules.Management.VersionChecker
{
    /// <summary>
    /// Checks the installed version: the operating system it runs on, its expiry (the rule lives in
    /// the configuration service's VersionData) and whether a later version is published.
    /// </summary>
    public class VersionChecker
    {
        /// <summary>
        /// appSettings key of the published version date, in the form VersionData reads. A missing
        /// date counts as expired.
        /// </summary>
        public const string VersionDateSettingName = "VersionUpdateDate";

        /// <summary>
        /// appSettings key of the name of the latest published version.
        /// </summary>
        public const string LatestVersionSettingName = "LatestPublishedVersion";

        /// <summary>
        /// Windows 7, the oldest supported Windows version.
        /// </summary>
        private static readonly Version minimumOSVersion = new Version(6, 1);

        private readonly ILogger logger;
        private readonly IConfigurationService configService;

        public VersionChecker(ILogger logger, IConfigurationService configService)
        {
            this.logger = logger;
            this.configService = configService;
        }

        private static string VersionDate
        {
            get { return ConfigurationManager.AppSettings[VersionDateSettingName]; }
        }

        /// <summary>
        /// Logs a warning when the operating system is older than Windows 7 or not Windows.
        /// </summary>
        public void CheckOSVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT || os.Version < minimumOSVersion)
                logger.Write(TraceEventType.Warning, "The operating system {0} is not supported; Windows 7 or later is required.", os.VersionString);
            else
                logger.Write(TraceEventType.Information, "Operating system: {0}", os.VersionString);
        }

        /// <summary>
        /// Logs whether the installed version has expired or expires soon.
        /// </summary>
        public void ValidateVersion()
        {
            IVersionData versionData = configService.VersionData;
            if (versionData.VersionHasExpired(VersionDate))
                logger.Write(TraceEventType.Error, "The installed version {0} has expired (expiry date {1}).", versionData.FlareVersionNumber, versionData.VersionExpirationTime);
            else if (versionData.IsVersionAboutToExpire(VersionDate))
                logger.Write(TraceEventType.Warning, "The installed version {0} expires on {1}.", versionData.FlareVersionNumber, versionData.VersionExpirationTime);
        }

        /// <summary>
        /// True when the installed version has expired; the application then shuts down.
        /// </summary>
        public bool VersionHasExpired()
        {
            return configService.VersionData.VersionHasExpired(VersionDate);
        }

        /// <summary>
        /// True when the version has an expiry date (every configured version date does).
        /// </summary>
        public bool VersionExpirationEnforced()
        {
            return !string.IsNullOrEmpty(VersionDate);
        }

        /// <summary>
        /// Logs whether the latest published version is later than the installed one.
        /// </summary>
        public void CompareWithLatestVersion()
        {
            string latestVersion = ConfigurationManager.AppSettings[LatestVersionSettingName];
            if (configService.VersionData.IsLaterVersion(latestVersion))
                logger.Write(TraceEventType.Information, "A later version is available: {0}", latestVersion);
        }
    }
}
