/*
 * Bundles the remote stream count, the remote window models and the sent stream's model that a
 * video conference is set up with; all three are set once by the constructor.
 */
using System.Collections.Generic;
using Flare.Framework.Enums;

namespace Flare.Framework.Models
{
    /// <summary>
    /// The stream count and window layout a video conference is set up with.
    /// </summary>
    public class VideoConferenceSetupModel
    {
        public VideoConferenceSetupModel(VideoSettingStreamCount numberOfRemoteVideoStreams, List<VideoRemoteStreamModel> remoteFrameList, VideoRemoteStreamModel sendStreamInfo)
        {
            this.NumberOfRemoteVideoStreams = numberOfRemoteVideoStreams;
            // Stores the caller's list itself, so changes made to that list later show through
            // this property.
            this.RemoteFrameList = remoteFrameList;
            this.SendStreamInfo = sendStreamInfo;
        }

        public VideoSettingStreamCount NumberOfRemoteVideoStreams { get; private set; }

        public List<VideoRemoteStreamModel> RemoteFrameList { get; private set; }

        public VideoRemoteStreamModel SendStreamInfo { get; private set; }
    }
}
