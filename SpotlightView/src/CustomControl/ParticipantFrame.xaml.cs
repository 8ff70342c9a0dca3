using System.Windows.Controls;

namespace SpotlightView.CustomControl
{
    /// <summary>
    /// Interaction logic for ParticipantFrame.xaml
    /// </summary>
    public partial class ParticipantFrame : UserControl
    {
        public ParticipantFrame()
        {
            // Loads the XAML; named elements stay null until this runs.
            this.InitializeComponent();
        }
    }
}
