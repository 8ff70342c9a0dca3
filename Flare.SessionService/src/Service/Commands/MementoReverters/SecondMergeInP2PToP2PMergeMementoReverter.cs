/*
 * Rolls back the second merge of a point-to-point to point-to-point merge, which moves the source
 * session into the conference. If the source has ended, its participants are recorded in the
 * target session as INITIATED and the service processes the source as ended during the merge.
 * Otherwise the source is restored and the cached conference is ended with notification. Both
 * flags default to false, and the command is destroyed after the rollback.
 */
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Commands;
using Flare.SessionService.Service.Requests;

namespace Flare.SessionService.Service.Commands.MementoReverters
{
    internal class SecondMergeInP2PToP2PMergeMementoReverter : BasicCommandMementoReverter
    {
        private readonly AacConference targetConference;
        private readonly TwoPartySession p2pTarget;
        private readonly TwoPartySession p2pSource;

        internal bool HasSourceP2PSessionEnded { get; set; }
        internal bool HasFirstMergeSucceeded { get; set; }

        internal SecondMergeInP2PToP2PMergeMementoReverter(SessionService service, FlowMessage command, AacConference targetConference, TwoPartySession p2pTarget, TwoPartySession p2pSource)
            : base(service, command)
        {
            this.targetConference = targetConference;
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
            if (HasSourceP2PSessionEnded)
            {
                foreach (IParticipant participant in p2pSource.Participants)
                {
                    service.ApplyNewParticipationState(p2pTarget, participant, ParticipationState.INITIATED);
                }

                // The last argument is true only when the first merge did not succeed, e.g.
                // HasFirstMergeSucceeded false gives true.
                service.ProcessSessionEndedDuringMerge(targetConference, p2pSource, !HasFirstMergeSucceeded);
            }
            else
            {
                service.RestoreP2PFromMoveToConferenceAndEndCachedConference(targetConference, p2pSource, true);
            }
        }
    }
}
