/*
 * Copies the user.config of the newest earlier version into the current version's settings folder
 * when the current version has none yet. The per-user configuration path names a folder after the
 * version. Sibling folders whose names parse as lower versions and that hold a user.config are the
 * candidates, and the highest of them wins. Any exception is logged and not rethrown, so a failed
 * migration leaves the application running without the old settings.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Flare.Framework.Interfaces;

namespace DalteRix.Modules.Management.VersionChecker
{
    /// <summary>
    /// Carries the user's settings over to a newly installed version: user settings are stored per
    /// version, so a new version starts with the user.config of the latest earlier version.
    /// </summary>
    public class UpgradeMigrationConfig
    {
        private const string UserConfigFileName = "user.config";

        /// <summary>
        /// Copies the latest earlier version's user.config when this version has none yet.
        /// </summary>
        public void MigrateConfigurationIfApplicable()
        {
            try
            {
                // This is the path where this version's user.config belongs, whether or not the
                // file exists yet.
                string currentConfigPath = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
                var currentVersionDirectory = new DirectoryInfo(Path.GetDirectoryName(currentConfigPath));
                // An existing file means nothing is migrated; without a parent folder there are no
                // sibling versions to search.
                if (File.Exists(currentConfigPath) || currentVersionDirectory.Parent == null || !currentVersionDirectory.Parent.Exists)
                    return;

                Version currentVersion;
                if (!Version.TryParse(currentVersionDirectory.Name, out currentVersion))
                    return;

                var previous = currentVersionDirectory.Parent.GetDirectories()
                    .Select(directory => new { Directory = directory, Version = ParseVersion(directory.Name) })
                    .Where(candidate => candidate.Version != null && candidate.Version < currentVersion
                                        && File.Exists(Path.Combine(candidate.Directory.FullName, UserConfigFileName)))
                    .OrderByDescending(candidate => candidate.Version)
                    .FirstOrDefault();
                if (previous == null)
                    return;

                // File.Copy does not create folders, so the current version folder is created
                // first; if it already exists, Create does nothing.
                currentVersionDirectory.Create();
                File.Copy(Path.Combine(previous.Directory.FullName, UserConfigFileName), currentConfigPath);
                Logger.Write(TraceEventType.Information, "Migrated the user settings of version {0} to version {1}.", previous.Version, currentVersion);
            }
            catch (Exception e)
            {
                Logger.Write(TraceEventType.Error, e, "Migrating the user settings failed.");
            }
        }

        private static ILogger Logger
        {
            // The logger is looked up through the service locator on every access.
            get { return ServiceLocator.Current.GetInstance<ILogger>(); }
        }

        private static Version ParseVersion(string name)
        {
            Version version;
            return Version.TryParse(name, out version) ? version : null;
        }
    }
}
