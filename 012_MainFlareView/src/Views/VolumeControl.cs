using System.Windows.Controls;

namespace MainFlareView.Views
{
    /// <summary>
    /// The volume control shown in the main window's top bar.
    /// </summary>
    public class VolumeControl : UserControl, IVolumeControl
    {
    }
}
