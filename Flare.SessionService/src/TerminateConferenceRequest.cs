/*
 * Builds, at construction, a request to end a conference and marks it pending. SendRequest sends
 * the prebuilt message, associates the flow message with the message's request id and returns
 * true.
 */
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService
{
	internal class TerminateConferenceRequest : GenericRequest
	{
		internal TerminateConferenceRequest(FlowMessage flowMessage, int conferenceId, bool doTerminateNow)
		{
			FlowMessage = flowMessage;
			EndConferenceRequest request = new EndConferenceRequest
			                               	{
			                               		conferenceId = conferenceId,
			                               		dropAllParticipants = doTerminateNow,
			                               		targetId = MsgId.Auto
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
