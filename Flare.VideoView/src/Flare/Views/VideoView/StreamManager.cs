/*
 * Keeps, for each session, its own copy of the remote video streams the video service last
 * reported. The constructor subscribes to the service's video activity event, and each event then
 * replaces or drops that session's entry.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Flare.Framework.Models;
using Flare.SessionService.Interfaces;
using Flare.VideoService.Interfaces;

namespace Flare.Views.VideoView
{
    /// <summary>
    /// Keeps the remote video streams the video service last reported for each session.
    /// </summary>
    public class StreamManager
    {
        private readonly ILogger logger;
        private readonly IVideoService videoService;
        /// <summary>
        /// Keyed by session object; each value is a new list built from the reported streams.
        /// </summary>
        private readonly Dictionary<IFlareSession, List<VideoRemoteStreamModel>> remoteStreams = new Dictionary<IFlareSession, List<VideoRemoteStreamModel>>();

        public StreamManager(ILogger logger, IVideoService videoService)
        {
            this.logger = logger;
            this.videoService = videoService;
            this.videoService.VideoActivityChanged += this.OnVideoActivityChanged;
        }

        /// <summary>
        /// A session whose video stopped drops its streams.
        /// </summary>
        private void OnVideoActivityChanged(object sender, VideoActivityEventArgs e)
        {
            // A null session would make the dictionary throw, so such events are skipped.
            if (e.Session == null)
            {
                return;
            }

            // Active video with null stream information falls to the else branch and removes the
            // entry.
            if (e.VideoActive && e.RemoteVideoInformation != null)
            {
                this.remoteStreams[e.Session] = new List<VideoRemoteStreamModel>(e.RemoteVideoInformation);
                this.logger.Write(TraceEventType.Information, "StreamManager: {0} remote streams for connectionId={1}", this.remoteStreams[e.Session].Count, e.Session.ConnectionId);
            }
            else
            {
                // Removing a session that has no entry returns false without throwing, so repeated
                // stop events are harmless.
                this.remoteStreams.Remove(e.Session);
            }
        }
    }
}
