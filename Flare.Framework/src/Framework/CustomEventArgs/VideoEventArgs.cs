using System;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using Flare.VideoService.Interfaces;

namespace Flare.Framework.CustomEventArgs
{
    /// <summary>
    /// Carries the size of the video window.
    /// </summary>
    public class WindowSizeEventArgs : EventArgs
    {
        public WindowSizeEventArgs(double width, double height)
        {
            this.Width = width;
            this.Height = height;
        }

        public double Width { get; private set; }

        public double Height { get; private set; }
    }

    /// <summary>
    /// Carries the camera the engine selected and how it was acquired.
    /// </summary>
    public class CameraSelectionChangedEventArgs : EventArgs
    {
        public CameraSelectionChangedEventArgs(bool acquireCameraMode, string selectedCamera, bool isGenericDriver)
        {
            this.AcquireCameraMode = acquireCameraMode;
            this.SelectedCamera = selectedCamera;
            this.IsGenericDriver = isGenericDriver;
        }

        public bool AcquireCameraMode { get; private set; }

        public string SelectedCamera { get; private set; }

        public bool IsGenericDriver { get; private set; }
    }

    /// <summary>
    /// Carries no data; the event itself signals that a conference was held.
    /// </summary>
    public class ConferenceHeldEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Carries why the conference's video was restricted.
    /// </summary>
    public class ConferenceVideoCapabilitiesRestrictedEventArgs : EventArgs
    {
        public ConferenceVideoCapabilitiesRestrictedEventArgs(ConferenceVideoCapabilitiesRestrictionType restrictionType)
        {
            this.RestrictionType = restrictionType;
        }

        public ConferenceVideoCapabilitiesRestrictionType RestrictionType { get; private set; }
    }

    /// <summary>
    /// Carries a change of the local or remote video mute of a connection.
    /// </summary>
    public class MuteVideoEventArgs : EventArgs
    {
        public MuteVideoEventArgs(IFlareSession session, int connectionId, bool videoMuted)
        {
            this.Session = session;
            this.ConnectionId = connectionId;
            this.VideoMuted = videoMuted;
        }

        public MuteVideoEventArgs(int connectionId, int sessionId, bool videoMuted)
        {
            this.ConnectionId = connectionId;
            this.SessionId = sessionId;
            this.VideoMuted = videoMuted;
        }

        public IFlareSession Session { get; private set; }

        public int ConnectionId { get; private set; }

        public int SessionId { get; private set; }

        public bool VideoMuted { get; private set; }
    }

    /// <summary>
    /// Carries whether a session's video call is active.
    /// </summary>
    public class VideoCallStatusArgs : EventArgs
    {
        public VideoCallStatusArgs(IFlareSession flareSession, bool videoActive)
        {
            this.FlareSession = flareSession;
            this.VideoActive = videoActive;
        }

        public IFlareSession FlareSession { get; private set; }

        public bool VideoActive { get; private set; }
    }

    /// <summary>
    /// Carries a video request that failed, with its session when known.
    /// </summary>
    public class VideoRequestArgs : EventArgs
    {
        public VideoRequestArgs(IFlareSession session, VideoRequestType requestType)
        {
            this.Session = session;
            this.RequestType = requestType;
        }

        public VideoRequestArgs(VideoRequestType requestType)
        {
            this.RequestType = requestType;
        }

        public IFlareSession Session { get; private set; }

        public VideoRequestType RequestType { get; private set; }
    }

    /// <summary>
    /// Carries a new video resolution of a connection's window.
    /// </summary>
    public class VideoResolutionEventArgs : EventArgs
    {
        public VideoResolutionEventArgs(int connectionId, int conferenceId, int width, int height, int windowId)
        {
            this.ConnectionId = connectionId;
            this.ConferenceId = conferenceId;
            this.Width = width;
            this.Height = height;
            this.WindowId = windowId;
        }

        public VideoResolutionEventArgs(int width, int height)
        {
            this.Width = width;
            this.Height = height;
        }

        public int ConnectionId { get; private set; }

        public int ConferenceId { get; private set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        public int WindowId { get; private set; }
    }

    /// <summary>
    /// Carries a video request on a session that could not change the video state.
    /// </summary>
    public class VideoStateChangeFailedEventArgs : EventArgs
    {
        public VideoStateChangeFailedEventArgs(IFlareSession flareSession, VideoRequestType videoRequestType)
        {
            this.FlareSession = flareSession;
            this.VideoRequestType = videoRequestType;
        }

        public IFlareSession FlareSession { get; private set; }

        public VideoRequestType VideoRequestType { get; private set; }
    }

    /// <summary>
    /// Carries the address of a web conference.
    /// </summary>
    public class WebConferenceUriArgs : EventArgs
    {
        public WebConferenceUriArgs(Uri webConferenceUri)
        {
            this.WebConferenceUri = webConferenceUri;
        }

        public Uri WebConferenceUri { get; private set; }
    }
}
