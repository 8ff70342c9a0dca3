/*
 * One instant message: plain and formatted content, sender and recipient, time, owning session id,
 * and flags for incoming, offline and error.
 */
using System;

namespace Flare.InstantMessage.Interfaces
{
    public interface IInstantMessage
    {
        string Content { get; set; }
        string FormattedContent { get; set; }
        bool IsIncoming { get; set; }
        bool IsOffline { get; set; }
        string From { get; set; }
        string To { get; set; }
        DateTime Time { get; set; }
        string SessionId { get; set; }
        bool IsError { get; set; }
    }
}
