namespace Flare.SessionService.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly-typed access to the localized strings of the session service
    /// (Properties/Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// The ResourceManager of this assembly's string table.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Flare.SessionService.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's UI culture for lookups through this class.
        /// </summary>
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Looks up "All spotlights are in use".
        /// </summary>
        internal static string AllSpotlightsInUse
        {
            get { return ResourceManager.GetString("AllSpotlightsInUse", resourceCulture); }
        }

        /// <summary>
        /// Looks up "Conference".
        /// </summary>
        internal static string CMConference_DisplayName
        {
            get { return ResourceManager.GetString("CMConference_DisplayName", resourceCulture); }
        }

        /// <summary>
        /// Looks up "Unknown address".
        /// </summary>
        internal static string RemoteAddressUnknown
        {
            get { return ResourceManager.GetString("RemoteAddressUnknown", resourceCulture); }
        }

        /// <summary>
        /// Looks up "Unknown user".
        /// </summary>
        internal static string RemoteUserUnknown
        {
            get { return ResourceManager.GetString("RemoteUserUnknown", resourceCulture); }
        }
    }
}
