namespace MainFlareView
{
    /// <summary>
    /// The volume control the main window hosts.
    /// </summary>
    public interface IVolumeControl
    {
    }
}
