using System;
using Flare.InstantMessage.Interfaces;

namespace Flare.InstantMessageService
{
    /// <summary>
    /// One chat message as the client keeps it. The service fills it from the engine's message;
    /// it lives in this namespace because the name InstantMessage alone binds to the namespace
    /// Flare.InstantMessage everywhere else under Flare.
    /// </summary>
    public class InstantMessage : IInstantMessage
    {
        public string Content { get; set; }

        public string FormattedContent { get; set; }

        public bool IsIncoming { get; set; }

        public bool IsOffline { get; set; }

        public string From { get; set; }

        public string To { get; set; }

        public DateTime Time { get; set; }

        public string SessionId { get; set; }

        public bool IsError { get; set; }
    }
}
