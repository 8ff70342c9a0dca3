/*
 * Builds a conference-attribute change that switches entry and exit tones on or off, once, when
 * the object is created. SendRequest then passes that prebuilt message to the engine and reports
 * the message's request id to the owning flow message so the two stay linked.
 */
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService
{
	internal class EntryExitToneToggleRequest : GenericRequest
	{
		internal EntryExitToneToggleRequest(FlowMessage flowMessage, int conferenceId, bool doEnableEntryExitTone)
		{
			FlowMessage = flowMessage;
			ChangeConferenceAttributeRequest request = new ChangeConferenceAttributeRequest
												{
													conferenceId = conferenceId,
													enableEntryExitTonesSpecified = true,
													enableEntryExitTones = doEnableEntryExitTone,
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
