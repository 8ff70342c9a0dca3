/*
 * Immutable event data naming a session, one of its participants and the properties of that
 * participant that changed.
 */
using System;
using System.Collections.Generic;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;

namespace Flare.SessionService.CustomEventArgs
{
    /// <summary>
    /// Carries a participant of a session and which of its properties changed.
    /// </summary>
    public class ParticipantEventArgs : EventArgs
    {
        public ParticipantEventArgs(IFlareSession session, IParticipant participant, IList<ParticipantProperties> modifiedProperties)
        {
            this.Session = session;
            this.Participant = participant;
            // Keeps the caller's list itself, not a copy; a null or empty list is stored as given.
            this.ModifiedProperties = modifiedProperties;
        }

        public IFlareSession Session { get; private set; }

        public IParticipant Participant { get; private set; }

        public IList<ParticipantProperties> ModifiedProperties { get; private set; }
    }
}
