/*
 * Switches which of three child panels is shown as the blade's state changes, collapsing the other
 * two. The minimized and default states share the top panel, expanded shows its own panel, and
 * maximized and full-screen share the bottom panel.
 */
using System.Windows;
using System.Windows.Controls;
using CallHistoryView.ViewModels;
using DalteRix.Client.Library.Base;
using DalteRix.Client.Library.Controls.Enumerations;

namespace CallHistoryView.Views
{
    public partial class HistoryBladeContainer : BaseFanBlade
    {
        public HistoryBladeContainer()
        {
            InitializeComponent();
        }

        #region Overrides of BaseFanBlade
        public override void OnBladeStateChanged(BladeState oldValue, BladeState newValue)
        {
            // Each handled state leaves exactly one of TopBlade, ExpandedBlade and BottomBlade
            // visible.
            switch (newValue)
            {
                case BladeState.Minimized:
                case BladeState.Default:
                    ExpandedBlade.Visibility = Visibility.Collapsed;
                    BottomBlade.Visibility = Visibility.Collapsed;
                    TopBlade.Visibility = Visibility.Visible;
                    break;
                case BladeState.Expanded:
                    ExpandedBlade.Visibility = Visibility.Visible;
                    BottomBlade.Visibility = Visibility.Collapsed;
                    TopBlade.Visibility = Visibility.Collapsed;
                    break;
                case BladeState.Maximized:
                case BladeState.FullScreen:
                    ExpandedBlade.Visibility = Visibility.Collapsed;
                    BottomBlade.Visibility = Visibility.Visible;
                    TopBlade.Visibility = Visibility.Collapsed;
                    break;
                // Unset changes nothing, so the panels keep whatever visibility they already had,
                // including their initial markup values.
                case BladeState.Unset:
                    break;
            }
        }
        #endregion
    }
}
