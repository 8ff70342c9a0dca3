/*
 * Code-behind that does nothing beyond loading the markup of the top roster blade.
 */
using System.Windows.Controls;

namespace ConferenceRosterView.Views
{
    /// <summary>
    /// Interaction logic for TopConferenceRosterViewBlade.xaml
    /// </summary>
    public partial class TopConferenceRosterViewBlade : UserControl
    {
        public TopConferenceRosterViewBlade()
        {
            this.InitializeComponent();
        }
    }
}
