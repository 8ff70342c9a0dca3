namespace DalteRix.Client.Modules.Contacts.Enumerations
{
    /// <summary>
    /// Specifies if a contact need to be added to/deleted from the contact list.
    /// </summary>
    public enum ContactOperation
    {
        /// <summary>
        /// Used for initializing the Contact Operation.
        /// </summary>
        None,
        
        /// <summary>
        /// Adds the contact to the contact list.
        /// </summary>
        Add,

        /// <summary>
        /// Deletes the contact from the contact list.
        /// </summary>
        Delete,

        /// <summary>
        /// Used for tracking the add contact failed event.
        /// </summary>
        AddFailed,

        /// <summary>
        /// Used for tracking the delete contact failed event.
        /// </summary>
        DeleteFailed
    }
}
