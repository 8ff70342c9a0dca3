namespace DalteRix.Client.Modules.Contacts.Enumerations
{
    /// <summary>
    /// An Enumeration for modes that can be set in scroll viewer dependant property
    /// </summary>
    public enum ScrollDirection
    {
        /// <summary>
        /// No Scroll Mode is recognized
        /// </summary>
        None,

        /// <summary>
        /// Scroll Up Mode
        /// </summary>
        Up,

        /// <summary>
        /// Scroll Down Mode
        /// </summary>
        Down,
    }
}
