namespace SpotlightView.Enums
{
    /// <summary>
    /// Dialing Mode used to diff dialing type
    /// </summary>
    public enum DialingMode
    {
        /// <summary>
        /// Represents Key pad dialing eg: dial pad / video tele pad
        /// </summary>
        KeyPad,

        /// <summary>
        /// Represents dialing from dial pad
        /// </summary>
        DialPad,

        /// <summary>
        /// Represents dialing  from video tele pad
        /// </summary>
        Video
    }
}
