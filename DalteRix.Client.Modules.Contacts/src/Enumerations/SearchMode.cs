namespace DalteRix.Client.Modules.Contacts.Enumerations
{
    /// <summary>
    /// Specifies the contact search mode.
    /// </summary>
    public enum SearchMode
    {
        /// <summary>
        /// local search mode
        /// </summary>
        Local,
        /// <summary>
        /// enterprise search mode
        /// </summary>
        Enterprise,
        /// <summary>
        /// system search mode
        /// </summary>
        System,
        /// <summary>
        /// personal search mode
        /// </summary>
        Personal,
    }
}
