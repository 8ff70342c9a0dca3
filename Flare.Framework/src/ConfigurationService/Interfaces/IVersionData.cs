/*
 * Version information: display name, version and build strings, engine version and expiration
 * time. It also has string-taking checks for newer versions and for expiry.
 */
using System;

namespace Flare.ConfigurationService.Interfaces
{
    public interface IVersionData
    {
        string FlareDisplayName { get; }

        string FlareVersionNumber { get; }

        string FlareBuildNumber { get; }
        
        string EngineVersionNumber { get; }

        DateTime VersionExpirationTime { get; }

        bool IsLaterVersion(string compareVersion);

        bool VersionHasExpired(string date);

        bool IsVersionAboutToExpire(string date);
    }
}
