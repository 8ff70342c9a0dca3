/*
 * Code-behind for the call-history search control, which builds its XAML and exposes its data
 * context as a typed view model.
 */
namespace CallHistoryView.Views
{
    using System.Windows.Controls;

    using CallHistoryView.ViewModels;

    using Microsoft.Practices.Unity;

    /// <summary>
    /// Interaction logic for CallHistorySearch.xaml
    /// </summary>
    public partial class CallHistorySearch : UserControl
    {
        public CallHistorySearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Uses "as", so it returns null instead of throwing when the DataContext is unset or is
        /// not a CallHistoryFanViewModel.
        /// </summary>
        private CallHistoryFanViewModel CallHistoryFanHeaderViewModel
        {
            get
            {
                return DataContext as CallHistoryFanViewModel;
            }
        }
    }
}
