/*
 * Builds, at construction, a request that changes one conference participant's participation mode
 * to the given participant type. SendRequest sends the prebuilt message, links the flow message to
 * the message's request id and returns true without checking any result.
 */
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService
{
	internal class ParticipantModeChangeRequest : GenericRequest
	{
		internal ParticipantModeChangeRequest(FlowMessage flowMessage, int conferenceId, string engineParticipantId, ConferenceParticipantType.TYPE participantType)
		{
			FlowMessage = flowMessage;
			ChangeParticipantTypeRequest request = new ChangeParticipantTypeRequest
												{
													conferenceId = conferenceId,
													participantId = engineParticipantId,
													participationMode = participantType,
													targetId = MsgId.Auto
												};
			SparkMessage = request;
			// This is set before any send, so RequestResponse can be read as soon as the object
			// exists.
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
