/*
 * Carries a single engine message to MessageReceived handlers, such as discovery's.
 */
using System;
namespace SparkManager
{
    public class ReceivedEventArgs : EventArgs
    {
        public readonly BaseMessage msg;

        public ReceivedEventArgs(BaseMessage parsedMsg)
        {
            msg = parsedMsg;
        }
    }
}
