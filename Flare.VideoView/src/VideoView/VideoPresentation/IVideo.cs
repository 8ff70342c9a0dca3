namespace VideoView.VideoPresentation
{
    /// <summary>
    /// Marks the controls that present a video or picture in a video window.
    /// </summary>
    public interface IVideo
    {
    }
}
