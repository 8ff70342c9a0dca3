/*
 * Bundles a user's id, contact number, overall IUserPresence and per-channel IChannelPresence
 * list, with a calculated flag.
 */
using System.Collections.Generic;

namespace Flare.PresenceService.Interfaces
{
    public interface IPresenceData
    {
        string UserId { get; set; }
        int ContactNumber { get; set; }
        IUserPresence UserPresence { get; set; }
        List<IChannelPresence> ChannelPresences { get; set; }
        bool IsCalculated { get; set; }
    }
}
