/*
 * Rolls back the first of the two merges in a point-to-point to point-to-point merge. When
 * HasTargetP2PSessionEnded is set, the service processes the target session as ended during the
 * merge. Otherwise the target session and conference are restored, and each source participant is
 * recorded in the target session as INITIATED. The command is destroyed after the rollback.
 */
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Commands;
using Flare.SessionService.Service.Requests;

namespace Flare.SessionService.Service.Commands.MementoReverters
{
    internal class FirstMergeInP2PToP2PMergeMementoReverter : BasicCommandMementoReverter
    {
        private readonly AacConference targetConference;
        private readonly TwoPartySession p2pTarget;
        private readonly TwoPartySession p2pSource;

        /// <summary>
        /// Defaults to false, so the restore branch is taken unless this is set before Execute.
        /// </summary>
        internal bool HasTargetP2PSessionEnded { get; set; }

        internal FirstMergeInP2PToP2PMergeMementoReverter(SessionService service, FlowMessage command, AacConference targetConference, TwoPartySession p2pTarget, TwoPartySession p2pSource)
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
            if (HasTargetP2PSessionEnded)
            {
                service.ProcessSessionEndedDuringMerge(targetConference, p2pTarget, false);
            }
            else
            {
                service.RestoreP2PFromMergeAndRestoreTargetConference(targetConference, p2pTarget, false);
                foreach (IParticipant participant in p2pSource.Participants)
                {
                    service.ApplyNewParticipationState(p2pTarget, participant, ParticipationState.INITIATED);
                }
            }
        }
    }
}
