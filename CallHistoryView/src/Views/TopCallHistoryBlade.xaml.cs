/*
 * Code-behind for the top call-history blade. Its constructor only loads the layout and named
 * elements declared in the XAML.
 */
namespace CallHistoryView.Views
{
    using System.Windows.Controls;

    using CallHistoryView.ViewModels;

    /// <summary>
    /// Interaction logic for TopCallHistoryBlade.xaml
    /// </summary>
    public partial class TopCallHistoryBlade : UserControl
    {
        public TopCallHistoryBlade()
        {
            InitializeComponent();
        }
    }
}
