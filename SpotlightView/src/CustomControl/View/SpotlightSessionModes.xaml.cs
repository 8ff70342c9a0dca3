using System.Windows.Controls;

namespace SpotlightView.CustomControl.View
{
    /// <summary>
    /// Interaction logic for SpotlightSessionModes.xaml
    /// </summary>
    public partial class SpotlightSessionModes : UserControl
    {
        /// <summary>
        /// Spotlights the session modes.
        /// </summary>
        public SpotlightSessionModes()
        {
            // Loads the XAML; the named Path fields stay null until this runs.
            InitializeComponent();
        }
    }
}
