using System.Windows.Controls;

namespace Flare.SettingsView
{
    /// <summary>
    /// Interaction logic for WindowSettings.xaml
    /// </summary>
    public partial class WindowSettings : UserControl
    {
        /// <summary>
        /// Only loads the XAML; the control has no logic of its own.
        /// </summary>
        public WindowSettings()
        {
            InitializeComponent();
        }
    }
}
