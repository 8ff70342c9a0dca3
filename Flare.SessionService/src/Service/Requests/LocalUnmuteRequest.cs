/*
 * Counterpart of LocalMuteRequest. It stores the media type, and on each SendRequest call it
 * builds a new unmute adaptor message carrying only that type, sends it and associates the flow
 * message with the new message's request id.
 */
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.SessionService.Service.Requests
{
	/// <summary>
	/// Provides a local microphone unmute function for a call. 
	/// </summary>
	public class LocalUnmuteRequest : GenericRequest
	{
		private readonly MediaType.TYPE mediaType;

		public LocalUnmuteRequest(FlowMessage flowMessage, MediaType.TYPE mediaType)
		{
			FlowMessage = flowMessage;
			this.mediaType = mediaType;
		}

		public override bool SendRequest()
		{
			SparkMessage = new UnmuteAdaptorRequest { mediaType = mediaType };
			Engine.SendMessage(SparkMessage);
			FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId, FlowMessageUpdateType.AssociateWithNewRequestId);

			return true;
		}
	}
}
