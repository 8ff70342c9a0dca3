/*
 * Rolls back a failed conference creation while a point-to-point session was being promoted. The
 * session's own participants are marked failed. The participants the conference was about to add
 * are recorded against that session as INITIATED. The escalation flag is then cleared and the
 * session moves to FAILED before a SESSION_MERGE_FAILED response is raised for it; the command is
 * destroyed last.
 */
using System.Collections.Generic;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Service.Commands;
using Flare.SessionService.Service.Response;
using Flare.Framework.Enums;
using Flare.Framework.Base;
using Flare.SessionService.Service.Requests;

namespace Flare.SessionService.Service.Commands.MementoReverters
{
    internal class CreateConferenceInPromoteP2PToConferenceMementoReverter : CreateAACAdHocConferenceMementoReverter
    {
        private readonly TwoPartySession p2pToPromote;

        internal CreateConferenceInPromoteP2PToConferenceMementoReverter(SessionService service, FlowMessage command, AacConference conference, TwoPartySession p2pToPromote)
            : base(service, command, conference)
        {
            this.p2pToPromote = p2pToPromote;
        }

        public override void Execute()
        {
            NotifyFailure();
            base.Execute();
        }

        private void NotifyFailure()
        {
            foreach (IParticipant participant in p2pToPromote.Participants)
            {
                service.ApplyNewParticipationState(p2pToPromote, participant, ParticipationState.FAILED);
            }

            // These participants come from the conference's pending-add list, but their state is
            // applied in p2pToPromote.
            foreach (IParticipant participant in conference.ParticipantsToAdd)
            {
                service.ApplyNewParticipationState(p2pToPromote, participant, ParticipationState.INITIATED);
            }

            // Reset the escalation flag
            p2pToPromote.IsBeingEscalated = false;

            service.ChangeState(p2pToPromote, SessionState.FAILED);
            Dictionary<object, SparkResponseStatusType> responseObject = new Dictionary<object, SparkResponseStatusType>();
            service.SparkResponseReceived(p2pToPromote, SparkResponseStatusType.SESSION_MERGE_FAILED, responseObject);
        }
    }
}
