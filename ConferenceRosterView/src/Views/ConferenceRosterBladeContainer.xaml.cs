/*
 * Code-behind for a blade container that switches which of its three named parts is visible as the
 * blade state changes. Each settled state makes one part visible, either the top, the expanded or
 * the bottom part, and collapses the other two.
 */
using DalteRix.Client.Library.Controls.Enumerations;
using DalteRix.Client.Library.Base;
using System.Windows;

namespace ConferenceRosterView.Views
{
    public partial class ConferenceRosterBladeContainer : BaseFanBlade
    {
        public ConferenceRosterBladeContainer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Override BaseBlade's OnBladeStateChanged.
        /// </summary>
        /// <param name="oldValue">previous BladeState value.</param>
        /// <param name="newValue">new BladeState value.</param>
        public override void OnBladeStateChanged(BladeState oldValue, BladeState newValue)
        {
            switch (newValue)
            {
                case BladeState.Standard:
                case BladeState.Core:

                    // All three visibilities are set in every settled case, so only one part stays
                    // visible whatever the previous state was.
                    this.ExpandedBlade.Visibility = Visibility.Collapsed;
                    this.BottomBlade.Visibility = Visibility.Collapsed;
                    this.TopBlade.Visibility = Visibility.Visible;

                    break;

                case BladeState.Expanded:

                    this.ExpandedBlade.Visibility = Visibility.Visible;
                    this.BottomBlade.Visibility = Visibility.Collapsed;
                    this.TopBlade.Visibility = Visibility.Collapsed;

                    break;

                case BladeState.FullScreen:
                case BladeState.Maximum:

                    this.ExpandedBlade.Visibility = Visibility.Collapsed;
                    this.BottomBlade.Visibility = Visibility.Visible;
                    this.TopBlade.Visibility = Visibility.Collapsed;

                    break;
                // Transition and any unlisted state leave the visibilities unchanged, so the part
                // from the previous state stays on screen until a settled state arrives.
                case BladeState.Transition:
                default:
                    break;
            }

        }
    }
}
