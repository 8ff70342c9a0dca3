namespace Flare.SettingsView
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ServerSettings.xaml; the page binds to IServerSettingsViewModel.
    /// </summary>
    public partial class ServerSettings : UserControl
    {
        /// <summary>
        /// Only builds the layout.
        /// </summary>
        public ServerSettings()
        {
            this.InitializeComponent();
        }
    }
}
