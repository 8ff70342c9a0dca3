namespace SpotlightView.Enums
{
    /// <summary>
    /// End Button State used to indicate if End Button should render cancel or end 
    /// </summary>
    public enum EndButtonMode
    {
        /// <summary>
        /// Indicates Call is active
        /// </summary>
        EndMode,
        /// <summary>
        /// Indicates Call is still dialing
        /// </summary>
        CancelMode
    }
}
