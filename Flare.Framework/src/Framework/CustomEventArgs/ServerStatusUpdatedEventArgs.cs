using System;

namespace Flare.Framework.CustomEventArgs
{
    /// <summary>
    /// Carries the new state of the link to a server.
    /// </summary>
    public class ServerStatusUpdatedEventArgs : EventArgs
    {
        public ServerStatusUpdatedEventArgs(ServerLinkState serverLinkState)
        {
            this.ServerLinkState = serverLinkState;
        }

        public ServerLinkState ServerLinkState { get; private set; }
    }
}
