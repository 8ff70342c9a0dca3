namespace Flare.Framework.Constants
{
    /// <summary>
    /// Registry paths and value names. The paths are under HKEY_LOCAL_MACHINE.
    /// </summary>
    public static class RegistryParams
    {
        /// <summary>
        /// This key will reflect uninstall information including diplay name and version displayed in Control Panel Program List
        /// </summary>
        public const string RegistryKey = "RegistryKey";

        /// <summary>
        /// As it is developer here who used to specify display product name, we are using this key only for display purpose.
        ///  For uninstall information, refer RegistryKey.
        /// </summary>
        public const string ProductDisplayName = "Sample Dialer";

        /// <summary>
        /// This key is used as subfolder under installation path.
        /// </summary>
        public const string ProductName = "Sample Dialer";

        /// <summary>
        /// The path is used to indicate where the registry value are stored under HKEY_LOCAL_MACHINE.
        /// </summary>
        public const string ProductSoftwareRegistryKey = @"SOFTWARE\SampleVendor\Sample Dialer";

        /// <summary>
        /// The path is used to indicate where the registry value are stored under HKEY_LOCAL_MACHINE.
        /// </summary>
        public const string ProductRegistryKey = @"SOFTWARE\SampleVendor\Sample Dialer\Settings";
        
        /// <summary>
        /// The registry key for the Version Build Date.
        /// </summary>
        public const string VersionBuildDate = "VersionBuildDate";
        
        /// <summary>
        /// The registry key for the Version Number.
        /// </summary>
        public const string VersionNumberRegistryValue = "ProductVersion";

        /// <summary>
        /// The registry key for the Build Number.
        /// </summary>
        public const string BuildNumberRegistryValue = "BuildNumber";
        
        /// <summary>
        /// The registry key for the engine version number.
        /// </summary>
        public const string EngineVersionRegistryValue = "EngineVersion";

        /// <summary>
        /// The registry key for the Data.
        /// </summary>
        public const string RegistryData = "RegistryData";

        /// <summary>
        /// The registry key under which the install path is stored.
        /// </summary>
        public const string InstallPath = "InstallPath";

        /// <summary>
        /// Name of the registry value that holds the settings file URL.
        /// </summary>
        public const string SettingsFileUrlKey = "SettingsFileURL";

        /// <summary>
        /// Registry key of the Experience variant's settings (the older main window's process
        /// controller reads its registry location here).
        /// </summary>
        public const string ExperienceRegistryKey = @"SOFTWARE\Galdevia\Galdevia Flare\Settings";

    }
}
