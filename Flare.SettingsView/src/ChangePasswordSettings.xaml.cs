namespace Flare.SettingsView
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ChangePasswordSettings.xaml
    /// </summary>
    public partial class ChangePasswordSettings
    {
        /// <summary>
        /// Only builds the layout: old, new and confirmation password fields.
        /// </summary>
        public ChangePasswordSettings()
        {
            this.InitializeComponent();
        }
    }
}
