using System;
using System.Collections.Generic;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;

namespace Flare.SessionService.CustomEventArgs
{
    /// <summary>
    /// Carries a conference participant and which of its properties changed.
    /// </summary>
    public class ConferenceParticipantEventArgs : EventArgs
    {
        public ConferenceParticipantEventArgs(IFlareSession session, IParticipant participant, List<ConferenceParticipantProperties> modifiedProperties)
        {
            this.Session = session;
            this.Participant = participant as IConferenceParticipant;
            this.ModifiedProperties = modifiedProperties;
        }

        public IFlareSession Session { get; private set; }

        /// <summary>
        /// The participant as a conference participant (participants of a conference always are).
        /// </summary>
        public IConferenceParticipant Participant { get; private set; }

        public IEnumerable<ConferenceParticipantProperties> ModifiedProperties { get; private set; }
    }
}
