namespace DalteRix.Modules.Views.Compact.Fan.Content.Contacts.Entities
{
    /// <summary>
    /// The content of a row of the contacts list.
    /// </summary>
    public class ContactItem
    {
    }
}
