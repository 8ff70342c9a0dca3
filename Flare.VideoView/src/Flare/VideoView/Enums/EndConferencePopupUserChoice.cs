namespace Flare.VideoView.Enums
{
    /// <summary>
    /// The enum for end conference popup.
    /// </summary>
    public enum EndConferencePopupUserChoice
    {
        /// <summary>
        /// CollabOnly, the collaboration window is kept open.
        /// </summary>
        EndCollaboration = 0, 
        /// <summary>
        /// Video and CollabOnly, the collaboration window is closed.
        /// </summary>
        EndConference = 1
    };
}
