/*
 * Builds, at construction, one request that mutes or unmutes one or more conference participants,
 * given by their engine ids, all in a single message. SendRequest sends it and then associates the
 * flow message with its request id.
 */
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService
{
	internal class MuteConferenceParticipantRequest : GenericRequest
	{
		internal MuteConferenceParticipantRequest(FlowMessage flowMessage, int conferenceId, string[] engineParticipantIds, bool doEnableMute)
		{
			FlowMessage = flowMessage;
			MuteParticipantRequest request = new MuteParticipantRequest
												{
													conferenceId = conferenceId,
													participantIds = engineParticipantIds,
													muteState = doEnableMute,
													targetId = MsgId.Auto,
                                                    mediaType = MediaType.TYPE.AUDIO
												};
			SparkMessage = request;
			RequestResponse = SparkResponseStatusType.RequestPendingNotification;
		}

		public override bool SendRequest()
		{
			Engine.SendMessage(SparkMessage);
			FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId, FlowMessageUpdateType.AssociateWithNewRequestId);
			return true;
		}
	}
}
