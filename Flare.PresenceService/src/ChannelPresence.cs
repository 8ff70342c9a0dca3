using Flare.AggregatedContactsService.Enums;
using Flare.PresenceService.Enums;
using Flare.PresenceService.Interfaces;

namespace Flare.PresenceService
{
    /// <summary>
    /// Presence for one contact on one channel, as reported by the engine.
    /// </summary>
    class ChannelPresence : IChannelPresence
    {
        #region Interface IChannelPresence Members

        public string ContactId { get; set; }

        public ChannelPresenceState State { get; set; }

        public CommunicationChannel Channel { get; set; }

        public string Message { get; set; }

        #endregion
    }
}
