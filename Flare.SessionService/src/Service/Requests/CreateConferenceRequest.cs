/*
 * Builds and sends a request asking the Engine to create a conference of a given media type, with
 * the caller as moderator or not. The phone number, conference code and bridge name always take
 * the fixed values below. For video, the constructor adds one video entry taken from the first
 * remote frame, with a fixed 1280 by 720 size and the given direction. SendRequest sends the
 * message and has the flow message associate with its request id.
 */
using Flare.Framework.Enums;
using Flare.Framework.Models;
using SparkManager;

namespace Flare.SessionService.Service.Requests
{
	internal class CreateConferenceRequest :GenericRequest 
	{
	    private const string DefaultPhoneNumber = "0";
        private const string DefaultConferenceCode = "0";
        private const string DefaultBridgeName = "0";

        internal CreateConferenceRequest(FlowMessage flowMessage, MediaType.TYPE mediaType, MediaDirection.TYPE videoDirection, VideoConferenceSetupModel remoteVideoWindows, bool isModerator)
        {
            FlowMessage = flowMessage;
            SparkManager.CreateConferenceRequest sparkMessage = new SparkManager.CreateConferenceRequest
                {
                    phoneNumber = DefaultPhoneNumber,
                    conferenceCode = DefaultConferenceCode,
                    isModerator = isModerator,
                    bridgeName = DefaultBridgeName,
                    mediaType = mediaType,
                    targetId = MsgId.Auto
                };

            //Video specific parameters
            if (MediaType.TYPE.VIDEOTYPE == mediaType)
            {
                sparkMessage.videoInformation = new VideoInformation[1];
                sparkMessage.videoInformation[0] = new VideoInformation();
                sparkMessage.videoInformation[0].sessionId = -1;
                sparkMessage.videoInformation[0].windowId = remoteVideoWindows.RemoteFrameList[0].WindowId;
                sparkMessage.videoInformation[0].vasRank = remoteVideoWindows.RemoteFrameList[0].VasRank;
                sparkMessage.videoInformation[0].groupId = remoteVideoWindows.RemoteFrameList[0].GroupId;
                sparkMessage.videoInformation[0].size = new VideoSize();
                // Every video conference asks for the same size, 1280 wide by 720 high, whatever
                // the window is.
                sparkMessage.videoInformation[0].size.width = 1280;
                sparkMessage.videoInformation[0].size.height = 720;
                sparkMessage.videoInformation[0].direction = videoDirection;
            }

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
