/*
 * Timer task for a merge into a cached conference that has not completed in time. If the target
 * conference exists and is not ending, invoke asks the service to restore the two-party session
 * and end the cached conference, then destroys the sub-command. A null or ending target only
 * destroys the sub-command. No failure status is written to any request.
 */
using System;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;

namespace Flare.SessionService.Service.Commands
{
    internal class ParticipantEnteredInMergeToCachedConferenceTimerTask:TimerUtilityTask
    {
        private FlowMessage subCommand;

        private readonly AacConference targetConference;

        private readonly TwoPartySession p2pSession;

        internal ParticipantEnteredInMergeToCachedConferenceTimerTask(SessionService service, FlowMessage subCommand, TimeSpan elapse, AacConference targetConference, TwoPartySession p2pSession)
            : base(service, elapse)
        {
            this.service = service;
            this.elapse = elapse;
            this.subCommand = subCommand;
            this.targetConference = targetConference;
            this.p2pSession = p2pSession;
        }

        public override void invoke()
        {
            if (targetConference == null)
            {
                // Here a null target destroys the sub-command instead of unassociating its
                // request.
                subCommand.Destroy();
                return;
            }

            // if conference is no longer in session -> end;
			if (targetConference.CurrentState == SessionState.WAITING_SESSION_TO_END)
            {
                subCommand.Destroy();
                return;
            }


            service.RestoreP2PFromMoveToConferenceAndEndCachedConference(targetConference, p2pSession, true);

            subCommand.Destroy();
            return;

        }

    }
}
