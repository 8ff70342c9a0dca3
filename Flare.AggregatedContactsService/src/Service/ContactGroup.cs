namespace Flare.AggregatedContactsService.Service
{
    using System.Collections.Generic;

    using Flare.AggregatedContactsService.Interfaces;
    using Flare.Framework.Interfaces;

    /// <summary>
    /// Implements <see cref="IContactGroup"/>.
    /// </summary>
    public class ContactGroup : IContactGroup
    {
        /// <summary>
        /// The group members.
        /// </summary>
        private readonly List<IContact> groupMembers;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContactGroup"/> class.
        /// </summary>
        /// <param name="contacts">
        /// The members of the group.
        /// </param>
        public ContactGroup(IList<IContact> contacts)
        {
            // The incoming contacts are copied into a list of our own, so later changes to the
            // caller's list do not affect the group; a null list throws.
            this.groupMembers = new List<IContact>();
            this.groupMembers.AddRange(contacts);
        }

        /// <summary>
        /// Gets the list of <see cref="IContact"/> objects which
        /// constitute the members of this contact group.
        /// </summary>
        public IList<IContact> Members
        {
            get
            {
                // This returns the internal list itself, so callers who change it change the
                // group's members.
                return this.groupMembers;
            }
        }
    }
}
