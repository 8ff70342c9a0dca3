/*
 * Moves an existing two-party session into a target conference. Both objects are stored at
 * construction. SendRequest sets the pending status, builds the message from the conference id and
 * the session's connection id, sends it and links the flow message to its request id.
 */
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService.Service.Requests
{
	internal class FlareMoveSessionToConferenceRequest : GenericRequest
	{
		private readonly AacConference targetConference;
		private readonly TwoPartySession p2pSession;

		internal FlareMoveSessionToConferenceRequest(FlowMessage flowMessage, AacConference targetConference, TwoPartySession p2pSession)
		{
			FlowMessage = flowMessage;
			this.targetConference = targetConference;
			this.p2pSession = p2pSession;
		}

		public override bool SendRequest()
		{
			RequestResponse = SparkResponseStatusType.RequestPendingNotification;
			MoveSessionToConferenceRequest request = new MoveSessionToConferenceRequest
												  {
													  conferenceId = targetConference.ConferenceId,
													  connectionId = p2pSession.ConnectionId,
													  connectionIdSpecified = true,
													  correlationId = p2pSession.Participants[0].Ccid.ToString(),
													  targetId = MsgId.Auto
												  };
			SparkMessage = request;
			Engine.SendMessage(SparkMessage);
			FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId, FlowMessageUpdateType.AssociateWithNewRequestId);
			return true;
		}
	}
}
