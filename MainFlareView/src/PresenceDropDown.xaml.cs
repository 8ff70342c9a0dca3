using System.Windows.Controls;

namespace MainFlareView
{
    /// <summary>
    /// Interaction logic for PresenceDropDown.xaml: the menu of presence states of
    /// <see cref="ViewModels.LogInDropDownViewModel"/>.
    /// </summary>
    public partial class PresenceDropDown : UserControl
    {
        public PresenceDropDown()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whether the menu is open.
        /// </summary>
        public bool IsOpen
        {
            get { return PresencePopup.IsOpen; }
            set { PresencePopup.IsOpen = value; }
        }
    }
}
