/*
 * Builds, at construction, a conference-attribute change that sets or clears the conference lock,
 * with the lock value flagged as specified. SendRequest sends the prebuilt message, links the flow
 * message to that message's request id and returns true.
 */
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService
{
	internal class LockRequest : GenericRequest
	{
		internal LockRequest(FlowMessage flowMessage, int conferenceId, bool locked)
		{
			FlowMessage = flowMessage;
			ChangeConferenceAttributeRequest request = new ChangeConferenceAttributeRequest
												{
													conferenceId = conferenceId,
													enableLockSpecified = true,
													enableLock = locked,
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
