/*
 * Code-behind for a WPF user control that builds its XAML-defined view when constructed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace DalteRix.Client.Modules.Contacts.Views
{
    public partial class VideoNumberContactDetails : UserControl
    {
        public VideoNumberContactDetails()
        {
            // Loads the compiled XAML; named elements stay null until it runs.
            InitializeComponent();
        }
    }
}
