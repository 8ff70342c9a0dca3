using Flare.AggregatedContactsService.Interfaces;

namespace CommonViews.Models
{
    /// <summary>
    /// The payload of a contact dragged onto a drop target.
    /// </summary>
    public class ContactDragData
    {
        public ContactDragData(IContact contact)
        {
            this.Contact = contact;
        }

        public IContact Contact { get; private set; }
    }
}
