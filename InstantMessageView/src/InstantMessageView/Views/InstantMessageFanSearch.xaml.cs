/*
 * WPF user control whose code-behind loads its XAML and reads its data context as a view model.
 */
using System.Windows.Controls;

using InstantMessageView.ViewModels;

namespace InstantMessageView.Views
{
    public partial class InstantMessageFanSearch : UserControl
    {
        public InstantMessageFanSearch()
        {
            InitializeComponent();
        }

        private InstantMessageFanViewModel InstantMessageFanHeaderViewModel
        {
            // Yields null, rather than throwing, when DataContext is unset or holds another type.
            get { return this.DataContext as InstantMessageFanViewModel; }
        }
    }
}
