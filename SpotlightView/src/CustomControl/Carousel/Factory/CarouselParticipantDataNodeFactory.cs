using Flare.AggregatedContactsService.Interfaces;
using Flare.SessionService.Interfaces;
using SpotlightView.CustomControl.Carousel.CustomControl;

namespace SpotlightView.CustomControl.Carousel.Factory
{
    /// <summary>
    /// Builds the data nodes that the carousel shows, from a session participant or from a dialled
    /// address and its contact.
    /// </summary>
    public class CarouselParticipantDataNodeFactory
    {
        /// <summary>
        /// Gets a node filled from the participant.
        /// </summary>
        /// <param name="participant">The session participant.</param>
        /// <param name="isManagedByLocalModerator">Whether the local user moderates the session.</param>
        /// <param name="isSelected">Whether the node starts selected.</param>
        public DataNode GetCarouselParticipantDataNode(IParticipant participant, bool isManagedByLocalModerator, bool isSelected)
        {
            DataNode node = new DataNode();
            if (participant != null && participant.ContactReference != null)
            {
                node.Update(participant.ContactReference);
            }
            node.Update(participant);
            node.IsManagedByLocalModerator = isManagedByLocalModerator;
            node.IsSelected = isSelected;
            return node;
        }

        /// <summary>
        /// Gets a node for an address being dialled into the session.
        /// </summary>
        /// <param name="uriToDial">The address dialled.</param>
        /// <param name="contact">The contact of that address, or null.</param>
        /// <param name="isManagedByLocalModerator">Whether the local user moderates the session.</param>
        public DataNode GetCarouselParticipantDataNode(string uriToDial, IContact contact, bool isManagedByLocalModerator)
        {
            // Uri is set before Contact, because the contact setter matches the phone type against it.
            DataNode node = new DataNode();
            node.Uri = uriToDial ?? string.Empty;
            if (contact != null)
            {
                node.Contact = contact;
                node.Update(contact);
                node.ImageUri = contact.ImageUri;
            }
            else
            {
                node.FirstName = uriToDial;
            }
            node.IsManagedByLocalModerator = isManagedByLocalModerator;
            node.IsConnecting = true;
            return node;
        }
    }
}
