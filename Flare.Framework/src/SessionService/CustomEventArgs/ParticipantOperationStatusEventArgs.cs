/*
 * Immutable event data reporting how an operation on one participant of a session ended: the
 * operation tried and the error it ended with.
 */
using System;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;

namespace Flare.SessionService.CustomEventArgs
{
    /// <summary>
    /// Carries the outcome of an operation on a participant of a session.
    /// </summary>
    public class ParticipantOperationStatusEventArgs : EventArgs
    {
        public ParticipantOperationStatusEventArgs(IFlareSession session, IParticipant participant, ParticipantOperation operation, ParticipantError error)
        {
            this.Session = session;
            this.Participant = participant;
            this.Operation = operation;
            // Error is kept as given; this class offers no HasError test, so any success check is
            // done by comparing Error.
            this.Error = error;
        }

        public IFlareSession Session { get; private set; }

        public IParticipant Participant { get; private set; }

        public ParticipantOperation Operation { get; private set; }

        public ParticipantError Error { get; private set; }
    }
}
