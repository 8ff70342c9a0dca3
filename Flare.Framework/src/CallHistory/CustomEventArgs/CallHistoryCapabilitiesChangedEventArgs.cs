/*
 * An empty event argument type: raising it signals a change, and it carries no data.
 */
using System;

namespace Flare.CallHistory.CustomEventArgs
{
    class CallHistoryCapabilitiesChangedEventArgs : EventArgs
    {
        public CallHistoryCapabilitiesChangedEventArgs()
        {

        }
    }
}
