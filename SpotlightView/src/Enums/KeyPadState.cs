namespace SpotlightView.Enums
{
    /// <summary>
    /// State of Key pad on the right bottom of specific slot
    /// </summary>
    public enum KeyPadState
    {
        /// <summary>
        /// Initial state, Hidden
        /// </summary>
        Normal,

        /// <summary>
        /// Faded and on focus 
        /// </summary>
        Focused,

        /// <summary>
        /// Indicates mouse is over the button
        /// </summary>
        Pushed
    }
}
