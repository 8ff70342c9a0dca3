namespace DalteRix.Client.Modules.Contacts.Enumerations
{
    /// <summary>
    /// Enumeration for the (Fan-ed) Contact List View searching state
    /// </summary>
    public enum SearchingState
    {
        /// <summary>
        /// Initial Search State
        /// </summary>
        Initial,
        /// <summary>
        /// The search disabled state
        /// </summary>
        SearchDisabled,
        /// <summary>
        /// Search is Inactive
        /// </summary>
        SearchInactive,
        /// <summary>
        /// Search is active
        /// </summary>
        SearchActive,
        /// <summary>
        /// Searching is active
        /// </summary>
        Searching,
        /// <summary>
        /// Searching is done
        /// </summary>
        SearchDone
    }
}
