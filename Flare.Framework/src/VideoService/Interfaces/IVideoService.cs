using System.Collections.Generic;

using Microsoft.Practices.Prism.Events;

using Flare.Framework.CustomEventArgs;
using Flare.Framework.Interfaces;
using Flare.Framework.Models;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Interfaces;

namespace Flare.VideoService.Interfaces
{
    /// <summary>
    /// This interface defines the set of operations provided by VideoService module to any client modules calling it.
    /// </summary>
    public interface IVideoService
    {
        #region Events
        event System.EventHandler<WindowSizeEventArgs> WindowSizeChanged;
        event System.EventHandler<CameraListChangedEventArgs> CameraListChanged;
        event System.EventHandler<CameraSelectionChangedEventArgs> CameraSelectionChanged;
        event System.EventHandler<VideoActivityEventArgs> VideoActivityChanged;
        event System.EventHandler<MuteVideoEventArgs> LocalMuteChanged;
        event System.EventHandler<MuteVideoEventArgs> RemoteMuteChanged;
        event System.EventHandler<VideoResolutionEventArgs> LocalVideoResolutionChanged;
        event System.EventHandler<VideoResolutionEventArgs> RemoteVideoResolutionChanged;
        event System.EventHandler<VideoCallStatusArgs> VideoCallStatus;
        event System.EventHandler<CameraAcquisitionErrorArgs> CameraSelectionError;
        event System.EventHandler<ConferenceVideoCapabilitiesRestrictedEventArgs> ConferenceVideoCapabilitiesRestrictedEventChanged;
        event System.EventHandler<VideoStateChangeFailedEventArgs> VideoStateChangeFailed;
        event System.EventHandler<VideoRequestArgs> VideoRequestFailed;
        /// <summary>
        /// Reports a change in which engine video participant is shown; ids match
        /// IParticipant.EngineParticipantVideoId.
        /// </summary>
        event System.EventHandler<VideoParticpantIdEventArgs> VideoParticipantChanged;
        event System.EventHandler<ConferenceHeldEventArgs> ConferenceHeld;

        /// <summary>
        /// Raised so the UI can act when a session is asked to escalate to video.
        /// </summary>
        event System.EventHandler<Microsoft.Practices.Prism.Events.DataEventArgs<IFlareSession>> VideoEscalationRequested;
        #endregion

        /// <summary>
        /// Pause Video stream for a video session
        /// </summary>
        /// <param name="session"></param>
        void PauseVideoRequest(IFlareSession session);

        /// <summary>
        /// UnPause Video stream for a video session
        /// </summary>
        /// <param name="session"></param>
        void UnPauseVideoRequest(IFlareSession session);

        /// <summary>
        /// Unpauses video for a conference participant if video is on and video is paused.
        /// </summary>
        /// <param name="session"></param>
        void UnpauseConferenceParticipantRequest(IAacConference session);

        /// <summary>
        /// Update Window Size
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        void UpdateWindowSize(double width, double height);

        /// <summary>
        /// Re-acquire camera
        /// </summary>
        void ReAcquireCamera();

        /// <summary>
        /// Is Camera Connected
        /// </summary>
        bool IsCameraConnected { get; }

        /// <summary>
        /// Get Available Cameras
        /// </summary>
        IList<string> AvailableCameras { get; }

        /// <summary>
        /// Selected Camera Name
        /// </summary>
        string SelectedCameraName { get; }

        /// <summary>
        /// Bind WPF Video Window into Spark process
        /// </summary>
        /// <param name="localHandle"></param>
        void BindWindowControlsIntoSpark(string localHandle, string[] remoteHandles);

        /// <summary>
        /// Set Camera
        /// </summary>
        /// <param name="acquire"></param>
        void RequestSetCameraAcquireMode(bool acquire);

        /// <summary>
        /// End video session
        /// </summary>
        /// <param name="connectionId"></param>
        void RequestEndSession(int connectionId);

        /// <summary>
        /// update the stream count and hold/unhold states for conference are ongoing.
        /// </summary>
        /// <param name="session"></param>
        /// <param name="remoteVideoWindowData"></param>
        void RequestEscalateVideo(IFlareSession session, VideoConferenceSetupModel remoteVideoWindowData);

        /// <summary>
        /// update the stream count and hold/unhold states for conference are ongoing. Ex. if a conference is waiting peers
        /// to respond to escalate request, and a new peer joins, we need to update the stream properties on the conference
        /// since it was created when only two peers were in conference
        /// </summary>
        /// <param name="session"></param>
        /// <param name="remoteVideoWindowData"></param>
        /// <param name="requestType"></param>
        void RequestChangeVideoStreamsForConference(IFlareSession session, VideoConferenceSetupModel remoteVideoWindowData, VideoRequestType requestType);

        /// <summary>
        /// The name must be one of AvailableCameras; CameraSelectionError reports when acquiring it
        /// fails.
        /// </summary>
        void SetActiveCamera(string cameraName);

        /// <summary>
        /// This method will be called when for some reason, the request to video requestbility to Spark which was initiated earlier has
        /// failed. In such a case, the video state of the session needs to go back to what it was before. 
        /// </summary>
        void ResetToPreviousCamera();

        /// <summary>
        /// de-escalate a video ptp or conference back to audio
        /// </summary>
        /// <param name="session"></param>
        void RequestDeEscalateVideo(IFlareSession session);

        /// <summary>
        /// Write-only; set it to true while doing something that may briefly fail camera
        /// acquisition.
        /// </summary>
        bool IsAcquisitionErrorSuppressed { set; }

        /// <summary>
        /// Given a session, this method returns if the session is conference
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        bool IsConference(IFlareSession session);

        /// <summary>
        /// Return peer to peer capibiity state.
        /// </summary>
        bool IsVideoActive { get; }
    }
}
