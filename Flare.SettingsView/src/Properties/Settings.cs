namespace Flare.SettingsView.Properties
{
    using System.Configuration;

    /// <summary>
    /// User settings of the settings view, kept in the user's user.config.
    /// </summary>
    public sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Gets the shared settings instance.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Gets or sets the culture name chosen for the display language; empty means the
        /// operating system's UI culture.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LocalizationDisplayCultureName
        {
            get { return (string)this["LocalizationDisplayCultureName"]; }
            set { this["LocalizationDisplayCultureName"] = value; }
        }

        /// <summary>
        /// Gets or sets the display order of contact names.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("FirstLast")]
        public string ContactsDisplayNameOrder
        {
            get { return (string)this["ContactsDisplayNameOrder"]; }
            set { this["ContactsDisplayNameOrder"] = value; }
        }

        /// <summary>
        /// Gets or sets what closing the main window does (a WindowMinimizeOption name).
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Quit")]
        public string WindowBehaviorOnX
        {
            get { return (string)this["WindowBehaviorOnX"]; }
            set { this["WindowBehaviorOnX"] = value; }
        }

        /// <summary>
        /// Gets or sets whether agent mode is on.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AgentMode
        {
            get { return (bool)this["AgentMode"]; }
            set { this["AgentMode"] = value; }
        }
    }
}
