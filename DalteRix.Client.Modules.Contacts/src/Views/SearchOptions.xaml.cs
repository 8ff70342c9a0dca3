/*
 * Search options control that exposes its DataContext as a typed search-options view model.
 */
using System.Windows.Controls;
using DalteRix.Client.Modules.Contacts.ViewModels;

namespace DalteRix.Client.Modules.Contacts.Views
{
    /// <summary>
    /// Interaction logic for SearchOptions.xaml
    /// </summary>
    public partial class SearchOptions : UserControl
    {
        public SearchOptions()
        {
            InitializeComponent();
        }

        public ISearchOptionsViewModel SearchOptionsViewModel
        {
            // Yields null, not an exception, when DataContext is unset or another type.
            get { return DataContext as ISearchOptionsViewModel; }
            // Child bindings inheriting DataContext pick up the new model.
            set { DataContext = value; }
        }
    }
}
