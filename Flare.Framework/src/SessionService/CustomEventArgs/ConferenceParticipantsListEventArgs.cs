/*
 * Event data naming a conference session and the participants who entered or exited it, with each
 * list narrowed to conference participants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flare.SessionService.Interfaces;

namespace Flare.SessionService.CustomEventArgs
{
    /// <summary>
    /// Carries the participants who entered or exited a conference; the other list is null.
    /// </summary>
    public class ConferenceParticipantsListEventArgs : EventArgs
    {
        public ConferenceParticipantsListEventArgs(IFlareSession session, List<IParticipant> enteredParticipants, List<IParticipant> exitedParticipants)
        {
            this.Session = session;
            // OfType drops any entry that is not an IConferenceParticipant, nulls included, and
            // ToList builds a new list; for example, three entered participants of which one is
            // plain give a list of two, and a null input stays null.
            this.EnteredParticipants = enteredParticipants == null ? null : enteredParticipants.OfType<IConferenceParticipant>().ToList();
            this.ExitedParticipants = exitedParticipants == null ? null : exitedParticipants.OfType<IConferenceParticipant>().ToList();
        }

        public IFlareSession Session { get; private set; }

        public List<IConferenceParticipant> EnteredParticipants { get; private set; }

        public List<IConferenceParticipant> ExitedParticipants { get; private set; }
    }
}
