using System.Collections.Generic;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;

namespace Flare.SessionService.Interfaces
{
    /// <summary>
    /// Conference that tracks participants to add or merge during promotion from a two-party call.
    /// </summary>
    public interface IAacConference : IConference
    {
        List<IParticipant> ParticipantsToAdd { get; }
        List<IParticipant> ToBeMergedParticipants { get; }
        bool IsP2PPromotionInProgress { get; set; }
        /// <summary>
        /// Starts web collaboration only once escalation finishes.
        /// </summary>
        bool LaunchWebCollabWhenEscalationComplete { get; set; }
        int MaxNumberOfVideoStreams { get; }
        IEnumerable<IConferenceParticipant> ConferenceParticipants { get; }
        /// <summary>
        /// Set when the web collaboration moved to another address while the conference was not
        /// locally moderated.
        /// </summary>
        bool HasCollaborationFailoverOccurred { get; set; }
    }
}
