/*
 * Presence of one contact on one CommunicationChannel: a ChannelPresenceState and a message, all
 * settable.
 */
using Flare.AggregatedContactsService.Enums;
using Flare.PresenceService.Enums;
namespace Flare.PresenceService.Interfaces
{
    public interface IChannelPresence
    {
        string ContactId { get; set; }
        ChannelPresenceState State { get; set; }
        CommunicationChannel Channel { get; set; }
        string Message { get; set; }
    }
}
