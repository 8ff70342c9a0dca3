using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.SessionService.Service.Requests
{
	/// <summary>
	/// The accept message is built in the constructor, so the conference id is read once at
	/// construction, not at send time.
	/// </summary>
	internal class IncomingConferenceAcceptRequest : GenericRequest
	{
		/// <summary>
		/// Creates all the contextual variables for a AcceptIncomingConference request operation.
		/// </summary>
		public IncomingConferenceAcceptRequest(FlowMessage flowMessage, IAacConference conference)
		{
			FlowMessage = flowMessage;
			AcceptConferenceRequest acceptConferenceRequest = new AcceptConferenceRequest
													   {
														   conferenceId = conference.ConferenceId,
														   targetId = MsgId.Auto
													   };
			// Every accept carries exactly one default video entry, so the accept never goes out
			// without video information.
			FillInDefaultVideoInfo(acceptConferenceRequest);
			SparkMessage = acceptConferenceRequest;
		}

		/// <summary>
		/// Sends the AcceptIncomingConference request to Spark.
		/// </summary>
		public override bool SendRequest()
		{
			Engine.SendMessage(SparkMessage);
			FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId, FlowMessageUpdateType.AssociateWithNewRequestId);
			return true;
		}

		/// <summary>
		/// Fills in the standard default video info
		/// </summary>
		private void FillInDefaultVideoInfo(AcceptConferenceRequest msg)
		{
			// A one-element array: receive-only 1280x720 video in window 1, with sessionId -1 and
			// rank and group 0.
			msg.videoInformation = new VideoInformation[1];
			VideoInformation videoInfo = new VideoInformation
			{
				direction = MediaDirection.TYPE.RECVONLY,
				size = new VideoSize
				{
					height = 720,
					width = 1280
				},
				vasRank = 0,
				groupId = 0,
				sessionId = -1,
				windowId = 1
			};
			msg.videoInformation[0] = videoInfo;
		}

	}
}
