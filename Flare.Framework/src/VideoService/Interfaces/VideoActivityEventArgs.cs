/*
 * Two event-argument types for video: one reports whether video is active on a session, the other
 * tells which participant a conference video stream shows. VideoActivityEventArgs has two
 * constructors that fill different sets of properties. The properties the chosen constructor does
 * not set keep their defaults (null, 0 or false), so a handler must know which form it got.
 */
using System;
using System.Collections.Generic;
using Flare.Framework.Models;
using Flare.SessionService.Interfaces;

namespace Flare.VideoService.Interfaces
{
    /// <summary>
    /// Carries a change of video activity on a session with its remote and local streams.
    /// </summary>
    public class VideoActivityEventArgs : EventArgs
    {
        /// <summary>
        /// This is the session form. ConnectionId, SessionId and both mute flags stay 0 and false,
        /// and ParticipantName stays null unless a handler sets it.
        /// </summary>
        public VideoActivityEventArgs(IFlareSession session, bool videoActive, List<VideoRemoteStreamModel> remoteVideoInformation, VideoRemoteStreamModel localVideoInformation)
        {
            this.Session = session;
            this.VideoActive = videoActive;
            this.RemoteVideoInformation = remoteVideoInformation;
            this.LocalVideoInformation = localVideoInformation;
        }

        /// <summary>
        /// This is the id form. Session, RemoteVideoInformation and LocalVideoInformation stay
        /// null. Session and ParticipantName have public setters, so a handler can fill them in
        /// later.
        /// </summary>
        public VideoActivityEventArgs(int connectionId, int sessionId, bool videoActive, bool videoLocalMuted, bool videoRemoteMuted)
        {
            this.ConnectionId = connectionId;
            this.SessionId = sessionId;
            this.VideoActive = videoActive;
            this.VideoLocalMuted = videoLocalMuted;
            this.VideoRemoteMuted = videoRemoteMuted;
        }

        public IFlareSession Session { get; set; }

        public int ConnectionId { get; private set; }

        public int SessionId { get; private set; }

        public bool VideoActive { get; private set; }

        public bool VideoLocalMuted { get; private set; }

        public bool VideoRemoteMuted { get; private set; }

        public string ParticipantName { get; set; }

        /// <summary>
        /// The constructor takes a List, but readers see it only as a sequence.
        /// </summary>
        public IEnumerable<VideoRemoteStreamModel> RemoteVideoInformation { get; private set; }

        public VideoRemoteStreamModel LocalVideoInformation { get; private set; }
    }

    /// <summary>
    /// Carries which participant a video stream of a conference shows; a discarded stream is no
    /// longer in use.
    /// </summary>
    public class VideoParticpantIdEventArgs : EventArgs
    {
        public VideoParticpantIdEventArgs(int connectionId, int conferenceId, int sessionId, IParticipant participant, bool discard, IFlareSession session, string windowId, uint streamId)
        {
            this.ConnectionId = connectionId;
            this.ConferenceId = conferenceId;
            this.SessionId = sessionId;
            this.Participant = participant;
            // IsPaused takes the constructor's discard argument, so true means the stream is no
            // longer in use.
            this.IsPaused = discard;
            this.Session = session;
            this.WindowId = windowId;
            this.StreamId = streamId;
        }

        public int ConnectionId { get; private set; }

        public int ConferenceId { get; private set; }

        public int SessionId { get; private set; }

        public IParticipant Participant { get; private set; }

        public bool IsPaused { get; private set; }

        public IFlareSession Session { get; private set; }

        public string WindowId { get; private set; }

        public uint StreamId { get; private set; }
    }
}
