using System;

namespace Flare.CallHistory.CustomEventArgs
{
    /// <summary>
    /// Carries no data; the event itself signals that the call history was deleted.
    /// </summary>
    public class HistoryDeletedEventArgs : EventArgs
    {
    }
}
