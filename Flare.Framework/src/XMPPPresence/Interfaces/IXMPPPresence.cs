using Flare.AggregatedContactsService.Enums;

namespace Flare.XMPPPresence.Interfaces
{
    /// <summary>
    /// This interface defines bill of rights of XMPP Presence module.
    /// </summary>
    public interface IXMPPPresence
    {
        /// <summary>
        /// Message and PresenceMessage are separate settable strings; check which one an
        /// implementation publishes.
        /// </summary>
        ChannelPresenceState PresenceStatus { get; set; }
        string Message { get; set; }
        string PresenceMessage { get; set; }
        string UserId { get; set; }
        string JabberId { get; set; }
        string From { get; set; }
        string To { get; set; }
    }
}
