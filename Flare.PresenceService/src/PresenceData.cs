/*
 * Holds one presence snapshot, either the user's own or a contact's, which the presence service
 * fills from engine data and hands to listeners. The overall state sits in UserPresence and the
 * per-channel entries sit in ChannelPresences.
 */
using System.Collections.Generic;
using Flare.PresenceService.Interfaces;

namespace Flare.PresenceService
{
    /// <summary>
    /// A user's overall presence with its per-channel entries, as reported by the engine.
    /// </summary>
    class PresenceData : IPresenceData
    {
        public PresenceData()
        {
            // An empty list lets callers add entries straight away and lets ToString read Count
            // without a null check.
            this.ChannelPresences = new List<IChannelPresence>();
        }

        #region Interface IPresenceData Members

        public string UserId { get; set; }

        public int ContactNumber { get; set; }

        public IUserPresence UserPresence { get; set; }

        public List<IChannelPresence> ChannelPresences { get; set; }

        public bool IsCalculated { get; set; }

        #endregion

        public override string ToString()
        {
            // When UserPresence is null, State and Message print as empty text.
            return string.Format("UserId={0}, State={1}, Message={2}, IsCalculated={3}, Channels={4}", this.UserId,
                this.UserPresence == null ? null : this.UserPresence.State.ToString(),
                this.UserPresence == null ? null : this.UserPresence.Message, this.IsCalculated, this.ChannelPresences.Count);
        }
    }
}
