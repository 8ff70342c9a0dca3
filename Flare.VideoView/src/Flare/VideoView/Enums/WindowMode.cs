namespace Flare.VideoView.Enums
{
    /// <summary>
    /// VideoCollab - Video and collaboration
    /// Idle - the video view is idle
    /// VideoOnly - the video view is video only
    /// Collab -  the video view is collaboration only
    /// </summary>
    public enum WindowMode
    {
        /// <summary>
        /// Numbers are explicit and not sequential, so keep them when adding or reordering members.
        /// </summary>
        Idle = 0,
        VideoOnly = 2,
        VideoCollab = 5,
        CollabOnly = 3,
        VideoConference = 6
    }
}
