namespace Flare.Views.VideoView.Authentication
{
    /// <summary>
    /// List of modes to be used with StartOrJoin family of methods
    /// </summary>
    internal enum StartMode
    {
        /// <summary>
        /// The one doing a manual starting of the conference
        /// </summary>
        Start = 0,
        /// <summary>
        /// Those who are joining in another way - External dial-in or invited
        /// </summary>
        Join = 1
    }
}
