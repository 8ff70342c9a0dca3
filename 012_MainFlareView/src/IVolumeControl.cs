using MainFlareView.ViewModels;

namespace MainFlareView
{
    /// <summary>
    /// The volume control the main window hosts; its model sets the volume through the
    /// configuration service.
    /// </summary>
    public interface IVolumeControl
    {
        VolumeViewModel Model { get; }
    }
}
