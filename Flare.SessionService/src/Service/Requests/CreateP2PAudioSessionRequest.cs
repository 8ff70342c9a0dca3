/*
 * Builds and sends a request asking the Engine for a point-to-point audio-only session to one
 * address. The address is formatted by ContactAddressHelper when the request is built. SendRequest
 * sends the message and then has the flow message associate with its request id.
 */
using Flare.AggregatedContactsService;
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService.Service.Requests
{
	class CreateP2PAudioSessionRequest : GenericRequest
	{
        private const string DefaultPhoneNumber = "0";
        private const string DefaultConferenceCode = "0";
        private const string DefaultBridgeName = "0";

        internal CreateP2PAudioSessionRequest(FlowMessage flowMessage, string address)
        {
            FlowMessage = flowMessage;
            // Dialing rules are switched off, so the remote address is sent exactly as the helper
            // formatted it.
            CreateSessionRequest sparkMessage = new CreateSessionRequest
                {
                    applyDialingRules= false,
                    mediaType = MediaType.TYPE.AUDIOTYPE,
                    remoteAddress = ContactAddressHelper.FormatAddress(address)
                };
            SparkMessage = sparkMessage;
            RequestResponse = SparkResponseStatusType.TimeOut;
        }

        #region interface implementation

        public override bool SendRequest()
        {
            Engine.SendMessage(SparkMessage);
            FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId,
                                                              FlowMessageUpdateType.AssociateWithNewRequestId);
            return true;
        }
        #endregion
    }
}
