namespace SpotlightView.Enums
{

    /// <summary>
    /// New Incoming Call Event type and type of events
    /// </summary>
    public enum IncomingCallEventType
    {
        /// <summary>
        /// Indicates an Incoming call
        /// </summary>
        Incoming,

        /// <summary>
        /// Indicates Incoming call has been accepted 
        /// </summary>
        Accepted,

        /// <summary>
        /// Indicates ignored call
        /// </summary>
        Ignored,

        /// <summary>
        /// Indicates call has ended 
        /// </summary>
        Ended,

        /// <summary>
        /// Indicates a call ignored pickup is available 
        /// </summary>
        AvailableForCallPickup
    }
}
