/*
 * Shows exactly one of three child views, chosen by the blade state, as a fan blade in the
 * contacts test views. OnBladeStateChanged reads only the new state and ignores the old one. Each
 * listed state collapses two views and shows the third.
 */
namespace DalteRix.Client.Modules.Contacts.TestBlades
{
    using System.Windows;

    using DalteRix.Client.Library.Base;
    using DalteRix.Client.Library.Controls.Enumerations;

    /// <summary>
    /// Interaction logic for TestBladeContainer.xaml
    /// </summary>
    public partial class TestBladeContainer : BaseFanBlade
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TestBladeContainer"/> class.
        /// </summary>
        public TestBladeContainer()
        {
            // The named child views are assigned here, so they are null until this call has run.
            this.InitializeComponent();
        }

        /// <summary>
        /// Called when [blade state changed].
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        public override void OnBladeStateChanged(BladeState oldValue, BladeState newValue)
        {
            // There is no default branch, so any state not listed leaves the visibility unchanged.
            switch (newValue)
            {
                // Both minimized states show only the top view. For example, going from Expanded
                // to ExpandedMinimized hides the expanded view and shows the top view.
                case BladeState.ExpandedMinimized:
                case BladeState.Minimized:
                    this.ExpandedBlade.Visibility = Visibility.Collapsed;
                    this.BottomBlade.Visibility = Visibility.Collapsed;
                    this.TopBlade.Visibility = Visibility.Visible;
                    break;
                case BladeState.Expanded:
                    this.ExpandedBlade.Visibility = Visibility.Visible;
                    this.BottomBlade.Visibility = Visibility.Collapsed;
                    this.TopBlade.Visibility = Visibility.Collapsed;
                    break;
                // Maximized and MaximizedMinimized share the bottom view, so moving between them
                // changes nothing on screen.
                case BladeState.MaximizedMinimized:
                case BladeState.Maximized:
                    this.ExpandedBlade.Visibility = Visibility.Collapsed;
                    this.BottomBlade.Visibility = Visibility.Visible;
                    this.TopBlade.Visibility = Visibility.Collapsed;
                    break;
            }
        }
    }
}
