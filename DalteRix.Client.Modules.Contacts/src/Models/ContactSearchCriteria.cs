using DalteRix.Client.Modules.Contacts.Enumerations;

namespace DalteRix.Client.Modules.Contacts.Models
{
    /// <summary>
    /// The text and the mode of one contact search, as the fan header passes them on when a
    /// search starts.
    /// </summary>
    public class ContactSearchCriteria
    {
        public ContactSearchCriteria(string searchText, SearchMode searchMode)
        {
            this.SearchText = searchText;
            this.SearchMode = searchMode;
        }

        /// <summary>
        /// Gets the search text as typed, untrimmed.
        /// </summary>
        public string SearchText { get; private set; }

        /// <summary>
        /// Gets the mode the search runs in.
        /// </summary>
        public SearchMode SearchMode { get; private set; }
    }
}
