/*
 * Rolls back a failed conference creation during a merge of two point-to-point sessions. Target
 * participants are marked failed, and each source participant is set INITIATED in the target
 * session and FAILED in its own. Both escalation flags are then cleared and both sessions move to
 * FAILED. Next, a CREATE_ADHOC_SESSION_FAILED response is raised against the target session. The
 * base class destroys the command only after all of this notification.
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
    internal class CreateConferenceInMergeP2PToP2PMementoReverter : CreateAACAdHocConferenceMementoReverter
    {
        private readonly TwoPartySession p2pTarget;
        private readonly TwoPartySession p2pSource;

        internal CreateConferenceInMergeP2PToP2PMementoReverter(SessionService service, FlowMessage command, AacConference conference, TwoPartySession p2pTarget, TwoPartySession p2pSource)
            : base(service, command, conference)
        {
            this.p2pTarget = p2pTarget;
            this.p2pSource = p2pSource;
        }

        public override void Execute()
        {
            NotifyFailure();
            base.Execute();
        }

        private void NotifyFailure()
        {
            foreach (IParticipant participant in p2pTarget.Participants)
            {
                service.ApplyNewParticipationState(p2pTarget, participant, ParticipationState.FAILED);
            }

            foreach (IParticipant participant in p2pSource.Participants)
            {
                // The source participant is recorded against the target session before it is
                // failed in the source session.
                service.ApplyNewParticipationState(p2pTarget, participant, ParticipationState.INITIATED);
                service.ApplyNewParticipationState(p2pSource, participant, ParticipationState.FAILED);
            }

            // Reset the escalation flags
            p2pTarget.IsBeingEscalated = false;
            p2pSource.IsBeingEscalated = false;

            service.ChangeState(p2pTarget, SessionState.FAILED);
            service.ChangeState(p2pSource, SessionState.FAILED);
            // The response map is passed empty, so no per-object status accompanies this failure.
            Dictionary<object, SparkResponseStatusType> responseObject = new Dictionary<object, SparkResponseStatusType>();
            service.SparkResponseReceived(p2pTarget, SparkResponseStatusType.CREATE_ADHOC_SESSION_FAILED, responseObject);
        }
    }
}
