namespace Flare.VideoView.Enums
{
    /// <summary>
    ///  Video - the video view is is video only
    ///  Collaboration - the video view is collaboration only
    /// </summary>
    enum WindowMedia
    {
        /// <summary>
        /// These numbers equal WindowMode.CollabOnly and WindowMode.VideoOnly.
        /// </summary>
        Collaboration = 3,
        Video = 2
    }
}
