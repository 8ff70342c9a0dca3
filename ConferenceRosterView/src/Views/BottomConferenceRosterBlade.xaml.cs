/*
 * Code-behind for the bottom roster blade control, which only loads its XAML-defined layout.
 */
namespace ConferenceRosterView.Views
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class BottomConferenceRosterViewBlade : UserControl
    {
        public BottomConferenceRosterViewBlade()
        {
            this.InitializeComponent();
        }
    }
}
