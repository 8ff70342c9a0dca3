/*
 * Rolls back a failed transfer between two point-to-point sessions using only the first
 * participant of each. The transferee participant is set INITIATED in the target session and
 * FAILED in its own, and the target participant is set FAILED in the target session. Each step is
 * skipped when its session has no participants. Execute does not call base.Execute, so the command
 * is not destroyed here.
 */
using System.Linq;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Commands;
using Flare.Framework.Enums;

namespace Flare.SessionService.Service.Commands.MementoReverters
{
    internal class TransferP2PtoP2PMementoReverter : BasicCommandMementoReverter
    {
        private TwoPartySession transfereeSession;
        private TwoPartySession targetSession;

        public TransferP2PtoP2PMementoReverter(SessionService sessionService, FlowMessage command, TwoPartySession transfereeSession, TwoPartySession targetSession)
            : base(sessionService, command)
        {
            this.transfereeSession = transfereeSession;
            this.targetSession = targetSession;
        }

        public override void Execute()
        {
            // FirstOrDefault yields null for an empty participant list, which the checks below
            // rely on.
            IParticipant transfereeParticipant = transfereeSession.Participants.FirstOrDefault();
            IParticipant targetParticipant = targetSession.Participants.FirstOrDefault();

            if (transfereeParticipant != null)
            {
                service.ApplyNewParticipationState(targetSession, transfereeParticipant, ParticipationState.INITIATED);
                service.ApplyNewParticipationState(transfereeSession, transfereeParticipant, ParticipationState.FAILED);
            }

            if (targetParticipant != null)
            {
                service.ApplyNewParticipationState(targetSession, targetParticipant, ParticipationState.FAILED);
            }
        }
    }
}
