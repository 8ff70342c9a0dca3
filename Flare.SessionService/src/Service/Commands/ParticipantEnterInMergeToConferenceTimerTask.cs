/*
 * Timer task that treats a merge of a two-party session into a conference as failed when it fires.
 * Unless the target conference is null or already ending, invoke sets the command's failure status
 * and has the MergeP2PToConferenceCommand notify failure for the session. It then asks the service
 * to restore the session and the target conference, and destroys the command.
 */
using System;
using Flare.Framework.Base;

namespace Flare.SessionService.Service.Commands
{
    internal  class ParticipantEnterInMergeToConferenceTimerTask : TimerUtilityTask
    {
        private readonly FlowMessage command;
     
        private readonly AacConference targetConference;

        private readonly TwoPartySession p2pSession;

        private readonly Framework.Enums.SparkResponseStatusType failureStatusType;

        internal  ParticipantEnterInMergeToConferenceTimerTask(SessionService service, FlowMessage command, TimeSpan elapse, AacConference targetConference, TwoPartySession p2pSession, Framework.Enums.SparkResponseStatusType failureStatusType)
            : base(service, elapse)
        {
            this.service = service;
            this.elapse = elapse;
            this.command = command;
            this.targetConference = targetConference;
            this.p2pSession = p2pSession;
            this.failureStatusType = failureStatusType;
        }

        public override void invoke()
        {
            if (targetConference == null)
            {
                // A null target only unassociates the request; the command is not destroyed.
                command.SendRequestProcessUpdateNotification(command.CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                return;
            }

			if (targetConference.CurrentState == Enums.SessionState.WAITING_SESSION_TO_END)
            {
                command.Destroy();
                return;
            }

            // From here the outcome is failure with no further check. The command must be a
            // MergeP2PToConferenceCommand, or the cast below throws InvalidCastException.
            command.CurrentRequest.RequestResponse = this.failureStatusType;
            ((MergeP2PToConferenceCommand)command).NotifyFailure(p2pSession);
            
            service.RestoreP2PFromMergeAndRestoreTargetConference(targetConference, p2pSession, true);
            
            command.Destroy();
            return;
        }
    }
}
