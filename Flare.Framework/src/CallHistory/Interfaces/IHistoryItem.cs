/*
 * Read-only view of one call-history entry: its participants, start time and duration, and its
 * direction, missed and conference flags. It also carries a far-end address, a display name, a
 * call count, and capabilities that say whether that count may be shown.
 */
using System.Collections.Generic;
using System;
using Flare.AggregatedContactsService.Interfaces;
using Flare.CallHistory.CustomEventArgs;

namespace Flare.CallHistory.Interfaces
{
    public interface IHistoryItem
    {
        List<IContact> Participants { get; }
        
        DateTime StartTime { get; }
        
        ulong Duration { get; }

        //incoming,outgoing or conference
        string CallType { get; }

        bool IsIncoming { get; }

        bool IsMissed { get; }

        bool IsConference { get; }

        string FarEndAddress { get; }

        string DisplayName { get; }

        int SparkId { get; }

        int NumberOfCalls { get; }

        CallHistoryCapabilities CallHistoryCapabilities { get; }
    }
}
