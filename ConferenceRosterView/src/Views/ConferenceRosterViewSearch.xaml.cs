/*
 * Code-behind for the roster search control, which loads its XAML and offers its DataContext as a
 * ConferenceRosterViewModel. The mouse and focus handlers referenced by the markup have empty
 * bodies, so those events take no action in this class.
 */
namespace ConferenceRosterView.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using ConferenceRosterView.ViewModels;

    public partial class ConferenceRosterViewSearch : UserControl
    {
        public ConferenceRosterViewSearch()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The as-cast yields null when the DataContext is unset or of another type.
        /// </summary>
        private ConferenceRosterViewModel ConferenceRosterViewFanHeaderViewModel
        {
            get
            {
                return this.DataContext as ConferenceRosterViewModel;
            }
        }

        private void SearchButton_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void SearchButton_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Search_Box_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Search_Box_LostFocus(object sender, RoutedEventArgs e)
        {
        }
    }
}
