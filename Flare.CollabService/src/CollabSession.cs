using System;
using Flare.Framework.Interfaces;
using Flare.SessionService.Interfaces;

namespace Flare.Services.CollabService.Service
{
    /// <summary>
    /// The collaboration state the collab service keeps for one session.
    /// </summary>
    public class CollabSession : ICollabSession
    {
        public CollabSession(IFlareSession session)
        {
            this.Session = session;
        }

        /// <summary>
        /// Carries the state of an earlier entry over to a new session object (a conference that
        /// replaced the session keeps its collaboration state); a null entry gives a fresh state.
        /// </summary>
        public CollabSession(IFlareSession session, CollabSession previous)
            : this(session)
        {
            if (previous != null)
            {
                this.CollabUri = previous.CollabUri;
                this.IsCollabAvailable = previous.IsCollabAvailable;
                this.HasSessionDisabledCollab = previous.HasSessionDisabledCollab;
                this.IsCollabActive = previous.IsCollabActive;
                this.IsLocallyConnected = previous.IsLocallyConnected;
            }
        }

        public IFlareSession Session { get; set; }

        public Uri CollabUri { get; set; }

        public bool IsCollabAvailable { get; set; }

        public bool HasSessionDisabledCollab { get; set; }

        public bool IsCollabActive { get; set; }

        public bool IsLocallyConnected { get; set; }
    }
}
