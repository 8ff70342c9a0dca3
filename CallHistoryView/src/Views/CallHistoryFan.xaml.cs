using CallHistoryView.ViewModels;
using Microsoft.Practices.Prism.Regions;

namespace CallHistoryView.Views
{
    /// <summary>
    /// Interaction logic for CallHistoryFan.xaml
    /// </summary>
    [ViewSortHint("C")]
    public partial class CallHistoryFan : ICallHistoryFan
    {
        /// <summary>
        /// The view model becomes the DataContext, so XAML bindings resolve against it.
        /// </summary>
        public CallHistoryFan(ICallHistoryFanViewModel model)
        {
            InitializeComponent();
            Model = model;
        }

        public ICallHistoryFanViewModel Model
        {
            get { return (ICallHistoryFanViewModel)DataContext; }
            set { DataContext = value; }
        }
    }
}
