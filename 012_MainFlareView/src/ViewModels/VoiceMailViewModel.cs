using Flare.OnexPService.Interfaces;

namespace MainFlareView.ViewModels
{
    /// <summary>
    /// Model of the voice mail control; the main window hands it the adapter service.
    /// </summary>
    public class VoiceMailViewModel
    {
        public IAdapterService AdapterService { get; set; }
    }
}
