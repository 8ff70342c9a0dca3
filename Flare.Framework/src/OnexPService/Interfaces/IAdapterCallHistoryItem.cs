/*
 * One call-history record: ids, AdapterCallType, call count, timestamp, dialback number, calling
 * party name, tag and integer duration, plus participant contacts and flags for incoming, missed
 * and conference. Every member is settable.
 */
using System;
using System.Collections.Generic;
using Flare.AggregatedContactsService.Interfaces;
using Flare.OnexPService.Enums;

namespace Flare.OnexPService.Interfaces
{
    public interface IAdapterCallHistoryItem
    {
        UInt32 IdField { get; set; }
        string MonitorCrossRefIDField { get; set; }
        AdapterCallType Call_typeField { get; set; }
        int Number_of_callsField { get; set; }
        DateTime Call_timestampField { get; set; }
        string Dialback_numberField { get; set; }
        string Calling_party_nameField { get; set; }
        string TagField { get; set; }
        Int32 DurationField { get; set; }
        List<IContact> Participants { get; set; }
        bool IsIncoming { get; set; }
        bool IsMissed { get; set; }
        bool IsConference { get; set; }
    }
}
