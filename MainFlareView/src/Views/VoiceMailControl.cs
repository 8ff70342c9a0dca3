using System.Windows.Controls;
using MainFlareView.ViewModels;

namespace MainFlareView.Views
{
    /// <summary>
    /// The voice mail control shown in the main window's top bar: a button that calls the
    /// messaging service.
    /// </summary>
    public class VoiceMailControl : UserControl, IVoiceMailControl
    {
        private readonly VoiceMailViewModel model = new VoiceMailViewModel();

        public VoiceMailControl()
        {
            DataContext = model;
            Content = new Button { Content = "Voice mail", Command = model.DialMessagingServiceCommand };
        }

        public VoiceMailViewModel Model
        {
            get { return model; }
        }
    }
}
