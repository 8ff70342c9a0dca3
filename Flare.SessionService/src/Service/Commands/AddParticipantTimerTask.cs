/*
 * Timer task that runs when an add-participant command has waited its set time. invoke first
 * checks the conference, then looks the participant up in the conference's to-be-added list. If
 * the participant is still IN_PROGRESS, the add is treated as timed out. The command's request
 * gets the failure status, the participant is set to FAILED, a conference event is raised, the
 * participant leaves the to-be-added list and an ADD_PARTICIPANT_TIMEOUT response is sent.
 */
using System;

using SparkManager;

using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;

using Flare.SessionService.Interfaces;

using Flare.Framework.Base;



namespace Flare.SessionService.Service.Commands
{
    internal class AddParticipantTimerTask:TimerUtilityTask
    {
        private readonly FlowMessage command;
        private readonly AacConference conference;
        private readonly ConferenceParticipant participantToAdd;
        /// <summary>
        /// Caller-supplied status written to the command's request when the add times out.
        /// </summary>
        private readonly Framework.Enums.SparkResponseStatusType failureStatusType;

        internal AddParticipantTimerTask(SessionService service, FlowMessage command, TimeSpan elapse, IAacConference conference, ConferenceParticipant participantToAdd, Framework.Enums.SparkResponseStatusType failureStatusType)
            : base(service, elapse)
        {
            this.command = command;
            // A null conference stays null after the cast and is handled at the top of invoke.
            this.conference = (AacConference)conference;
            this.participantToAdd = participantToAdd;
            this.failureStatusType = failureStatusType;
        }

        public override void invoke()
                    {
            if (conference == null)
            {
                // Without a conference only the request is unassociated; the command is not
                // destroyed.
                command.SendRequestProcessUpdateNotification(command.CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                return;
            }

            // if conference is no longer in session -> end;
			if (conference.CurrentState == SessionState.WAITING_SESSION_TO_END)
            {
                command.Destroy();
                return;
            }

            // A participant no longer in the to-be-added list is not timed out; the request is
            // only unassociated.
            IParticipant participant = conference.GetParticipantFromToBeAddedList(participantToAdd);
            if (participant == null)
            {
                command.SendRequestProcessUpdateNotification(command.CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                return;
            }
            if (participant.ParticipationState == Framework.Enums.ParticipationState.IN_PROGRESS)
            {
                this.command.CurrentRequest.RequestResponse = this.failureStatusType;
                // The participant's state is updated to FAILED before the participant is removed
                // from the to-be-added list.
                ConferenceParticipantEventArgs args = new ConferenceParticipantEventArgs(this.conference, participant, this.conference.UpdateParticipantState(participant, Framework.Enums.ParticipationState.FAILED));
                this.Service.NotifyConferenceEvent(args);
                this.conference.RemoveParticipantToBeAdded(participant);
                this.conference.HandleCommandRequestResponse(new CommandBaseResponse(this.participantToAdd, Framework.Enums.SparkResponseStatusType.ADD_PARTICIPANT_TIMEOUT));
            }

            // Any state other than IN_PROGRESS skips the timeout handling, but the command is
            // still destroyed.
            command.Destroy();
            return;


        }
    }
}
