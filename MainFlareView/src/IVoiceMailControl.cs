using MainFlareView.ViewModels;

namespace MainFlareView
{
    /// <summary>
    /// The voice mail control the main window hosts; its model reaches the adapter service.
    /// </summary>
    public interface IVoiceMailControl
    {
        VoiceMailViewModel Model { get; }
    }
}
