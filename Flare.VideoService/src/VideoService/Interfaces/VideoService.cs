/*
 * Connects the session layer to the SparkManager message API for video. Requests for camera
 * choice, mute, window binding and escalation go out through APIInterface.SendMessage, and
 * incoming API messages and session service events become .NET events for clients. The constructor
 * subscribes to APIInterface.MessageReceived and to three session service events, then asks for
 * the camera list; the reply fills the shared camera list through OnReceivedMessage. State is
 * shared between incoming messages and the public query methods: the selected camera, a restore
 * point for the previous camera, the camera used to detect an unplugged device, and the local mute
 * and camera flags. A camera selection error is reported once, then muted until a new session, a
 * video escalation or a caller clears the suppression flag.
 */
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.VideoService.Interfaces;
using SparkManager;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Flare.ConfigurationService.Interfaces;
using Flare.SessionService.CustomEventArgs;

namespace Flare.VideoService.Interfaces
{
    /// <summary>
    /// This Service is the callback and command interface for video. 
    /// It provides controls allowing the client (the caller of this service) to provision and control video streams
    /// as well as notifying the client of the most recent state of the video streams.
    /// </summary>
    public sealed class VideoService : IVideoService
    {
        /// <summary>
        /// Taken only in NotifyVideoCallStatus, so concurrent session state callbacks raise the
        /// VideoCallStatus events from that method one at a time.
        /// </summary>
        private readonly object videoSessionLock = new object();

        #region Constants
        /// <summary>
        /// Frame size given to the single video stream that RequestChangeVideoSession adds when a
        /// stream count above zero is asked for.
        /// </summary>
        const int DEFAULT_CIF_WIDTH = 352;
        const int DEFAULT_CIF_HEIGHT = 288;
        /// <summary>
        /// Camera name that CameraSelectionChangeEvent handling treats the same as an empty name,
        /// meaning no camera is selected.
        /// </summary>
        static readonly string CAMERA_NONE = "NONE";
        #endregion

        #region Members
        private bool videoInitialized = false;
        /// <summary>
        /// Set from MuteStateEvent and SessionMediaVideoActivityEvent whenever they carry a local
        /// video mute value; returned by IsLocalVideoMuted.
        /// </summary>
        private bool nearEndVideoMuted = false;
        /// <summary>
        /// True after a selection change event names a real camera, false after one in acquire mode
        /// without a camera; returned by IsCameraConnected.
        /// </summary>
        private bool cameraSelected = false;
        /// <summary>
        /// Screen saver setting saved by UpdateScreenSaverState(true), written back by
        /// UpdateScreenSaverState(false).
        /// </summary>
        private bool screenSaverEnabled = false;
        /// <summary>
        /// Restore point for ResetToPreviousCamera. The first SetActiveCamera call that changes the
        /// camera sets it; a reset or a request for the already selected camera clears it.
        /// </summary>
        private string previousCameraName = null;

        //Services and tools to access Flare
        ISessionService sessionService;
        ILogger loggerService;
        IConfigurationService configService;

        //Util
        VideoServiceUtils performer;

        //Sessions
        List<IFlareSession> ActiveVideoSessions;

        /// <summary>
        /// Camera names from the latest camera info response, without "auto" and "none". The list
        /// is cleared and refilled in place, so the instance from GetAvailableCameras sees later
        /// updates.
        /// </summary>
        private readonly IList<string> availableCameras;
        #endregion

        /// <summary>
        /// VideoService Constructor
        /// </summary>
        /// <param name="sessionService"></param>
        /// <param name="loggerService"></param>
        /// <param name="configService"></param>
        public VideoService(ISessionService sessionService, ILogger loggerService, IConfigurationService configService)
        {
            this.sessionService = sessionService;
            this.loggerService = loggerService;
            this.configService = configService;

            // Used only by UpdateScreenSaverState and shares this service's logger.
            performer = new VideoServiceUtils
            {
                LoggerService = loggerService
            };

            ActiveVideoSessions = new List<IFlareSession>();

            // Handlers are attached before DoGetCameraInfo runs, so the reply to the first camera
            // request can reach OnReceivedMessage.
            APIInterface.MessageReceived += OnReceivedMessage;
            sessionService.SessionAdded += sessionService_SessionAdded;
            sessionService.SessionStateChanged += sessionService_SessionStateChanged;
            sessionService.SessionObjectChanged += sessionService_SessionObjectChanged;

            // Created before DoGetCameraInfo because the reply handler clears and fills this list.
            availableCameras = new List<string>();
            DoGetCameraInfo();
        }

        #region Events
        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check even
        /// when nobody subscribes.
        /// </summary>
        public event EventHandler<WindowSizeEventArgs> WindowSizeChanged = delegate { };
        public event EventHandler<CameraListChangedEventArgs> CameraListChanged = delegate { };
        public event EventHandler<CameraSelectionChangedEventArgs> CameraSelectionChanged = delegate { };
        public event EventHandler<VideoActivityEventArgs> VideoActivityChanged = delegate { };
        public event EventHandler<MuteVideoEventArgs> LocalMuteChanged = delegate { };
        public event EventHandler<MuteVideoEventArgs> RemoteMuteChanged = delegate { };
        public event EventHandler<VideoSignalingEventArgs> VideoSignallingIdleChanged = delegate { };
        public event EventHandler<VideoResolutionEventArgs> LocalVideoResolutionChanged = delegate { };
        public event EventHandler<VideoResolutionEventArgs> RemoteVideoResolutionChanged = delegate { };
        public event EventHandler<VideoCallStatusArgs> VideoCallStatus = delegate { };
        public event EventHandler<CameraAcquisitionErrorArgs> CameraSelectionError = delegate { };
        public event EventHandler<VoiceOnlyResponseArgs> VoiceOnlyResponse = delegate { };
        public event EventHandler<VideoRequestArgs> VideoRequestFailed = delegate { };
        public event EventHandler ActiveCameraUnplugged = delegate { };
        #endregion

        /// <summary>
        /// OnCameraSelectionError sets this to true after it raises an error.
        /// sessionService_SessionAdded and RequestEscalateVideo set it back to false, and callers
        /// can also set it.
        /// </summary>
        public bool IsAcquisitionErrorSuppressed { private get; set; }
        public bool IsVideoInitialized { get { return videoInitialized; } }

        private string m_SelectedCameraName;
        /// <summary>
        /// Changed only by CameraSelectionChangeEvent handling and ResetToPreviousCamera.
        /// SetActiveCamera leaves it alone and waits for the selection event.
        /// </summary>
        public string SelectedCameraName
        {
            get { return m_SelectedCameraName; }
            private set { m_SelectedCameraName = value; }
        }

        /// <summary>
        /// Copy of SelectedCameraName taken just before each selection change is applied. The next
        /// camera info reply checks that this camera is still listed.
        /// </summary>
        private string lastSelectedCameraToDetectCablePull;

        #region IVideoService

        /// <summary>
        /// Example: with "A" selected and no restore point, SetActiveCamera("B") stores "A" and
        /// requests B. If the event then selects B, SetActiveCamera("C") keeps "A" as the restore
        /// point, and SetActiveCamera("C") again, once C is selected, clears it.
        /// </summary>
        public void SetActiveCamera(string cameraName)
        {
            // The request is sent when no camera is selected or the new name differs.
            // Choosing the same camera instead clears the restore point.
            if (SelectedCameraName == null || !SelectedCameraName.Equals(cameraName))
            {
                // Store current camera to restore to previous if requested
                if (previousCameraName == null)
                    previousCameraName = SelectedCameraName;

                // Asks the API to change the preferred camera setting; SelectedCameraName only
                // follows when a CameraSelectionChangeEvent arrives.
                SetSettingsRequest request = new SetSettingsRequest
                {
                    clientId = 1,
                    data = new Parameter[] { new Parameter { 
                        name = "VideoPreferredCamera",
                        value = new Value
                        {
                            stringValue = cameraName
                        }
                    }}
                };

                SendRequest(request);
            }
            else
            {
                previousCameraName = null;
            }
        }

        /// <summary>
        /// Does nothing without a restore point. Unlike SetActiveCamera, it sets SelectedCameraName
        /// at once, before any selection event. It then clears the restore point, so a second call
        /// does nothing.
        /// </summary>
        public void ResetToPreviousCamera()
        {
            if (previousCameraName != null)
            {
                SetSettingsRequest request = new SetSettingsRequest
                {
                    clientId = 1,
                    data = new Parameter[] { new Parameter { 
                        name = "VideoPreferredCamera",
                        value = new Value
                        {
                            stringValue = previousCameraName
                        }
                    }}
                };

                SendRequest(request);
                SelectedCameraName = previousCameraName;

                previousCameraName = null;
            }
        }

        /// <summary>
        /// Mutes only the video of the given connection; the conference id is logged but not sent.
        /// OnReceivedMessage checks any MuteSessionResponse and reports a failing status through
        /// OnVideoRequestFailed.
        /// </summary>
        public void PauseVideoRequest(int nConnectionId, int nConferenceId)
        {
            loggerService.Write(TraceEventType.Information,
                                "PauseVideoRequest(nConnectionId=" +
                                nConnectionId +
                                " nConferenceId=" +
                                nConferenceId);

            APIInterface.SendMessage(new MuteSessionRequest
            {
                connectionId = nConnectionId,
                type = MediaType.TYPE.MEDIA_TYPE_VIDEO
            });
        }

        /// <summary>
        /// Mirror of PauseVideoRequest with an UnmuteSessionRequest. A failing
        /// UnmuteSessionResponse is reported as VideoRequestType.Unmute.
        /// </summary>
        public void UnPauseVideoRequest(int nConnectionId, int nConferenceId)
        {
            loggerService.Write(TraceEventType.Information,
                                "UnPauseVideoRequest(nConnectionId=" +
                                nConnectionId +
                                " nConferenceId=" +
                                nConferenceId);

            APIInterface.SendMessage(new UnmuteSessionRequest
            {
                connectionId = nConnectionId,
                type = MediaType.TYPE.MEDIA_TYPE_VIDEO
            });
        }

        /// <summary>
        /// Modify the bitrate setting for video calls.
        /// </summary>
        /// <param name="nBitRate"></param>
        public void ModifyBitRate(uint nBitRate)
        {
            loggerService.Write(TraceEventType.Information, "ModifyBitRate " + nBitRate.ToString());
        }

        /// <summary>
        /// Modify the video frame rate.  
        /// </summary>
        /// <param name="nFrameRate"></param>
        public void ModifyFrameRate(uint nFrameRate)
        {
            loggerService.Write(TraceEventType.Information, "ModifyFrameRate " + nFrameRate.ToString());
        }

        /// <summary>
        /// The client notifies this object that one or both of the video areas have changed position
        /// </summary>
        /// <param name="near"></param>
        /// <param name="far"></param>
        private void UpdateVideoWindowPosition(VideoWindow near, VideoWindow far)
        {
            loggerService.Write(TraceEventType.Information, "UpdateVideoWindowPosition");

            SetVideoWindowRequest request = new SetVideoWindowRequest();
            request.localWindow = near;
            request.remoteWindow = far;
            SendRequest(request);
        }

        /// <summary>
        /// Only forwards the size to WindowSizeChanged subscribers; nothing is sent to the API.
        /// </summary>
        public void UpdateWindowSize(double width, double height)
        {
            WindowSizeChanged(this, new WindowSizeEventArgs(width, height));
        }

        /// <summary>
        /// OnReceivedMessage also calls this for mute and unmute responses whose status code is
        /// neither 0 nor 2.
        /// </summary>
        public void OnVideoRequestFailed(VideoRequestType requestType)
        {
            loggerService.Write(TraceEventType.Warning, "Notifying client of request failure: {0}", requestType);
            VideoRequestFailed(this, new VideoRequestArgs(requestType));
        }


        /// <summary>
        /// Calls should alternate true, then false. The false branch writes back what the last true
        /// call saved, so two true calls in a row would save the already disabled setting.
        /// </summary>
        public void UpdateScreenSaverState(bool videoActive)
        {
            if (videoActive)
            {
                //Store the current screen saver setting
                screenSaverEnabled = performer.IsScreenSaverSet();

                //Disable the screen saver
                performer.SetScreenSaverEnabled(false);
                // Power save blocking is switched on and off with video, without saving its
                // earlier value.
                performer.SetBlockPowerSaveMode(true);
            }
            else
            {
                //Restore the original screen saver setting
                performer.SetScreenSaverEnabled(screenSaverEnabled);
                performer.SetBlockPowerSaveMode(false);
            }
        }
        #endregion IVideoService

        public void ReleaseCamera()
        {
            loggerService.Write(TraceEventType.Information, "ReleaseCamera");
        }


        public bool AcquireCamera()
        {
            loggerService.Write(TraceEventType.Information, "Acquiring Camera");
            return true;
        }
        
        ///<summary>
        /// Release and then reaquire the camera. This may be useful if a camera was not available at start.
        /// </summary>
        public void ReAcquireCamera()
        {
            loggerService.Write(TraceEventType.Information, "ReAcquiring Camera");
            APIInterface.RequestSetCameraAcquireMode(false);
            APIInterface.RequestSetCameraAcquireMode(true);
        }

        /// <summary>
        /// The request goes through SendRequest. OnReceivedMessage has no branch for a reply to it.
        /// </summary>
        public void RequestEndSession(int connectionId)
        {
            EndSessionRequest request = new EndSessionRequest();
            request.connectionId = connectionId;
            SendRequest(request);
        }

        /// <summary>
        /// Clears the suppression flag first, so a camera error during the new video attempt is
        /// reported again. The 1 makes RequestChangeVideoSession attach one default stream
        /// description.
        /// </summary>
        public void RequestEscalateVideo(int connectionId)
        {
            IsAcquisitionErrorSuppressed = false;
            RequestChangeVideoSession(connectionId, 1);
        }

        /// <summary>
        /// With 0 streams the request has no video information array. The same MEDIA_ACTION_START
        /// action is still sent.
        /// </summary>
        public void RequestDeEscalateVideo(int connectionId)
        {
            RequestChangeVideoSession(connectionId, 0);
        }

        public bool IsLocalVideoMuted()
        {
            return nearEndVideoMuted;
        }

        /// <summary>
        /// Returns the flag set by the last camera selection event; the device itself is not
        /// queried.
        /// </summary>
        public bool IsCameraConnected()
        {
            return cameraSelected;
        }

        public IList<string> GetAvailableCameras()
        {
            return availableCameras;
        }

        /// <summary>
        /// Both windows get the same bounds, top and left "0", bottom and right "1", and differ
        /// only in handle and zOrder (local "0", remote "1"). The message goes straight to
        /// APIInterface.SendMessage, which is all SendRequest does.
        /// </summary>
        public void BindWindowsIntoSpark(string localHandle, string remoteHandle)
        {
            SetVideoWindowRequest request = new SetVideoWindowRequest();

            request.localWindow = new VideoWindow();
            request.localWindow.handle = localHandle;
            request.localWindow.zOrder = "0";
            request.localWindow.top = "0";
            request.localWindow.left = "0";
            request.localWindow.bottom = "1";
            request.localWindow.right = "1";

            request.remoteWindow = new VideoWindow();
            request.remoteWindow.handle = remoteHandle;
            request.remoteWindow.zOrder = "1";
            request.remoteWindow.top = "0";
            request.remoteWindow.left = "0";
            request.remoteWindow.bottom = "1";
            request.remoteWindow.right = "1";

            APIInterface.SendMessage(request);
        }

        public void RequestSetCameraAcquireMode(bool acquire)
        {
            APIInterface.RequestSetCameraAcquireMode(acquire);
        }

        #region PRIVATE METHODS

        #region XMA Event Handling

        /// <summary>
        /// Picks a branch by the runtime type of each API message. Types not listed here are
        /// ignored, and each message takes at most one branch.
        /// </summary>
        private void OnReceivedMessage(object message)
        {
            if (message is MuteStateEvent)
            {
                loggerService.Write(TraceEventType.Information, "Local Video Muted Event");
                MuteStateEvent muteStateEvent = (MuteStateEvent)message;
                // A mute event without a video mute value leaves nearEndVideoMuted unchanged and
                // raises nothing.
                if (muteStateEvent.videoMutedSpecified)
                {
                    loggerService.Write(TraceEventType.Information, "Local Video Mute State Changed to: " + muteStateEvent.videoMuted);
                    nearEndVideoMuted = muteStateEvent.videoMuted;
                    LocalMuteChanged(this, new MuteVideoEventArgs(muteStateEvent.connectionId, muteStateEvent.sessionId, muteStateEvent.videoMuted));
                }
            }
            else if (message is SessionMediaVideoActivityEvent)
            {
                loggerService.Write(TraceEventType.Information, "Session Media Video Activity Event");
                SessionMediaVideoActivityEvent sessionVidActEvent = (SessionMediaVideoActivityEvent)message;
                // A negative connection id is only logged. Processing continues, and the events
                // below carry that id.
                if (sessionVidActEvent.connectionId < 0)
                {
                    loggerService.Write(TraceEventType.Information,
                             "OnEventMessage() : SessionMediaVideoActivityEvent received from Spark without Connection Id - Valid only for Adaptor wide Mute");
                }
                VideoActivityInformation videoActive = null;
                // Only the first activity entry is used. A null or empty array falls to the error
                // log below and raises no events.
                if (sessionVidActEvent.videoActivityInfo != null && sessionVidActEvent.videoActivityInfo.Length > 0)
                {
                    videoActive = sessionVidActEvent.videoActivityInfo[0];
                }

                if (videoActive != null)
                {

                    loggerService.Write(TraceEventType.Information, "Call Video Activity Change (Session Media Video Activity Event). VideoActive: " + videoActive.videoActive +
                                  " local mute: " + videoActive.videoLocalMuted +
                                  " remote mute: " + videoActive.videoRemoteMuted);

                    // Local mute is updated and LocalMuteChanged raised before the session lookup.
                    // This event therefore fires even when the lookup below ends the method.
                    if (videoActive.videoLocalMutedSpecified)
                    {
                        nearEndVideoMuted = videoActive.videoLocalMuted;
                        LocalMuteChanged(this, new MuteVideoEventArgs(sessionVidActEvent.connectionId, videoActive.videoInformation.sessionId, videoActive.videoLocalMuted));
                    }

                    VideoActivityEventArgs videoActivityArgs = new VideoActivityEventArgs(sessionVidActEvent.connectionId, videoActive.videoInformation.sessionId, videoActive.videoActive, videoActive.videoLocalMuted, videoActive.videoRemoteMuted);

                    // With no session for this connection the method returns here. Neither
                    // VideoActivityChanged nor RemoteMuteChanged is raised.
                    IFlareSession foundSession = sessionService.GetSessionFromConnectionId(sessionVidActEvent.connectionId);
                    if (foundSession != null)
                    {
                        videoActivityArgs.Session = foundSession;

                        // ParticipantName comes from the first participant only and stays unset
                        // for a session without participants.
                        int participantCount = foundSession.Participants.Count;
                        if (participantCount > 0 && foundSession.Participants[0] != null)
                        {
                            videoActivityArgs.ParticipantName = foundSession.Participants[0].DisplayName;
                        }
                    }
                    else
                    {
                        return;
                    }

                    VideoActivityChanged(this, videoActivityArgs);

                    // foundSession is not null here, because a null result returned above.
                    System.Diagnostics.Debug.WriteLine("VIDEOSERVICE: sessionCount= {0} connectionId= {1} sessionMediaStatus= {2} videoStatus= {3}",
                                                       ActiveVideoSessions.Count, foundSession.ConnectionId, foundSession.IsVideo, videoActive.videoActive);


                    if (videoActive.videoRemoteMutedSpecified)
                    {
                        loggerService.Write(TraceEventType.Information, "Remote Video Mute State Changed to: " + videoActive.videoRemoteMuted);
                        RemoteMuteChanged(this, new MuteVideoEventArgs(sessionVidActEvent.connectionId, videoActive.videoInformation.sessionId, videoActive.videoRemoteMuted));
                    }
                }
                else
                {
                    loggerService.Write(TraceEventType.Error, "SessionMediaVideoActivityEvent did not contain VideoActivityInformation");
                }
            }
            else if (message is VideoSignalingIdleEvent)
            {
                // Indicates that video stopped on an adaptor
                loggerService.Write(TraceEventType.Information, "Video Signaling Idle Event");

                VideoSignalingIdleEvent idleEvent = (VideoSignalingIdleEvent)message;
                if (idleEvent.connectionId < 0)
                {
                    loggerService.Write(TraceEventType.Information,
                             "OnEventMessage() : VideoSignalingIdleEvent received from Spark without Connection Id - Valid only for Adaptor wide Mute");
                }

                loggerService.Write(TraceEventType.Information, "Video Stopped (Signal Idle) reason : " + idleEvent.videoidleReason);
                // Each listed reason overwrites this start value. Any other reason throws
                // ArgumentOutOfRangeException from the handler, and VideoSignallingIdleChanged is
                // not raised.
                FlareVideoIdleReason idleReason = FlareVideoIdleReason.NOT_IN_PROGRESS; //0 
                switch (idleEvent.videoidleReason)
                {
                    case VideoIdleReason.TYPE.IDLEREASON_LOCAL:
                        idleReason = FlareVideoIdleReason.LOCAL; //1
                        break;
                    case VideoIdleReason.TYPE.IDLEREASON_REMOTE:
                        idleReason = FlareVideoIdleReason.REMOTE; //2
                        break;
                    case VideoIdleReason.TYPE.IDLEREASON_GENERAL_ERROR:
                        idleReason = FlareVideoIdleReason.NETWORK_ERROR; //3
                        break;
                    case VideoIdleReason.TYPE.IDLEREASON_NOT_IN_PROGRESS:
                        idleReason = FlareVideoIdleReason.NOT_IN_PROGRESS; //0
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException("Unexpected video type from spark");
                }

                VideoSignalingEventArgs idleVideoArgs =
                    new VideoSignalingEventArgs(idleEvent.connectionId, sourceIdleReason: idleReason);

                VideoSignallingIdleChanged(this, idleVideoArgs);
            }
            else if (message is VideoResolutionChangeEvent)
            {
                VideoResolutionChangeEvent resolution = (VideoResolutionChangeEvent)message;
                // isRemote alone picks the event; width and height are passed on unchanged.
                if (resolution.isRemote)
                {
                    RemoteVideoResolutionChanged(this, new VideoResolutionEventArgs(resolution.width, resolution.height));
                    loggerService.Write(TraceEventType.Information, string.Format("RemoteVideoSizeChanged, height[{0}], width[{1}]", resolution.height, resolution.width));
                }
                else
                {
                    LocalVideoResolutionChanged(this, new VideoResolutionEventArgs(resolution.width, resolution.height));
                    loggerService.Write(TraceEventType.Information, string.Format("LocalVideoSizeChanged, height[{0}], width[{1}]", resolution.height, resolution.width));
                }
            }
            else if (message is CameraSelectionChangeEvent)
            {
                loggerService.Write(TraceEventType.Information, "Camera Selection Change Event");
                CameraSelectionChangeEvent cameraSelectionChangeEvent = (CameraSelectionChangeEvent)message;

                // Saved before the change is applied, so the camera list requested at the end of
                // this branch is checked against the camera that was selected until now.
                lastSelectedCameraToDetectCablePull = SelectedCameraName;

                // Example: selectedCamera "NONE" with acquireCameraMode true clears
                // cameraSelected, reports an error for the old name and clears the name. With
                // acquireCameraMode false the flag and name stay unchanged and only the event
                // below is raised.
                if (!string.IsNullOrEmpty(cameraSelectionChangeEvent.selectedCamera) && cameraSelectionChangeEvent.selectedCamera != CAMERA_NONE)
                {
                    cameraSelected = true;
                    SelectedCameraName = cameraSelectionChangeEvent.selectedCamera;
                }
                else if (cameraSelectionChangeEvent.acquireCameraMode)
                {
                    cameraSelected = false;
                    // Inform the user about the camera selection error.
                    OnCameraSelectionError(SelectedCameraName, CameraError.CAMERA_NOT_INSTALLED);
                    SelectedCameraName = null;
                }

                loggerService.Write(TraceEventType.Information, "Camera Changed (Selection change) Event : acquireCameraMode is " +
                    cameraSelectionChangeEvent.acquireCameraMode + " and selectedCamera is " + cameraSelectionChangeEvent.selectedCamera);

                // Raised for every selection change event, including those that changed no state
                // above.
                CameraSelectionChanged(this, new CameraSelectionChangedEventArgs(
                    cameraSelectionChangeEvent.acquireCameraMode,
                    cameraSelectionChangeEvent.selectedCamera,
                    cameraSelectionChangeEvent.cameraDriverInfo.isGenericDriver
                    ));

                // The reply runs DoVideoCameraInfoResponse, which looks for
                // lastSelectedCameraToDetectCablePull in the new list.
                DoGetCameraInfo();

            }
            else if (message is GetVideoCameraInfoResponse)
            {
                // The list is rebuilt before CameraListChanged is raised, so handlers read the new
                // list. CameraSelectionError and ActiveCameraUnplugged from the unplug check come
                // before CameraListChanged.
                DoVideoCameraInfoResponse((GetVideoCameraInfoResponse)message);
                CameraListChanged(this, new CameraListChangedEventArgs());
            }
            else if (message is MuteSessionResponse)
            {
                MuteSessionResponse localMuteResponse = (MuteSessionResponse)message;
                
                // Status codes 0 and 2 both count as success; any other code raises
                // VideoRequestFailed.
                if (localMuteResponse.statusCode != 0 && localMuteResponse.statusCode != 2)
                    OnVideoRequestFailed(VideoRequestType.Mute);
            }
            else if (message is UnmuteSessionResponse)
            {
                UnmuteSessionResponse localUnmuteResponse = (UnmuteSessionResponse)message;
                if (localUnmuteResponse.statusCode != 0 && localUnmuteResponse.statusCode != 2)
                    OnVideoRequestFailed(VideoRequestType.Unmute);
            }
        }

        #region Flare Event Handling

        /// <summary>
        /// Each new session clears the suppression flag, so a camera error is reported again.
        /// </summary>
        void sessionService_SessionAdded(object sender, SessionAddedEventArgs e)
        {
            IsAcquisitionErrorSuppressed = false;
        }

        /// <summary>
        /// Active video sessions report true with SENDRECV. Muted shares that case but raises
        /// nothing, because of the Active check. Terminating and Terminated pass true with INACTIVE
        /// for video sessions and false with NONE otherwise. Failed always passes false with NONE,
        /// and the remaining states are ignored.
        /// </summary>
        void sessionService_SessionStateChanged(object sender, SessionStatusEventArgs e)
        {
            switch (e.CurrentState)
            {
                case SessionState.Active:
                case SessionState.Muted:
                    {
                        if (e.Session.IsVideo && e.CurrentState == SessionState.Active)
                        {
                            NotifyVideoCallStatus(e.Session, true, MediaDirection.TYPE.MEDIA_DIRECTION_SENDRECV);
                        }
                    }
                    break;
                case SessionState.Terminating:
                case SessionState.Terminated:
                    if (e.Session.IsVideo)
                    {
                        NotifyVideoCallStatus(e.Session, true, MediaDirection.TYPE.MEDIA_DIRECTION_INACTIVE);
                    }
                    else
                    {
                        NotifyVideoCallStatus(e.Session, false, MediaDirection.TYPE.MEDIA_DIRECTION_NONE);
                    }
                    break;
                case SessionState.Failed:
                    {
                        NotifyVideoCallStatus(e.Session, false, MediaDirection.TYPE.MEDIA_DIRECTION_NONE);
                    }
                    break;
                case SessionState.Idle:
                case SessionState.Loaded:
                case SessionState.Ringing:
                case SessionState.Reinviting:
                case SessionState.Reinvited:
                case SessionState.Inviting:
                case SessionState.Invited:
                case SessionState.Starting:
                case SessionState.Dropping:
                case SessionState.Setup:
                case SessionState.Prepared:
                break;
            }

        }

        //there is an issue about ICMConference constructor being sent before the video even if the constructor
        //is called before the the active state, i.e. connected state which will give the session info properly.
        //so wait until the moderated state to give the information to the presentation layer.
        void sessionService_SessionObjectChanged(object sender, SessionObjectChangedEventArgs e)
        {
            // ICMConference sessions always report false here and two-party sessions report their
            // IsVideo value. Other session types raise nothing.
            if (e.NewFlareSession is ICMConference)
            {
                VideoCallStatus(this, new VideoCallStatusArgs(e.NewFlareSession, false));
            }
            else if (e.NewFlareSession is ITwoPartySession)
            {
                VideoCallStatus(this, new VideoCallStatusArgs(e.NewFlareSession, e.NewFlareSession.IsVideo));
            }
        }

        /// <summary>
        /// Decides from the session's own CurrentState, which can differ from the state in the
        /// event that led here.
        /// </summary>
        private void NotifyVideoCallStatus(IFlareSession session, bool videoStatus, MediaDirection.TYPE direction)
        {
            if (session is IAacConference)
            {
                //we have a video escalation for aac session even if there is no video module, 
                //so do not send anything the presentation layer should not know about it
                return;
            }

            // A muted ICMConference reports true before the locked section, which may raise a
            // second VideoCallStatus for the same call.
            if (session is ICMConference)
            {
                if (session.CurrentState == SessionState.Muted)
                {
                    VideoCallStatus(this, new VideoCallStatusArgs(session, true));
                }
            }

            lock (videoSessionLock)
            {
                // Example: a Terminated session that is not video arrives with false and state
                // Terminated, so nothing is raised. A Failed video session arrives with false and
                // state Failed, and true is raised because IsVideo is set.
                if (videoStatus)
                {
                    VideoCallStatus(this, new VideoCallStatusArgs(session, true));
                }
                else
                {
                    switch (session.CurrentState)
                    {
                        case SessionState.Failed:
                        case SessionState.Terminating:
                        case SessionState.Terminated:
                        case SessionState.Dropping:

                            if (session.IsVideo)
                            {
                                VideoCallStatus(this, new VideoCallStatusArgs(session, true));
                            }

                            break;
                        default:
                            {
                                // Callers in this class always pass MEDIA_DIRECTION_NONE with
                                // false, so any non-terminal state reaches this check and raises
                                // false.
                                if (direction == MediaDirection.TYPE.MEDIA_DIRECTION_NONE)
                                {
                                    VideoCallStatus(this, new VideoCallStatusArgs(session, false));
                                }
                            }
                            break;
                    }
                }
            }

        }

        #endregion Flare Event Handling

        #region Camera Info
        /// <summary>
        /// Rebuilds the list in place with a case-insensitive filter. Example: ["Auto", "Cam1",
        /// "NONE"] becomes ["Cam1"].
        /// </summary>
        void DoVideoCameraInfoResponse(GetVideoCameraInfoResponse message)
        {
            loggerService.Write(TraceEventType.Information, "Video camera info response");

            availableCameras.Clear();
            foreach (string camera in message.cameraList)
            {
                if (!camera.Equals("auto", StringComparison.OrdinalIgnoreCase) && !camera.Equals("none", StringComparison.OrdinalIgnoreCase))
                    availableCameras.Add(camera);
            }
            // The last selected camera counts as unplugged when it is non-empty and missing from
            // the new list. The error may be suppressed while ActiveCameraUnplugged still fires.
            // The field is only reset at the next selection change, so every reply before that
            // repeats the check.
            if (!availableCameras.Contains(lastSelectedCameraToDetectCablePull) && !string.IsNullOrEmpty(lastSelectedCameraToDetectCablePull))
            {
                OnCameraSelectionError(lastSelectedCameraToDetectCablePull, CameraError.CAMERA_NOT_INSTALLED);
                OnNotifyActiveCameraLost();
            }
        }
        #endregion

        #region Event Callers
        /// <summary>
        /// Raised only when configuration has video enabled and errors are not suppressed. The
        /// first error sets suppression, so later errors are dropped until the flag is cleared.
        /// </summary>
        private void OnCameraSelectionError(string cameraName, CameraError err)
        {
            if (configService.IsVideoEnabled && !IsAcquisitionErrorSuppressed)
            {
                IsAcquisitionErrorSuppressed = true;
                CameraSelectionError(this, new CameraAcquisitionErrorArgs(cameraName, err));
            }
        }

        /// <summary>
        /// Depends only on the video setting, not on the suppression flag, so this event follows a
        /// suppressed camera error.
        /// </summary>
        private void OnNotifyActiveCameraLost()
        {
            if (configService.IsVideoEnabled)
            {
                ActiveCameraUnplugged(this, EventArgs.Empty);
            }
        }
        #endregion
        #endregion XMA Event Handling

        #region XMA request handling
        /// <summary>
        /// Example with numberOfStream 1: one stream with sessionId -1, windowId 1, direction
        /// INACTIVE, position 10,10 and size 352x288. conferenceIdSpecified is false, so the
        /// conference id is marked as unset.
        /// </summary>
        void RequestChangeVideoSession(int connectionId, int numberOfStream)
        {
            ChangeSessionVideoRequest request = new ChangeSessionVideoRequest();
            request.connectionId = connectionId;
            request.conferenceIdSpecified = false;
            request.conferenceId = -1;
            request.action = MediaAction.TYPE.MEDIA_ACTION_START;

            if (numberOfStream > 0)
            {
                request.videoInformation = new VideoInformation[1];
                request.videoInformation[0] = new VideoInformation();
                request.videoInformation[0].sessionId = -1;
                request.videoInformation[0].windowId = 1;
                request.videoInformation[0].direction = MediaDirection.TYPE.MEDIA_DIRECTION_INACTIVE;
                request.videoInformation[0].coordinates = new VideoCoordinates();
                request.videoInformation[0].coordinates.x = 10;
                request.videoInformation[0].coordinates.y = 10;
                request.videoInformation[0].size = new VideoSize();
                request.videoInformation[0].size.width = DEFAULT_CIF_WIDTH;
                request.videoInformation[0].size.height = DEFAULT_CIF_HEIGHT;
            }

            SendRequest(request);
        }

        void SendSessionMediaActionRequest(int nConnectionId, int nConferenceId, MediaAction.TYPE action)
        {
            if (nConnectionId < 0)
            {
                loggerService.Write(TraceEventType.Information,
                                    "SendSessionMediaActionRequest(Action=" +
                                    action.ToString() +
                                    ") No Valid Connection Id Specified");
            }

            SessionMediaActionRequest request = new SessionMediaActionRequest();

            request.connectionId = nConnectionId;
            request.conferenceId = nConferenceId;
            request.action = action;
            request.mediaType = new MediaType.TYPE[1];
            request.mediaType[0] = MediaType.TYPE.MEDIA_TYPE_VIDEO;

            SendRequest(request);
        }

        /// <summary>
        /// The reply is handled by the GetVideoCameraInfoResponse branch of OnReceivedMessage.
        /// </summary>
        private void DoGetCameraInfo()
        {
            GetVideoCameraInfoRequest request = new GetVideoCameraInfoRequest();
            SendRequest(request);
        }

        /// <summary>
        /// Shared send path for most requests; methods that call APIInterface.SendMessage directly
        /// have the same effect.
        /// </summary>
        private void SendRequest(BaseRequest request)
        {
            APIInterface.SendMessage(request);
        }
        #endregion

        #endregion PRIVATE METHODS

        public FlarePIPWindowVisibility RetrievePipWindowVisibility()
        {
            return FlarePIPWindowVisibility.TOGGLED_OFF; 
        }
        public FlarePIPWindowLocation RetrievePipWindowLocation()
        {
            return FlarePIPWindowLocation.TOP_RIGHT;
        }
        public FlarePiPWindowMobility RetrievePipWindowMobility()
        {
            return FlarePiPWindowMobility.FLOATING;
        }

    }
}
