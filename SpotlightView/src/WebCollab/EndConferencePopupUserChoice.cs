namespace SpotlightView.WebCollab
{
    /// <summary>
    /// Represents the user’s choice in the End Conference popup.
    /// </summary>
    public enum EndConferencePopupUserChoice
    {
        /// <summary>
        /// End the collaboration só that the current conference session
        /// will now become an ordinary call or conference.
        /// </summary>
        EndCollaboration,

        /// <summary>
        /// End the conference
        /// </summary>
        EndConference
    }
}
