using System.Windows.Controls;
using MainFlareView.ViewModels;

namespace MainFlareView.Views
{
    /// <summary>
    /// The voice mail control shown in the main window's top bar.
    /// </summary>
    public class VoiceMailControl : UserControl, IVoiceMailControl
    {
        private readonly VoiceMailViewModel model = new VoiceMailViewModel();

        public VoiceMailControl()
        {
            DataContext = model;
        }

        public VoiceMailViewModel Model
        {
            get { return model; }
        }
    }
}
