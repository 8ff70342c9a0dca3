/*
 * Mutes the local adaptor for the media type given at construction. The mute message is created
 * fresh inside SendRequest, sent to the engine, and its request id is then reported to the flow
 * message. No conference or session id goes into the message.
 */
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.SessionService.Service.Requests
{
	/// <summary>Implements a local microphone mute function for a call on the local computer.
	/// </summary>
	internal class LocalMuteRequest : GenericRequest
	{
		private readonly MediaType.TYPE mediaType;

		public LocalMuteRequest(FlowMessage flowMessage, MediaType.TYPE mediaType)
		{
			FlowMessage = flowMessage;
			this.mediaType = mediaType;
		}

		public override bool SendRequest()
		{
			SparkMessage = new MuteAdaptorRequest {mediaType = mediaType};
			Engine.SendMessage(SparkMessage);
			FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId, FlowMessageUpdateType.AssociateWithNewRequestId);

			return true;
		}
	}
}
