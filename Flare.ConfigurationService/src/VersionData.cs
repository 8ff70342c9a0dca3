using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Constants;
using Flare.Framework.Utility;

using Galdevia.UCA.Logger;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using System.Globalization;
using System.Security.AccessControl;

namespace Flare.ConfigurationService.Service
{
    internal class VersionData : IVersionData
    {
        /* Constants */
        private const string experienceBuildPrefix = "Northwind-Communicator-";
        private const string versionPattern = @"[0-9]+.[0-9]+.[0-9]+.";
        private const string buildVersionPattern = @"[0-9]+-";
        private const string buildNamePattern = @"NGUE-.*-JOB1.";
        private const string jobPattern = @"[0-9]+";
        
        private const string buildSuffix = "-SNAPSHOT";

        private const string registryDateFormat = "yyyyMMdd";

        private const string registryLocation = @"SOFTWARE\Northwind\Northwind Communicator\Settings";
        private const string versionNumberKey = "ProductVersion";
        private const string buildNumberKey = "BuildNumber";
        private const string engineVersionKey = "EngineVersion";
        private const string versionBuildDateKey = "VersionBuildDate";

        private const string dateObfuscationPrefix = "040711";
        private const string dateObfuscationSuffix = "252731";
        private const string theDayTheMusicDied = "02031959";

        private const char dash = '-';
        private const char delimiter = '.';

        private const int majorVersionIndex = 0;
        private const int minorVersionIndex = 1;
        private const int incrementalVersionIndex = 2;
        private const int buildNumberIndex = 3;

        private const int daysUntilLoadExpires = 90;

        /* Attributes */
        private string buildPrefix;

        private Regex versionNameMatcher;

        private string flareVersionNumber;
        private string flareBuildNumber;
        private string engineVersionNumber;

        private DateTime versionBuildDate;

        private TimeSpan numberOfDaysBuildIsValidFor = new TimeSpan(90, 0, 0, 0, 0);
        private TimeSpan numberOfDaysBeforeWarningToExpire = new TimeSpan(83, 0, 0, 0, 0);

        private ILogger logger;

        /* Constructor */
        internal VersionData(ILogger logger)
        {
            this.logger = logger;

            // For now, this only reads the Spark build version string.
            // Later, this can be extended to read the file itself so that
            // it may retrieve the version name for Flare or other platforms
            buildPrefix = experienceBuildPrefix;
            // The dots in the version pattern are unescaped, so they match any character; the
            // regex is unanchored and only needs to occur somewhere in the string.
            versionNameMatcher = new Regex(buildPrefix + versionPattern + buildVersionPattern + buildNamePattern + jobPattern + buildSuffix); 
        }
        
        /* Public Methods */
        internal void ReadRegistryData()
        {
            // Order matters: the engine version read also writes the app info log, which uses the
            // version and build number, so those two must be read first.
            ReadRegistryVersionInfo();
            ReadRegistryBuildNumber();
            ReadRegistryEngineVersion();
            ReadRegistryVersionBuildDate();
        }

        /* Private Methods */
        private void ReadRegistryVersionInfo()
        {
            // This one is used to read the version number, and will 
            // be used to display the version in an about box, to the user
            try
            {
                flareVersionNumber = (string)Win32Registry.GetLocalMachineData(registryLocation, versionNumberKey);
            }
            catch (Exception e)
            {
                logger.Write(TraceEventType.Error, e, "Error reading version number from registry - setting to 0.0.0.0");
                // The fallback still has four dot-separated parts, so later splitting of the
                // version does not fail on missing parts.
                flareVersionNumber = "0.0.0.0";
            }
        }

        private void ReadRegistryBuildNumber()
        {
            // This one is used to read the build number, and is the
            // internal version of the app used to compare to get update
            try
            {
                flareBuildNumber = (string)Win32Registry.GetLocalMachineData(registryLocation, buildNumberKey);
            }
            catch (Exception e)
            {
                logger.Write(TraceEventType.Error, e, "Error reading build info from registry - setting to 0");
                flareBuildNumber = "0";
            }
        }

        private void ReadRegistryEngineVersion()
        {
            // For now, the engine version is not a fundamental part of the Flare application
            // since we are windowing around the freedom client.
            // Once the Flare application is completely stand-alone, this will
            // act exactly like the other two version-related fields
            try
            {
                engineVersionNumber = (string)Win32Registry.GetLocalMachineData(registryLocation, engineVersionKey);
                // A failure while writing the log that escapes WriteAppInfoLog lands in the catch
                // below and clears the engine version even if it was read.
                WriteAppInfoLog();
            }
            catch (Exception)
            {
                engineVersionNumber = string.Empty;
            }
        }

        private void ReadRegistryVersionBuildDate()
        {
            // This one is used to read when the packaging script wrote out the version build date
            // This is used to compare against the hardcoded date to understand if we are past
            // "EOL"
            try
            {
                versionBuildDate = GetDateTimeFromRegistryDateFormat((string)Win32Registry.GetLocalMachineData(registryLocation, versionBuildDateKey));
                logger.Write(TraceEventType.Information, "Read version build date from registry: " + GetDateTimeString(versionBuildDate));
            }
            catch (Exception e)
            {
                logger.Write(TraceEventType.Error, e, "Error reading version build date from registry - setting to " + numberOfDaysBuildIsValidFor.TotalDays.ToString() + " days ago");
                // A missing or unreadable date makes the build look exactly at the end of its
                // validity window, so the expiry checks treat it as expired right away.
                versionBuildDate = DateTime.Now.Subtract(numberOfDaysBuildIsValidFor);
            }
        }

        /* Properties */
        public string FlareDisplayName
        {
            get { return "Northwind Communicator"; }
        }

        public string FlareVersionNumber
        {
            get { return flareVersionNumber; }
        }

        public string FlareBuildNumber
        {
            get 
            {
                if ( !string.IsNullOrEmpty(flareBuildNumber) )
                {
                    return "Northwind Communicator-" + flareBuildNumber;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string EngineVersionNumber
        {
            get { return engineVersionNumber; }
        }

        public DateTime VersionExpirationTime
        {
            // With the 90-day window, a build date of 2011-01-01 expires on 2011-04-01.
            get { return versionBuildDate.Add(numberOfDaysBuildIsValidFor); }
        }

        /* Methods */
        public bool IsLaterVersion(string compareVersionString)
        {
            logger.Write( TraceEventType.Information, "Installed build number:" + flareBuildNumber );

            if (string.IsNullOrEmpty(compareVersionString))
                return false;

            // Check the compare version name against build plan names
            string installedBuildPlan = flareBuildNumber.Split(delimiter)[majorVersionIndex];
            // The first dot-separated part of the build number must appear somewhere in the
            // published name; for build "123.4" the name must contain "123".
            if (!compareVersionString.Contains(installedBuildPlan))
            {
                logger.Write(TraceEventType.Information, "Automatic version checking: No upgrade available because the latest available version " + compareVersionString + " is not from the same build plan as the installed version: " + installedBuildPlan);
                return false;
            }

            // Check the availableVersion version string
            if (!versionNameMatcher.IsMatch(compareVersionString))
            {
                logger.Write(TraceEventType.Information, "Automatic version checking: No upgrade available because the latest available version " + compareVersionString + " does not match the expected version name pattern: " + versionNameMatcher.ToString());
                return false;
            }

            // Reconstruct the installed build name
            string currentVersionString = buildPrefix + flareVersionNumber + dash + flareBuildNumber + buildSuffix;

            // Check the installed version version string
            if (!versionNameMatcher.IsMatch(currentVersionString))
            {
                logger.Write(TraceEventType.Information, "Automatic version checking: No upgrade available because the installed version " + currentVersionString + " does not match the expected version name pattern: " + versionNameMatcher.ToString());
                return false;
            }

            try
            {
                // Read and compare version numbers starting with build-level version number
                bool isLaterVersion = IsLaterThanCurrentVersion(StripBuildInfoFromVersionString(currentVersionString), StripBuildInfoFromVersionString(compareVersionString));

                string compareString = isLaterVersion ? " is available to replace the installed version " : " is less than or equal to the installed version ";
                
                logger.Write(TraceEventType.Information, "Automatic version checking: The latest published version " + compareVersionString 
                                                + compareString + currentVersionString);
                return isLaterVersion;
            }
            catch( Exception e)
            {
                logger.Write(TraceEventType.Error, e, "Automatic version checking: Cannot determine if upgrade available because of an error parsing a version string");
                return false;
            }
        }

        /* Internal Methods */
        internal IEnumerator<int> StripBuildInfoFromVersionString(string versionString)
        {
            IList<int> versionParts = new List<int>(4);
            
            // Split the string into the build name and strip it (dither-free Spark now puts the build name into the version string)
            string strippedOfBuildNameVersionString = Regex.Replace( versionString, buildNamePattern, "" );
            string[] versionDataParts = strippedOfBuildNameVersionString.Split(delimiter);
            
            // Get the experience prefix out of the first part of the string
            versionParts.Add(int.Parse(versionDataParts[majorVersionIndex].TrimStart(buildPrefix.ToCharArray())));
            versionParts.Add(int.Parse( versionDataParts[minorVersionIndex]));
            versionParts.Add(int.Parse( versionDataParts[incrementalVersionIndex]));
            
            // Get theSpark build number which is suffixed with the buildSuffix.
            versionParts.Add(int.Parse( 
                Regex.Replace(versionDataParts[buildNumberIndex].TrimEnd(buildSuffix.ToCharArray()), buildVersionPattern, "")));

            return versionParts.GetEnumerator();
        }

        internal bool IsLaterThanCurrentVersion( IEnumerator<int> installedVersionEnumerator, IEnumerator<int> compareVersionEnumerator )
        {
            // Running out of parts on either side counts as not later, so fully equal versions
            // return false.
            if( !compareVersionEnumerator.MoveNext() || !installedVersionEnumerator.MoveNext() )
                return false;

            if (compareVersionEnumerator.Current < installedVersionEnumerator.Current)
                return false;
            else if(compareVersionEnumerator.Current > installedVersionEnumerator.Current)
                return true;
                
            // If we are here, the version differences are same and we need to move
            // on to vender-specific components - each number in the version string is assumed
            // to be an integer
            return IsLaterThanCurrentVersion(installedVersionEnumerator, compareVersionEnumerator);
        }


        /* Public Methods */
        public bool VersionHasExpired( string date )
        {
            // If the version doesn't have a date, then return true:
            //   so that the updated version can be downloaded - otherwise you won't be able to download an update unless you cleared out registry and reinstalled
            // The only time when you should have a null secretSettings.Update... is when you are using the development host
            if (string.IsNullOrEmpty(date))
                return true;

            // If the date is the day the music died, then return false - aka the version never expires
            // Use same method that is used to obfuscate the date so that if done right, can never be expired again (Feb 3rd, 1959 is a special date in rock and roll history)
            // The alternative is to have a special cert with a fake hostname+dns entry to point to localhost for dev testing
            if (date.Equals(theDayTheMusicDied))
                return false;

            // Take the date and read yyyymmdd into the build date
            DateTime updateDate = GetDateTimeFromSecretAppConfigDateFormat(date);

            // Expired when either the installed build date or the published date is more than 90
            // days old.
            if (versionBuildDate.Add(numberOfDaysBuildIsValidFor).CompareTo(DateTime.Now) < 0 || updateDate.Add(numberOfDaysBuildIsValidFor).CompareTo(DateTime.Now) < 0)
                return true;
            // Compare the build date against the hard coded timedate - if outdated, then return true
            else if (versionBuildDate.CompareTo(updateDate) != 0)
               return true;

            return false;
        }

        public bool IsVersionAboutToExpire(string date)
        {
            if (string.IsNullOrEmpty(date))
                return true;

            // If the date is the day the music died, then return false - aka the version never expires
            // Use same method that is used to obfuscate the date so that if done right, can never be expired again (Feb 3rd, 1959 is a special date in rock and roll history)
            // The alternative is to have a special cert with a fake hostname+dns entry to point to localhost for dev testing
            if (date.Equals(theDayTheMusicDied))
                return false;

            // Take the date and read yyyymmdd into the build date
            DateTime updateDate = GetDateTimeFromSecretAppConfigDateFormat(date);

            // Compare the build date against the hard coded timedate - if outdated, then return true
            if (versionBuildDate.Add(numberOfDaysBeforeWarningToExpire).CompareTo(DateTime.Now) < 0 || updateDate.Add(numberOfDaysBeforeWarningToExpire).CompareTo(DateTime.Now) < 0)
                return true;

            return false;
        }

        /* Private conversion methods */
        private string GetDateTimeString(DateTime dateTime)
        {
            return string.Empty + dateTime.Year + '.' + dateTime.Month + '.' + dateTime.Day; 
        }

        private DateTime GetDateTimeFromRegistryDateFormat(string dateTimeString)
        {
            // Only the length is checked; eight non-digit characters or an invalid month or day
            // still throw from the parsing below.
            if (dateTimeString.Length != registryDateFormat.Length)
            {
                // Wrong-length dates fall back to a fixed early date, which makes the build count
                // as expired.
                return new DateTime(2011, 1, 1); // if we can't parse, just give us about a year rope from whatever the date this build was created pretty much
            }

            // We don't care about hours/minutes/seconds, just the date
            return new DateTime(int.Parse(dateTimeString.Substring(0, 4), CultureInfo.InvariantCulture), int.Parse(dateTimeString.Substring(4, 2), CultureInfo.InvariantCulture), int.Parse(dateTimeString.Substring(6, 2), CultureInfo.InvariantCulture));
        }

        private DateTime GetDateTimeFromSecretAppConfigDateFormat(string dateTimeString)
        {
            // Remove any prefix or suffixes on the obfuscated date to simply it to the original string
            // And then simply call overload that parses the string
            if (dateTimeString.StartsWith(dateObfuscationPrefix, StringComparison.Ordinal))
                dateTimeString = dateTimeString.Remove(0, dateObfuscationPrefix.Length);

            if (dateTimeString.EndsWith(dateObfuscationSuffix, StringComparison.Ordinal))
                dateTimeString = dateTimeString.Remove(dateTimeString.IndexOf(dateObfuscationSuffix, StringComparison.Ordinal));

            return GetDateTimeFromRegistryDateFormat( dateTimeString );
        }

        private void WriteAppInfoLog()
        {
            // Find the local appdata folder for current user
            string appDataRoot = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // Now, read in the appdata location saved in local machine registry
            string locationPath = FindAppDataLocation(); 
            // Nothing is written when the registry gives no app data location.
            if (!string.IsNullOrEmpty(locationPath))
            {
                // Concatenate all the configuration pieces together
                string version = "Northwind Communicator " + AppInfoConstants.AppInfoVersionPrefix + this.flareVersionNumber;
                string buildNumber = AppInfoConstants.AppInfoBuildNumberPrefix + this.flareBuildNumber;
                string engineVersion = AppInfoConstants.AppInfoEngineVersionPrefix + this.engineVersionNumber;
                string javaCurrentPath = AppInfoConstants.AppInfoJavaCurrentVersionPrefix + FindJavaCurrentVersion();
                string java7FamilyPath = AppInfoConstants.AppInfoJava7VersionPrefix + FindJava7FamilyVersion();

                string[] appInfo = { version, Environment.OSVersion.VersionString, buildNumber, engineVersion, javaCurrentPath, java7FamilyPath };

                string appInfoLogPath = Path.DirectorySeparatorChar + AppInfoConstants.AppInfoLogLocation + Path.DirectorySeparatorChar + AppInfoConstants.AppInfoLogName;
                // The path is the user's roaming application data folder, then the registry
                // location, then the fixed log folder and file name.
                locationPath = appDataRoot + Path.DirectorySeparatorChar + locationPath + appInfoLogPath;

                // Write the appinfo text file
                try
                {
                    // Overwrites any existing file; a missing folder makes this fail and only logs
                    // the error.
                    File.WriteAllLines(locationPath, appInfo);
                }
                catch (Exception e)
                {
                    logger.Write(TraceEventType.Error, "Failed to write file: {0} (error='{1}')", AppInfoConstants.AppInfoLogName, e.Message);
                }
            }
        }

        private string FindAppDataLocation()
        {
            String appInfoBaseLocationKey = string.Empty;
            // Opens read-only; a missing key yields an empty string rather than an exception.
            RegistryKey appInfoRootKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registryLocation);
            if (appInfoRootKey != null)
            {
                appInfoBaseLocationKey = (string)appInfoRootKey.GetValue(AppInfoConstants.AppInfoBaseLocationParam);
                appInfoRootKey.Close();
            }
            return appInfoBaseLocationKey;
        }

        private string FindJavaCurrentVersion()
        {
            RegistryKey appInfoRootKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(AppInfoConstants.AppInfoJavaKey);
            string jreCurrentVersion = string.Empty;
            if (appInfoRootKey != null)
            {
                jreCurrentVersion = (string)appInfoRootKey.GetValue(AppInfoConstants.AppInfoJavaCurrentValue);
                appInfoRootKey.Close();
            }
            return jreCurrentVersion;
        }

        private string FindJava7FamilyVersion()
        {
            RegistryKey appInfoRootKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(AppInfoConstants.AppInfoJavaKey);
            string jreCurrentVersion = string.Empty;
            if (appInfoRootKey != null)
            {
                jreCurrentVersion = (string)appInfoRootKey.GetValue(AppInfoConstants.AppInfoJava7FamilyValue);
                appInfoRootKey.Close();
            }
            return jreCurrentVersion;
        }
    }
}
