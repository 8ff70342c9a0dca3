/*
 * Builds a request to the Engine that sets whether a conference keeps running after the moderator
 * hangs up. The constructor prepares the message, and SendRequest sends it and then tells the
 * owning flow message to associate itself with the message's request id.
 */
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService
{
    internal class ContinuationRequest : GenericRequest
    {
        internal ContinuationRequest(FlowMessage flowMessage, int conferenceId, bool canContinue)
        {
            FlowMessage = flowMessage;
            var sparkMessage = new ChangeConferenceAttributeRequest();
            sparkMessage.conferenceId = conferenceId;
            // The Specified flag is set together with the value, so the optional attribute is
            // marked as supplied.
            sparkMessage.continueAfterModeratorHangupSpecified = true;
            sparkMessage.continueAfterModeratorHangup = canContinue;
            sparkMessage.targetId = MsgId.Auto;
            SparkMessage = sparkMessage;
            // TimeOut is the status this request keeps until something else assigns a response.
            RequestResponse = SparkResponseStatusType.TimeOut;
        }

        #region IRequest Members

        /// <summary>
        /// Sends this request to the Engine
        /// </summary>
        /// <returns>bool indicating success or failure to send this request</returns>
        public override bool SendRequest()
        {
            Engine.SendMessage(SparkMessage);
            FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId, FlowMessageUpdateType.AssociateWithNewRequestId);
            return true;
        }

        #endregion
    }
}
