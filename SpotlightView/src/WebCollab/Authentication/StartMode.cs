namespace SpotlightView.WebCollab.Authentication
{
    /// <summary>
    /// Defines the start modes.
    /// </summary>
    internal enum StartMode
    {
        /// <summary>
        /// User is starting a web collaboration
        /// </summary>
        Start,

        /// <summary>
        /// User is joining a web collaboration
        /// </summary>
        Join
    }
}
