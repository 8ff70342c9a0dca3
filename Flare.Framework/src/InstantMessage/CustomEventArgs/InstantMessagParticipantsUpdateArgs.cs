using System;
using System.Collections.Generic;
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.InstantMessage.CustomEventArgs
{
    /// <summary>
    /// Carries the participants of a session keyed by their chat address.
    /// </summary>
    public class InstantMessagParticipantsUpdateArgs : EventArgs
    {
        public InstantMessagParticipantsUpdateArgs(Dictionary<string, IContact> participants)
        {
            this.Participants = participants;
        }

        public Dictionary<string, IContact> Participants { get; private set; }
    }
}
