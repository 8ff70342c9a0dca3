/*
 * Code-behind for the missed-call type indicator. It only builds the visual elements declared in
 * its XAML.
 */
namespace CallHistoryView.Views
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for MissedCallTypeIndicator.xaml
    /// </summary>
    public partial class MissedCallTypeIndicator : UserControl
    {
        public MissedCallTypeIndicator()
        {
            InitializeComponent();
        }
    }
}
