/*
 * Declares a call-history service that exposes its items as a List. It offers methods to request
 * call logs, reset and change service references, and events for additions, two kinds of deletion,
 * clearing, readiness and server status.
 */
using System.Collections.Generic;
using System;
using Flare.CallHistory.Interfaces;
using Flare.CallHistory.CustomEventArgs;
using Flare.Framework.CustomEventArgs;

namespace Flare.CallHistoryService.Interfaces
{
    public interface ICallHistoryService
    {
        event EventHandler<HistoryAddedEventArgs> HistoryAdded;
        event EventHandler HistoryCleared;
        event EventHandler HistoryReady;
        event EventHandler<ServerStatusUpdatedEventArgs> CallHistoryServerStatusUpdated;
        event EventHandler<HistoryDeletedEventArgs> HistoryDeleted;
        event EventHandler<HistoryEntriesDeletedEventArgs> HistoryEntriesDeleted;

        List<IHistoryItem> CallHistoryItems { get; }

        void RequestCallLogs();

        void Reset();
        
        void ChangeServiceReferences();
    }
}
