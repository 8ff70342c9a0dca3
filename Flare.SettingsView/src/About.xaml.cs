namespace Flare.SettingsView
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for About.xaml: product name, version, build and the date the version
    /// expires.
    /// </summary>
    public partial class About : UserControl
    {
        /// <summary>
        /// Only builds the layout; the texts come with UpdateSettings.
        /// </summary>
        public About()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Shows the version details.
        /// </summary>
        /// <param name="displayName">Product name.</param>
        /// <param name="versionNumber">Version number.</param>
        /// <param name="buildNumber">Build number.</param>
        /// <param name="expirationTime">When the version expires; default(DateTime) when it never does.</param>
        public void UpdateSettings(string displayName, string versionNumber, string buildNumber, DateTime expirationTime)
        {
            this.TextBlockDisplayName.Text = displayName;
            this.TextBlockVersion.Text = Properties.Resources.Label_About_FlareVersion + " " + versionNumber;
            this.TextBlockRelease.Text = Properties.Resources.Label_About_Release + " " + buildNumber;

            if (expirationTime == default(DateTime))
            {
                this.TextBlockExpiration.Visibility = Visibility.Collapsed;
            }
            else
            {
                this.TextBlockExpiration.Text = Properties.Resources.Label_About_WarningMessageExpiration + " " + expirationTime.ToString("D", CultureInfo.CurrentUICulture);
                this.TextBlockExpiration.Visibility = Visibility.Visible;
            }
        }
    }
}
