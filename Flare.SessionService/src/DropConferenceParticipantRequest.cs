/*
 * Builds and sends a request asking the Engine to remove one participant, named by the Engine's
 * participant id, from a conference. SendRequest sends the message and then has the flow message
 * associate with the message's request id.
 */
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService
{
    internal class DropConferenceParticipantRequest : GenericRequest
    {
        internal DropConferenceParticipantRequest(FlowMessage flowMessage, int conferenceId, string engineParticipantId)
        {
            FlowMessage = flowMessage;
            var sparkMessage = new DropParticipantRequest();
            sparkMessage.conferenceId = conferenceId;
            sparkMessage.connectionId = -1;
            sparkMessage.participantId = engineParticipantId;
            sparkMessage.targetId = MsgId.Auto;
            SparkMessage = sparkMessage;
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
            // Unlike the conference attribute request, this notification passes this request
            // object along with the id and update type.
            FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId, this, 
                                                              FlowMessageUpdateType.AssociateWithNewRequestId);
            return true;
        }

        #endregion
    }
}
