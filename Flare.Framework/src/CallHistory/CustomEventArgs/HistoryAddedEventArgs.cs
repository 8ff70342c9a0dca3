using System;
using Flare.CallHistory.Interfaces;

namespace Flare.CallHistory.CustomEventArgs
{
    /// <summary>
    /// Carries the call history entry that was added.
    /// </summary>
    public class HistoryAddedEventArgs : EventArgs
    {
        public IHistoryItem HistoryItem { get; set; }
    }
}
