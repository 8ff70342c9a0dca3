/*
 * Invites a participant into a conference. Unlike the requests built in their constructors, this
 * message is assembled only when SendRequest runs. The conference id, the participant's engine id
 * (sent as the phone number) and the service's dialing-rules setting are therefore read at send
 * time, not at construction.
 */
using Flare.Framework.Base;
using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.SessionService.Service.Requests
{
	internal class FlareAddParticipantRequest : GenericRequest
	{
		private readonly IParticipant participantToInvite;
		private readonly IAacConference conference;

		public FlareAddParticipantRequest(FlowMessage flowMessage, IAacConference conference, IParticipant participant)
		{
			FlowMessage = flowMessage;
			this.conference = conference;
			participantToInvite = participant;
		}

		public override bool SendRequest()
		{
			AddParticipantRequest request = new AddParticipantRequest
							   {
								   conferenceId = conference.ConferenceId,
								   phoneNumber = participantToInvite.EngineParticipantId,
								   targetId = MsgId.Auto,
								   applyDialingRules = FlowMessage.Service.DialingRulesEnabled,
								   applyDialingRulesSpecified = true
							   };
			SparkMessage = request;
			Engine.SendMessage(SparkMessage);
			FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId, FlowMessageUpdateType.AssociateWithNewRequestId);
			return true;
		}
	}
}
