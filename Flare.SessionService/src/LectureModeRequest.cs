/*
 * Follows the same pattern as the other conference-attribute requests. The constructor fills a
 * ChangeConferenceAttributeRequest that carries only the lecture-mode value and its Specified
 * flag. SendRequest sends it and associates the flow message with the message's request id.
 */
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService
{
	/// <summary>
	/// Encapsulated request to set lecture mode on/off
	/// </summary>
	internal class LectureModeRequest : GenericRequest
	{
		internal LectureModeRequest(FlowMessage flowMessage, int conferenceId, bool lectureEnabled)
		{
			FlowMessage = flowMessage;
			ChangeConferenceAttributeRequest request = new ChangeConferenceAttributeRequest
												{
													conferenceId = conferenceId,
													lectureModeSpecified = true,
													lectureMode = lectureEnabled,
													targetId = MsgId.Auto
												};
			SparkMessage = request;
			RequestResponse = SparkResponseStatusType.RequestPendingNotification;
		}

		public override bool SendRequest()
		{
			Engine.SendMessage(SparkMessage);
			// This runs after SendMessage, so the request id passed on is whatever the message
			// holds once it has been sent.
			FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId, FlowMessageUpdateType.AssociateWithNewRequestId);
			return true;
		}
	}
}
