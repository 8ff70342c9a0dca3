using System;
using System.Collections.Generic;

namespace Flare.CallHistory.CustomEventArgs
{
    /// <summary>
    /// Carries the engine ids of the call history entries that were deleted.
    /// </summary>
    public class HistoryEntriesDeletedEventArgs : EventArgs
    {
        public List<int> HistoryId { get; set; }
    }
}
