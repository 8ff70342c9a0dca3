/*
 * View whose injected view model becomes its DataContext, so the bindings in its markup resolve
 * against that model. The ViewSortHint attribute gives Prism a key for ordering this view among
 * the other views in the same region.
 */
using System.Windows.Controls;
using ConferenceRosterView.ViewModels;
using Microsoft.Practices.Prism.Regions;

namespace ConferenceRosterView.Views
{
    /// <summary>
    /// Interaction logic for ConferenceRosterViewFan.xaml
    /// </summary>
    [ViewSortHint("A")]
    public partial class ConferenceRosterViewFan : UserControl, IConferenceRosterViewFan
    {
        public ConferenceRosterViewFan(IConferenceRosterViewModel conferenceRosterViewModel)
        {
            this.InitializeComponent();
            this.ConferenceRosterViewModel = conferenceRosterViewModel;
        }

        public IConferenceRosterViewModel ConferenceRosterViewModel
        {
            // The hard cast throws if something else later sets DataContext to an object that does
            // not implement the interface.
            get { return (IConferenceRosterViewModel)this.DataContext; }
            set { this.DataContext = value; }
        }

        private void FlareIconButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
        }
    }
}
