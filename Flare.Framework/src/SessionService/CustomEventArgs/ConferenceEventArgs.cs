/*
 * Event data pairing a conference with the list of its changed properties. The constructor throws
 * ArgumentNullException when either argument is null, so handlers can rely on both being set. The
 * list may still be empty, and it is kept as the same reference that was passed in.
 */
using System;
using System.Collections.Generic;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;

namespace Flare.SessionService.CustomEventArgs
{
    public class ConferenceEventArgs : EventArgs
    {
        private readonly IAacConference session;
        private readonly List<ConferenceProperties> modifiedProperties;

        public IAacConference Session
        {
            get { return session; }
        }

        public List<ConferenceProperties> ModifiedProperties
        {
            get { return modifiedProperties; }
        }

        public ConferenceEventArgs(IAacConference session, List<ConferenceProperties> modifiedProperties)
        {
            if (session == null)
            {
                throw new System.ArgumentNullException("session");
            }

            if (modifiedProperties == null)
            {
                throw new System.ArgumentNullException("modifiedProperties");
            }

            this.session = session;
            this.modifiedProperties = modifiedProperties;
        }
    }
}
