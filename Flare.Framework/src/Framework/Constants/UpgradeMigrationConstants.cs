namespace Flare.Framework.Constants
{
    /// <summary>
    /// Names of the files carried over when the application is upgraded.
    /// </summary>
    public static class UpgradeMigrationConstants
    {
        /// <summary>
        /// The configuration file in the application's data folder.
        /// </summary>
        public const string ConfigFileKeyName = "configuration.xml";
    }
}
