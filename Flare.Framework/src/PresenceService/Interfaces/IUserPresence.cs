/*
 * One contact's overall presence: state, channel and message. It has the same shape as
 * IChannelPresence but uses UserPresenceState for the state.
 */
using DalteRix.Client.Library.Enumerations;
using Flare.PresenceService.Enums;

namespace Flare.PresenceService.Interfaces
{
    public interface IUserPresence
    {
        string ContactId { get; set; }
        UserPresenceState State { get; set; }
        CommunicationChannel Channel { get; set; }
        string Message { get; set; }
    }
}
