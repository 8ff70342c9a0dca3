namespace Flare.Services.VideoService
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using Flare.ConfigurationService.Interfaces;
    using Flare.Framework.Base;
    using Flare.Framework.CustomEventArgs;
    using Flare.Framework.Enums;
    using Flare.Framework.Interfaces;
    using Flare.Framework.Models;
    using Flare.SessionService.Enums;
    using Flare.SessionService.Interfaces;
    using Flare.Services.VideoService.Service;
    using Flare.VideoService.Interfaces;

    using Galdevia.UCA.Logger;

    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.ServiceLocation;
    using Microsoft.Practices.Unity;

    using SparkManager;

    using SessionService.CustomEventArgs;

    #endregion Using

    /// <summary>
    ///     Generic video intermediary between Flare and vendor-specific video subsystems, such as SPE.
    /// </summary>
    public sealed class VideoService : IVideoService
    {
        private readonly ISessionService sessionService;
        private readonly ILogger loggerService;
        private readonly IConfigurationService configService;
        private readonly IEngine engine;
        /// <summary>
        /// Sentinel the engine reports as the selected camera when none could be opened. It is
        /// compared case-sensitively here, while DoVideoCameraInfoResponse filters "none" ignoring
        /// case.
        /// </summary>
        private static readonly string CAMERA_NONE = "NONE";
        private List<IFlareSession> ActiveVideoSessions;
        /// <summary>
        /// Snapshot of the camera selected before the latest selection change.
        /// DoVideoCameraInfoResponse uses it to notice that this camera has vanished from the new
        /// camera list.
        /// </summary>
        private string lastSelectedCameraToDetectCablePull;
        /// <summary>
        /// Outstanding change-video requests keyed by the engine's requestId. An entry is removed
        /// when its response arrives or when a matching activity event arrives, whichever comes
        /// first.
        /// </summary>
        private Dictionary<int, FlareVideoPendingRequest> pendingRequests;
        private IList<string> _AvailableCameras;
        private bool _IsSuppressCameraAcquisitionError;
        private string _SelectedCameraName;
        
        /// <summary>
        /// Camera was last reported as Connected or Disconnected 
        /// Initialized to false and the state set to false on shutdown. 
        /// </summary>
        bool _IsCameraConnected = false;

        /// <summary>
        /// Constructor for the VideoService which takes in 3 parameters.
        /// </summary>
        /// <param name="sessionService">Session Service</param>
        /// <param name="loggerService">Logger Service</param>
        /// <param name="configService">Configuration Service</param>
        public VideoService(ISessionService sessionService, ILogger loggerService, IConfigurationService configService)
        {
            this.sessionService = sessionService;
            this.loggerService = loggerService;
            this.configService = configService;

            ActiveVideoSessions = new List<IFlareSession>();

            // The engine is resolved here rather than injected, so the container must already hold
            // an IEngine before this service is built. Handlers are attached before the camera
            // info request goes out, so the response cannot arrive unobserved.
            this.engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();    
            this.engine.MessageReceived += this.OnReceivedMessage;
            this.sessionService.SessionAdded += this.sessionService_SessionAdded;
            this.sessionService.SessionStateChanged += this.sessionService_SessionStateChanged;
            this.sessionService.ConferenceParticipantsListChanged += HandleConferenceParticipantsListChanged;
            this.AvailableCameras = new List<string>();
            this.DoGetCameraInfo();
            // pendingRequests is created last, after the camera info request has been sent. A
            // response routed to HandleVideoEscalationResponse or HandleVideoActivityEvent before
            // this line would find the field still null.
            this.pendingRequests = new Dictionary<int, FlareVideoPendingRequest>();
        }

        /// <summary>
        /// Event that gets raised when there was a failure pausing or unpausing video on a session/conference.
        /// The event args will provide the Session or Conference that caused the failure with the state change that 
        /// caused the failure.
        /// </summary>
        public event EventHandler<VideoStateChangeFailedEventArgs> VideoStateChangeFailed = delegate { };

        /// <summary>
        /// Event that gets raised the the window size has changed.
        /// Contains the new width and height of the windows that the video will bind to within Flare.
        /// </summary>
        public event EventHandler<WindowSizeEventArgs> WindowSizeChanged = delegate { };

        /// <summary>
        /// Event raised when a message containing an updated list of available cameras has been received from Spark.
        /// </summary>
        public event EventHandler<CameraListChangedEventArgs> CameraListChanged = delegate { };

        /// <summary>
        /// Event raised when a message indicating that the preferred camera was changed has been received.
        /// </summary>
        public event EventHandler<CameraSelectionChangedEventArgs> CameraSelectionChanged = delegate { };

        /// <summary>
        /// Event raised when a message indicating that a video call has been paused, or a video call has come
        /// out of the paused state is received.
        /// </summary>
        public event EventHandler<VideoActivityEventArgs> VideoActivityChanged = delegate { };

        /// <summary>
        /// Event raised when a message containing that an endpoint has muted their local video for a video call
        /// has been received.
        /// </summary>
        public event EventHandler<MuteVideoEventArgs> LocalMuteChanged = delegate { };

        /// <summary>
        /// Event raised with the other party in a video call has muted the video for the call.
        /// </summary>
        public event EventHandler<MuteVideoEventArgs> RemoteMuteChanged = delegate { };

        /// <summary>
        /// Event raised with the users local source video for a call changed resolutions.
        /// </summary>
        public event EventHandler<VideoResolutionEventArgs> LocalVideoResolutionChanged = delegate { };

        /// <summary>
        /// Event raised with remote party in the video call changed resolutions.
        /// </summary>
        public event EventHandler<VideoResolutionEventArgs> RemoteVideoResolutionChanged = delegate { };

        /// <summary>
        /// Event raised when the state of the video for a call changes.
        /// </summary>
        public event EventHandler<VideoCallStatusArgs> VideoCallStatus = delegate { };

        /// <summary>
        /// Event raised when Camera acquisition mode is set to true, and Spark is not able to open the
        /// camera.
        /// </summary>
        public event EventHandler<CameraAcquisitionErrorArgs> CameraSelectionError = delegate { };

        /// <summary>
        /// Event raised when a message is received indicating a conference's video capabilities have been restricted.
        /// </summary>
        public event EventHandler<ConferenceVideoCapabilitiesRestrictedEventArgs> ConferenceVideoCapabilitiesRestrictedEventChanged = delegate { };

        /// <summary>
        /// Event raised when a video request fails, like for example when a users attempts
        /// to turn their video back on after it has been mute.
        /// </summary>
        public event EventHandler<VideoRequestArgs> VideoRequestFailed = delegate { };

        /// <summary>
        /// Event raised when there is a change to the video participant/stream
        /// </summary>
        public event EventHandler<VideoParticpantIdEventArgs> VideoParticipantChanged = delegate { };

        /// <summary>
        /// Occurs when video conference held.
        /// </summary>
        public event EventHandler<ConferenceHeldEventArgs> ConferenceHeld = delegate { };

        /// <summary>
        /// Occurs when video escalation was requested.
        /// </summary>
        public event EventHandler<DataEventArgs<IFlareSession>> VideoEscalationRequested = delegate { };

        /// <summary>
        /// Gets the list of available cameras
        /// </summary>
        public IList<string> AvailableCameras
        {
            get
            {
                return this._AvailableCameras;
            }

            private set
            {
                this._AvailableCameras = value;
            }
        }

        /// <summary>
        /// Sets a value indicating whether acquisition error should be supressed
        /// </summary>
        public bool IsAcquisitionErrorSuppressed 
        {
            private get
            {
                return this._IsSuppressCameraAcquisitionError;
            }
            set
            {
                this._IsSuppressCameraAcquisitionError = value;
            }
        }

        /// <summary>
        /// Gets the current selection of the camera
        /// </summary>
        public string SelectedCameraName
        {
            get
            {
                return this._SelectedCameraName;
            }

            private set
            {
                this._SelectedCameraName = value;
            }
        }

        /// <summary>
        /// Gets whether there is a camera connected or not.
        /// </summary>
        public bool IsCameraConnected
        {
            get
            {
                return this._IsCameraConnected;
            }

            private set
            {
                this._IsCameraConnected = value;
            }
        }

        /// <summary>
        /// gets whether there is a any active video calls or video session on hold
        /// </summary>
        public bool IsVideoActive
        {
            get
            {
                if (this.ActiveVideoSessions.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Session ids already told about RemoteEndpointVideoNotEnabled. This keeps the restriction
        /// event to once per session until CallEnded clears it.
        /// </summary>
        private IList<int> videoNotEnabledProvidedSessions = new List<int>();
        /// <summary>
        /// Camera to fall back to after a SetActiveCamera attempt. Only the first camera before a
        /// run of changes is kept, so several changes in a row still return to the original.
        /// </summary>
        private string previousCameraName = null;
        /// <summary>
        /// Handles from the last bind actually sent, local handle first. Starts empty, so the first
        /// bind is never treated as a duplicate.
        /// </summary>
        private string[] lastBindWindowsHandles = new string[0];

        /// <summary>
        /// Set the provided camera as the active camera for video.
        /// </summary>
        /// <param name="cameraName">The name of the camera to select</param>
        public void SetActiveCamera(string cameraName)
        {
            // Nothing is sent when the same camera is requested again. That case also drops any
            // stored fallback camera.
            if (!string.Equals(SelectedCameraName, cameraName))
            {
                // Only the first camera in a chain of changes is remembered. Changing A to B to C
                // keeps A as the fallback.
                if (previousCameraName == null) previousCameraName = SelectedCameraName;
                SetSettingsRequest request = new SetSettingsRequest();
                request.clientId = 1;
                request.data = new Parameter[]
                    {
                        new Parameter()
                        {
                            name = "VideoPreferredCamera",
                            value = new Value()
                            {
                                stringValue = cameraName,
                            }
                        }
                    };
                // SelectedCameraName is not updated here. It changes only once the engine answers
                // with a CameraSelectionChangeEvent.
                this.SendRequest(request);
            }
            else
            {
                previousCameraName = null;
            }
        }

        /// <summary>
        /// Request Spark to set the previous camera as preferred camera
        /// </summary>
        public void ResetToPreviousCamera()
        {
            if (previousCameraName != null)
            {
                SetSettingsRequest request = new SetSettingsRequest();
                request.clientId = 1;
                request.data = new Parameter[]
                    {
                        new Parameter()
                        {
                            name = "VideoPreferredCamera",
                            value = new Value()
                            {
                                stringValue = previousCameraName,
                            }
                        }
                    };
                // Unlike SetActiveCamera, this updates SelectedCameraName straight away instead of
                // waiting for the engine's event.
                this.SendRequest(request);
                SelectedCameraName = previousCameraName;
                previousCameraName = null;
            }
        }

        /// <summary>
        /// Determines whether the specified session is a conference.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <returns>
        ///   <c>true</c> if the specified session is a conference; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>
        /// Kept for legacy reasons
        /// </remarks>
        public bool IsConference(IFlareSession session)
        {
            return session is IAacConference;
        }

        /// <summary>
        /// Pauses the video.  Sends a request asynchronously to Spark.
        /// </summary>
        /// <param name="session">The session.</param>
        public void PauseVideoRequest(IFlareSession session)
        {
            loggerService.Write(TraceEventType.Information, "PauseVideoRequest for session: " + session.ToString());
            // RetrieveConferenceId gives -1 for anything that is not an IAacConference. In that
            // case the conference id is left unspecified on the request.
            int conferenceId = this.RetrieveConferenceId(session);

            MuteSessionRequest muteRequest = new MuteSessionRequest();
            muteRequest.connectionId = session.ConnectionId;

            // Conference Id
            if (conferenceId != -1)
            {
                muteRequest.conferenceId = conferenceId;
                muteRequest.conferenceIdSpecified = true;
            }

            // Type
            muteRequest.type = MediaType.TYPE.MediaTypeVideo;

            // This call does not wait for the result. A failure comes back later as a
            // MuteSessionResponse and is reported through VideoRequestFailed.
            this.engine.SendMessage(muteRequest);
        }

        /// <summary>
        /// Unpauses the video.  Sends a request asynchronously to Spark.
        /// </summary>
        /// <param name="session">The session.</param>
        public void UnPauseVideoRequest(IFlareSession session)
        {
            loggerService.Write(TraceEventType.Information, "UnPauseVideoRequest for session: " + session.ToString());
            int conferenceId = this.RetrieveConferenceId(session);

            // Create an unmute session request
            UnmuteSessionRequest request = new UnmuteSessionRequest();
            request.connectionId = session.ConnectionId;

            // If conference ID is available.
            if (conferenceId != -1)
            {
                request.conferenceId = conferenceId;
                request.conferenceIdSpecified = true;
            }

            // Media Type
            request.type = MediaType.TYPE.MediaTypeVideo;

            this.engine.SendMessage(request);
        }

        /// <summary>
        /// Unmutes only the local participant's video in a conference. Nothing is sent when the
        /// session has no conference id (-1) or no local participant.
        /// </summary>
        public void UnpauseConferenceParticipantRequest(IAacConference session)
        {
            this.loggerService.Write(TraceEventType.Information, "UnpauseConferenceParticipantRequest for session: " + session);
            int conferenceId = this.RetrieveConferenceId(session);
            if (conferenceId != -1)
            {
                IParticipant localParticipant = session.GetLocalParticipant();
                if (localParticipant != null)
                {
                    MuteParticipantRequest msg = new MuteParticipantRequest
                        {
                            conferenceId = conferenceId,
                            participantIds = new[] {localParticipant.AacParticipantId},
                            muteState = false,
                            mediaType = MediaType.TYPE.MediaTypeVideo,
                            targetId = MsgId.Auto
                        };
                    this.engine.SendMessage(msg);
                }
            }
        }

        public void UpdateWindowSize(double width, double height)
        {
            WindowSizeChanged(this, new WindowSizeEventArgs(width, height));
        }

        /// <summary>
        /// Broadcasts an event indicating that a video request has failed.
        /// </summary>
        /// <param name="session">The session that the failed request was associated with.</param>
        /// <param name="requestType">The failed request type.</param>
        public void OnVideoRequestFailed(IFlareSession session, VideoRequestType requestType)
        {
            this.loggerService.Write(TraceEventType.Warning, "Notifying client of request failure: {0}", requestType);
            VideoRequestFailed(this, new VideoRequestArgs(session, requestType));
        }

        /// <summary>
        /// Sends a set camera acqusition mode - false, true
        /// </summary>
        public void ReAcquireCamera()
        {
            this.loggerService.Write(TraceEventType.Information, "ReAcquiring Camera");
            // Acquire mode is turned off and then on again in this order, so the engine reopens
            // the camera. Reversing the two calls would leave acquisition off.
            engine.RequestSetCameraAcquireMode(false);
            engine.RequestSetCameraAcquireMode(true);
        }

        /// <summary>
        /// Requests end session for video call / video session on hold
        /// </summary>
        /// <param name="connectionId">Indicates the video call / video session on hold id which is to be ended</param>
        public void RequestEndSession(int connectionId)
        {
            EndSessionRequest endRequest = new EndSessionRequest();
            endRequest.connectionId = connectionId;
            this.SendRequest(endRequest);
        }

        /// <summary>
        /// Request to initiate escalation of an IM session or an ICC video session to video
        /// </summary>
        /// <param name="session">the concerned session</param>
        /// <param name="remoteVideoWindowData">model to be updated</param>
        public void RequestEscalateVideo(IFlareSession session, VideoConferenceSetupModel remoteVideoWindowData)
        {
            // Non-conference sessions always ask for exactly one remote stream, whatever the
            // window model reports.
            const int realAllocatedStreams = 1;
            int numberOfStreams = 0;
            if (session == null)
            {
                this.loggerService.Write(TraceEventType.Warning, "Tried to escalate null session");
                return;
            }

            // Clearing the flag lets a camera error during this escalation reach the interface
            // again. OnCameraSelectionError sets it after one report.
            this.IsAcquisitionErrorSuppressed = false;
            VideoSettingStreamCount numberOfRemoteVideoStreams = remoteVideoWindowData.NumberOfRemoteVideoStreams;
            numberOfStreams = numberOfRemoteVideoStreams.GetStreamCount();

            // The request event is raised before the engine request is built.
            this.VideoEscalationRequested(this, new DataEventArgs<IFlareSession>(session));
            
            if (session is IAacConference)
            {
                IAacConference aacConference = (IAacConference)session;

                // Conferences that allow more than one stream use the multi-stream request.
                // Single-stream conferences use one bidirectional HD stream.
                if (aacConference.MaxNumberOfVideoStreams > 1)
                {
                    this.RequestChangeVideoSession(session, numberOfStreams, remoteVideoWindowData, VideoRequestType.VideoEscalation);
                }
                else
                {
                    this.RequestBiDirectionalChangeVideoSession(session, remoteVideoWindowData);
                }
            }
            else
            {
                numberOfStreams = realAllocatedStreams;
                this.RequestChangeVideoSession(session, numberOfStreams, remoteVideoWindowData, VideoRequestType.VideoEscalation);
            }   
        }

        /// <summary>
        /// Request to initiate deEscalation of an ICC video session to IM
        /// </summary>
        /// <param name="session">the concerned session</param>
        public void RequestDeEscalateVideo(IFlareSession session)
        {
            if (session == null)
            {
                this.loggerService.Write(TraceEventType.Warning, "Tried to deescalate null session");
                return;
            }

            // A stream count of 0 with no window model sends a MediaActionAdd request with no
            // video information. The pending entry is still recorded, marked as a deescalation.
            this.RequestChangeVideoSession(session, 0, null, VideoRequestType.VideoDeescalate);
        }

        /// <summary>
        /// Request to initiate change in the number of remote video streams for a conference
        /// </summary>
        /// <param name="session">the concerned session</param>
        /// <param name="remoteVideoWindowData">model to be updated</param>
        /// <param name="requestType">the request type</param>
        public void RequestChangeVideoStreamsForConference(IFlareSession session, VideoConferenceSetupModel remoteVideoWindowData, VideoRequestType requestType)
        {
            if (session == null)
            {
                this.loggerService.Write(TraceEventType.Warning, "Tried to change video stream for null session");
                return;
            }

            this.IsAcquisitionErrorSuppressed = false;

            // This is a direct cast, so a session that is not an IAacConference throws
            // InvalidCastException here.
            IAacConference aacConference = (IAacConference)session;
            if (aacConference.MaxNumberOfVideoStreams > 1)
            {
                VideoSettingStreamCount numberOfRemoteVideoStreams = remoteVideoWindowData.NumberOfRemoteVideoStreams;
                int numberOfStreams = numberOfRemoteVideoStreams.GetStreamCount();

                this.RequestChangeVideoSession(session, numberOfStreams, remoteVideoWindowData, requestType);
            }
            else
            { 
                // Should never arrive here as it is blocked at the GUI level
                this.loggerService.Write(TraceEventType.Warning, "RequestChangeVideoStreamsForConference - Video Stream count unchanged, max streams = {0}; this should not happen since this is blocked at the GUI", aacConference.MaxNumberOfVideoStreams);
                return;
            }
        }

        /// <summary>
        /// Returns true only when the local handle and all remote handles match the last bind in
        /// the same order. Any difference also replaces the stored handles, so a later identical
        /// call is then skipped.
        /// </summary>
        private bool IsDuplicateHandleRequest(string localHandle, string[] remoteHandles)
        {
            string[] handles = new string[0];
            if (remoteHandles != null)
            {
                handles = remoteHandles;
            }

            // A null remote list is treated as empty. For example, local "L" with remotes
            // ["R1","R2"] gives ["L","R1","R2"].
            string[] fullHandles = new string[handles.Length + 1];
            fullHandles[0] = localHandle;
            for (int ii = 0; ii < handles.Length; ++ii)
            {
                fullHandles[ii + 1] = handles[ii];
            }
            if (fullHandles.Length != lastBindWindowsHandles.Length)
            {
                lastBindWindowsHandles = fullHandles;
                return false;
            }
            for (int ii = 0; ii < fullHandles.Length; ++ii)
            {
                if (fullHandles[ii] != lastBindWindowsHandles[ii])
                {
                    lastBindWindowsHandles = fullHandles;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Bind video into controls we have rendered in Flare
        /// </summary>
        /// <param name="localHandle">the handle to the resource</param>
        /// <param name="remoteHandles">the remote handle list</param>
        public void BindWindowControlsIntoSpark(string localHandle, string[] remoteHandles)
        {
            if (this.IsDuplicateHandleRequest(localHandle, remoteHandles))
            {
                this.loggerService.Write(TraceEventType.Information, "Not binding windows - same as last binding");
                return;
            }
            SetVideoWindowControlRequest message = new SparkManager.SetVideoWindowControlRequest();

            // Local
            message.localWindow = localHandle;

            // Remote
            if (remoteHandles != null && remoteHandles.Length > 0)
            {
                // The first remote handle goes in remoteWindow and the rest go in
                // remoteWindowList. For example, [R1,R2,R3] sends R1, then [R2,R3].
                message.remoteWindow = remoteHandles[0];

                // If we have more remote windows then we should add to the list
                if (remoteHandles.Length > 1)
                {
                    string[] windowGroups = new string[remoteHandles.Length - 1];
                    for (int index = 0; index < remoteHandles.Length - 1; index++)
                    {
                        windowGroups[index] = remoteHandles[index + 1];
                    }

                    message.remoteWindowList = windowGroups;
                }
            }

            // Send Request
            this.engine.SendMessage(message);
        }

        /// <summary>
        /// Sends the set camera acqusition mode - acquire true/false
        /// </summary>
        /// <param name="acquire">the mode for acquire camera</param>
        public void RequestSetCameraAcquireMode(bool acquire)
        {
            this.engine.RequestSetCameraAcquireMode(acquire);
        }

        /// <summary>
        /// Routing the Spark messages to internal event handlers here
        /// </summary>
        /// <param name="sender">the calling object</param>
        /// <param name="args">the event args</param>
        private void OnReceivedMessage(object sender, ReceivedEventArgs args)
        {
            // Message types are tested in order and only the first matching branch runs. Types not
            // listed here are ignored.
            BaseMessage message = args.msg;

            // Mute state
            if (message is MuteStateEvent)
            {
                HandleMuteState((MuteStateEvent)message);
            }

            // Mute activity changed
            else if (message is SessionMediaVideoActivityEvent)
            {
                HandleVideoActivityEvent((SessionMediaVideoActivityEvent)message);
            }

            // Video size changed
            else if (message is VideoResolutionChangeEvent)
            {
                HandleVideoResolutionChangedEvent((VideoResolutionChangeEvent)message);
            }

            // Camera Selection Changed
            else if (message is CameraSelectionChangeEvent)
            {
                this.HandleCameraSelectionChangedEvent((CameraSelectionChangeEvent)message);
            }

            // Camera VersionResponse
            else if (message is GetVideoCameraInfoResponse)
            {
                DoVideoCameraInfoResponse((GetVideoCameraInfoResponse)message);
                // CameraListChanged is raised after the list has been rebuilt, so subscribers read
                // the updated AvailableCameras.
                this.CameraListChanged(this, new CameraListChangedEventArgs());
            }

            // Camera Mute Response
            else if (message is MuteSessionResponse)
            {
                this.HandleMuteSessionResponse((MuteSessionResponse)message);
            }

            // Camera unmute response
            else if (message is UnmuteSessionResponse)
            {
                this.HandleUnmuteSessionResponse((UnmuteSessionResponse)message);
            }

            // Video Participants event
            else if (message is VideoParticipantIdEvent)
            {
                this.HandleVideoParticipantIdEvent((VideoParticipantIdEvent)message);
            }

            // Change session message response.
            else if (message is ChangeSessionVideoResponse)
            {
                this.HandleVideoEscalationResponse((ChangeSessionVideoResponse)message);
            }

            // Conference video capabilities restricted event
            else if (message is ConferenceVideoCapabilitiesRestrictedEvent)
            {
                this.HandleConferenceVideoCapabilitiesRestrictedEvent((ConferenceVideoCapabilitiesRestrictedEvent)message);
            }

            // Video capabilities restricted event
            else if (message is VideoCapabilityRestrictionEvent)
            {
                this.HandleConferenceVideoCapabilitiesRestrictedEvent((VideoCapabilityRestrictionEvent)message);
            }

            else if (message is HoldSessionResponse || message is UnholdSessionResponse)
            {
                HandleHoldOrUnholdResponse((BaseResponse)message);
            }
        }

        private void HandleHoldOrUnholdResponse(BaseResponse response)
        {
            // A status of 0 means success and is ignored. Any other status reports a hold or
            // resume failure, and the session may be null if it cannot be found.
            if (0 != response.statusCode)
            {
                IFlareSession session=null;
                if(response is HoldSessionResponse)
                {
                    session = this.FindFlareSession(((HoldSessionResponse)response).connectionId, -1);
                    this.VideoRequestFailed(this, new VideoRequestArgs(session, VideoRequestType.HoldVideoSession));
                }
                else
                {
                    session = this.FindFlareSession(((UnholdSessionResponse)response).connectionId, -1);
                    this.VideoRequestFailed(this, new VideoRequestArgs(session, VideoRequestType.ResumeVideoSession));
                }
            }
        }

        private void HandleVideoEscalationResponse(ChangeSessionVideoResponse changeSessionVideoResponse)
        {
            FlareVideoPendingRequest pendingRequest = null;
            // Responses whose requestId is not tracked are ignored. This includes ids already
            // removed by HandleVideoActivityEvent.
            this.pendingRequests.TryGetValue(changeSessionVideoResponse.requestId, out pendingRequest);
            if (pendingRequest != null)
            {
                this.pendingRequests.Remove(changeSessionVideoResponse.requestId);
                // Status 2 counts as neither failure nor success, so it raises nothing. Status 0
                // is success, and every other value is failure.
                if (2 != changeSessionVideoResponse.statusCode 
                    && 0 != changeSessionVideoResponse.statusCode)
                {
                    this.VideoStateChangeFailed(this, new VideoStateChangeFailedEventArgs(pendingRequest.PendingFlareSession, pendingRequest.PendingRequestType));
                    if (pendingRequest.PendingRequestType == VideoRequestType.VideoEscalation)
                    {
                        ((ICommandResponseHandler)pendingRequest.PendingFlareSession).HandleCommandRequestResponse(new CommandBaseResponse(this, SparkResponseStatusType.IM_VIDEO_ESCALATE_FAILED));
                    }
                    if (pendingRequest.PendingRequestType == VideoRequestType.VideoDeescalate)
                    {
                        ((ICommandResponseHandler)pendingRequest.PendingFlareSession).HandleCommandRequestResponse(new CommandBaseResponse(this, SparkResponseStatusType.ICC_VIDEO_DEESCALATE_FAILED));
                    }
                }
                else if (0 == changeSessionVideoResponse.statusCode
                    && (pendingRequest.PendingRequestType == VideoRequestType.VideoEscalation
                        || pendingRequest.PendingRequestType == VideoRequestType.VideoDeescalate))
                {
                    // Only escalation and deescalation requests are reported to the session on
                    // success.
                    SparkResponseStatusType responseStatusType = pendingRequest.PendingRequestType == VideoRequestType.VideoEscalation ? SparkResponseStatusType.IM_VIDEO_ESCALATED : SparkResponseStatusType.ICC_VIDEO_DEESCALATED;

                    ((ICommandResponseHandler)pendingRequest.PendingFlareSession).HandleCommandRequestResponse(new CommandBaseResponse(this, responseStatusType));
                }
            }
        }

        private void HandleConferenceParticipantsListChanged(object sender, ConferenceParticipantsListEventArgs e)
        {
            if (e.Session.Participants.Count == 0)
            {
                // When a conference has no participants left, its streams are cleared with a
                // discard event. Connection id, session id and source id are all -1 or 0 here.
                this.OnVideoParticipantIdEvent(new VideoParticpantIdEventArgs(-1, e.Session.ConferenceId, -1, null, true, e.Session, null, 0));
            }
        }

        private void HandleVideoParticipantIdEvent(VideoParticipantIdEvent message)
        {
            int connectionId = message.connectionId;
            int conferenceId = message.conferenceId;
            uint sourceId = message.sourceId;
            int sessionId = message.sessionId;
            // Source id 0 means the stream is no longer in use, so the interface should drop it.
            bool discard = message.sourceId == 0;
            string windowId = Convert.ToString(message.windowId);
            IFlareSession session = this.sessionService.GetSessionFromConnectionId(connectionId);
            if (session == null)
            {
                return;
            }

            if (!(session is IAacConference) || discard)
            {
                this.OnVideoParticipantIdEvent(new VideoParticpantIdEventArgs(connectionId, conferenceId, sessionId, null, discard, session, windowId, sourceId));
                return;
            }

            IAacConference conference = (IAacConference)session;
            // A null participant is passed on when no participant has this source id.
            IParticipant participant = conference.Participants.FirstOrDefault(item => item.EngineParticipantVideoId == sourceId);
            this.OnVideoParticipantIdEvent(new VideoParticpantIdEventArgs(connectionId, conferenceId, sessionId, participant, discard, session, windowId, sourceId));
        }

        private void OnVideoParticipantIdEvent(VideoParticpantIdEventArgs idEvent)
        {
            this.loggerService.Write(TraceEventType.Information, "Notifying client of video stream change: {0}", idEvent);
            this.VideoParticipantChanged(this, idEvent);
        }

        /// <summary>
        /// Handler for unmute response
        /// </summary>
        /// <param name="resp">Unmutesession response received</param>
        private void HandleUnmuteSessionResponse(UnmuteSessionResponse resp)
        {
            // Check if the unmute succeeded or not
            // status != 0 - means failure or unmute was not accepted
            if (resp.statusCode != 0 && resp.statusCode != 2)
            {
                int conferenceId = -1;

                if (resp.conferenceIdSpecified)
                {
                    conferenceId = resp.conferenceId;
                }

                // Find the session
                IFlareSession failedSession = this.FindFlareSession(resp.connectionId, conferenceId);
                this.OnVideoRequestFailed(failedSession, VideoRequestType.UnpauseVideo);
            }
        }

        /// <summary>
        /// Handler for muted response
        /// </summary>
        /// <param name="resp">MuteSession response received</param>
        private void HandleMuteSessionResponse(MuteSessionResponse resp)
        {
            // Check if the mute succeeded or not
            // status != 0 - means failure or mute was not accepted.
            if (resp.statusCode != 0 && resp.statusCode != 2)
            {
                int conferenceId = -1;
                
                if (resp.conferenceIdSpecified)
                {
                    conferenceId = resp.conferenceId;
                }

                // Find the session
                IFlareSession failedSession = this.FindFlareSession(resp.connectionId, conferenceId);
                this.OnVideoRequestFailed(failedSession, VideoRequestType.PauseVideo);
            }
        }

        /// <summary>
        /// Updates internal data structures based on the camera selection change event received.
        /// </summary>
        /// <param name="mediaEvent">Camera watch change event</param>
        private void HandleCameraSelectionChangedEvent(CameraSelectionChangeEvent mediaEvent)
        {
            this.loggerService.Write(TraceEventType.Information, "Camera Selection Change Event");
            // The previous camera is saved before SelectedCameraName may change.
            // DoVideoCameraInfoResponse compares the new camera list against it.
            this.lastSelectedCameraToDetectCablePull = this.SelectedCameraName;

            if (!string.IsNullOrEmpty(mediaEvent.selectedCamera) && mediaEvent.selectedCamera != CAMERA_NONE)
            {
                // Update everything i needed.
                this.IsCameraConnected = true;
                this.SelectedCameraName = mediaEvent.selectedCamera;
            }
            else
            {
                // Could not blindly do a check in the Client code since we get a NONE as the selected camera
                // only when acquire camera mode is used.
                if (mediaEvent.acquireCameraMode)
                {
                    // Notify client that we were unable to acquire the camera
                    this.IsCameraConnected = false;
                    // The error is reported with the old camera name, so it has to be raised
                    // before the name is cleared below.
                    this.OnCameraSelectionError(this.SelectedCameraName, CameraError.COULD_NOT_OPEN_CAMERA);

                    // Update everything i needed.
                    this.SelectedCameraName = null;
                }
            }

            this.loggerService.Write(TraceEventType.Information, "Camera Changed (Selection change) Event : acquireCameraMode is " + mediaEvent.acquireCameraMode + " and selectedCamera is " + mediaEvent.selectedCamera);

            // Notify the client of the video preferences changed event.
            this.CameraSelectionChanged(this, new CameraSelectionChangedEventArgs(mediaEvent.acquireCameraMode, mediaEvent.selectedCamera, mediaEvent.cameraDriverInfo.isGenericDriver));

            // The camera list is only refreshed while a camera is connected. Its response may then
            // report a pulled cable for the previous camera.
            if (IsCameraConnected)
            {
                DoGetCameraInfo();
            }
        }

        /// <summary>
        /// Sends event indicating a video resolution has changed to those interested.
        /// </summary>
        /// <param name="videoSizeEvent">Video resulotion has changed event</param>
        private void HandleVideoResolutionChangedEvent(VideoResolutionChangeEvent videoSizeEvent)
        {
            if (videoSizeEvent.isRemote)
            {
                this.RemoteVideoResolutionChanged(this, new VideoResolutionEventArgs(videoSizeEvent.connectionId, videoSizeEvent.conferenceId, videoSizeEvent.width, videoSizeEvent.height, videoSizeEvent.windowId));
                this.loggerService.Write(TraceEventType.Information, "RemoteVideoSizeChanged: connectionId[{0}] conferenceId[{1}] height[{2}], width[{3}], windowId[{4}]", videoSizeEvent.connectionId, videoSizeEvent.conferenceId, videoSizeEvent.height, videoSizeEvent.width, videoSizeEvent.windowId);
            }
            else
            {
                this.LocalVideoResolutionChanged(this, new VideoResolutionEventArgs(videoSizeEvent.connectionId, videoSizeEvent.conferenceId, videoSizeEvent.width, videoSizeEvent.height, videoSizeEvent.windowId));
                this.loggerService.Write(TraceEventType.Information, "LocalVideoSizeChanged:: connectionId[{0}] conferenceId[{1}] height[{2}], width[{3}], windowId[{4}]", videoSizeEvent.connectionId, videoSizeEvent.conferenceId, videoSizeEvent.height, videoSizeEvent.width, videoSizeEvent.windowId);
            }
        }
        
        /// <summary>
        /// Sends event indicating video of the give session has become active or inactive.
        /// </summary>
        /// <param name="mediaEvent">video activity changed event</param>
        private void HandleVideoActivityEvent(SessionMediaVideoActivityEvent mediaEvent)
        {
            this.loggerService.Write(TraceEventType.Information, "Session Media Video Activity Event");

            // A negative connection id is only logged. Processing goes on, and FindFlareSession
            // then falls back to a conference lookup.
            if (mediaEvent.connectionId < 0)
            {
                this.loggerService.Write(TraceEventType.Information, "OnEventMessage() : SessionMediaVideoActivityEvent received from Spark without Connection Id - Valid only for Adaptor wide Mute");
            }

            // Sanity check.
            if (mediaEvent.videoActivityInfo == null || mediaEvent.videoActivityInfo.Length <= 0)
            {
                this.loggerService.Write(TraceEventType.Error, "SessionMediaVideoActivityEvent did not contain VideoActivityInformation");
                return;
            }

            // Get the Flare Session corresponding to this connection Id.
            IFlareSession session = this.FindFlareSession(mediaEvent.connectionId, mediaEvent.conferenceId);
            if (session == null)
            {
                return;
            }

            // Mark the pending request (if exist) as being processed
            foreach (KeyValuePair<int, FlareVideoPendingRequest> request in this.pendingRequests)
            {
                FlareVideoPendingRequest pendingRequest = request.Value;
                if (session == pendingRequest.PendingFlareSession
                    && (pendingRequest.PendingRequestType == VideoRequestType.RestoreVideoSession
                       || pendingRequest.PendingRequestType == VideoRequestType.VideoEscalation
                       || pendingRequest.PendingRequestType == VideoRequestType.VideoDeescalate))
                { 
                    this.pendingRequests.Remove(request.Key);
                    break;
                }
            }

            if (session is IAacConference)
            {
                this.HandleVideoActivityEventForConference(session, mediaEvent);
            }
            else
            {
                this.HandleVideoActivityEventForP2P(session, mediaEvent);
            }
        }

        /// <summary>
        /// vasRank and groupId are narrowed to byte. Values above 255 wrap, for example 256 becomes
        /// 0.
        /// </summary>
        private VideoRemoteStreamModel CreateModelFromInfo(VideoActivityInformation videoInfo)
        {
            return new VideoRemoteStreamModel(
                videoInfo.videoInformation.windowId,
                (byte)videoInfo.videoInformation.vasRank,
                (byte)videoInfo.videoInformation.groupId,
                videoInfo.videoInformation.sessionId)
                {
                    VideoActive = videoInfo.videoActive
                };
        }
        
        private void UpdateActiveVideoSessions(bool isVideoActive, IFlareSession session)
        {
            if (isVideoActive)
            {
                // Add the session
                if (!this.ActiveVideoSessions.Contains(session))
                {
                    this.ActiveVideoSessions.Add(session);
                }
            }
            else
            {
                // Remove the session
                if (this.ActiveVideoSessions.Contains(session))
                {
                    this.ActiveVideoSessions.Remove(session);
                }
            }
        }

        private void HandleVideoActivityEventForConference(IFlareSession session, SessionMediaVideoActivityEvent mediaEvent)
        {
            List<VideoRemoteStreamModel> remoteVideoList = new List<VideoRemoteStreamModel>();
            bool isConferenceVideoActive = false;
            VideoRemoteStreamModel localVideoElement = null;

            // The local-mute flag is always read from the first entry, even when that entry is
            // also a remote stream.
            VideoActivityInformation lvideoInfo0 = mediaEvent.videoActivityInfo[0];
            bool? videoLocalMuted = null;
            if (lvideoInfo0.videoLocalMutedSpecified)
            {
                videoLocalMuted = lvideoInfo0.videoLocalMuted;
            }
            int index = 0;
            // With more than one entry, entry 0 is the local stream and the rest are remote. A
            // single entry is treated as a remote stream with no local element.
            if (mediaEvent.videoActivityInfo.Length > 1)
            {
                localVideoElement = this.CreateModelFromInfo(mediaEvent.videoActivityInfo[0]);
                isConferenceVideoActive |= mediaEvent.videoActivityInfo[0].videoActive;
                index = 1;
            }

            for (; index < mediaEvent.videoActivityInfo.Length; index++)
            {
                VideoActivityInformation videoInfo = mediaEvent.videoActivityInfo[index];

                VideoRemoteStreamModel e = this.CreateModelFromInfo(videoInfo);

                remoteVideoList.Add(e);
                isConferenceVideoActive |= videoInfo.videoActive;
            }

            this.UpdateActiveVideoSessions(isConferenceVideoActive, session);
            VideoActivityEventArgs videoActivityEvent = new VideoActivityEventArgs(session, isConferenceVideoActive, remoteVideoList, localVideoElement);
            this.VideoActivityChanged(this, videoActivityEvent);

            if (videoLocalMuted.HasValue)
            {
                this.LocalMuteChanged(this, new MuteVideoEventArgs(session, mediaEvent.connectionId, videoLocalMuted.Value));
            }
        }

        private void HandleVideoActivityEventForP2P(IFlareSession session, SessionMediaVideoActivityEvent mediaEvent)
        {
            List<VideoRemoteStreamModel> remoteVideoList = new List<VideoRemoteStreamModel>();
            bool isConferenceVideoActive = false;
            bool? videoLocalMuted = null;

            // Remote video counts as muted unless the hold flag says otherwise. A remote-mute flag
            // can set muted but never clear it, for example hold=false with remoteMuted=true gives
            // muted.
            bool videoRemoteMuted = true;
            // P2P uses only the first activity entry and ignores the others.
            VideoActivityInformation videoInfo = mediaEvent.videoActivityInfo[0];

            VideoRemoteStreamModel item = this.CreateModelFromInfo(videoInfo);

            remoteVideoList.Add(item);
            isConferenceVideoActive = videoInfo.videoActive;
            if (videoInfo.videoLocalMutedSpecified)
            {
                videoLocalMuted = videoInfo.videoLocalMuted;
            }

            if (videoInfo.videoHoldSpecified)
            {
                videoRemoteMuted = videoInfo.videoHold;
            }

            if (videoInfo.videoRemoteMutedSpecified)
            {
                videoRemoteMuted = videoRemoteMuted || videoInfo.videoRemoteMuted;
            }

            this.UpdateActiveVideoSessions(isConferenceVideoActive, session);
            VideoActivityEventArgs videoActivityEvent = new VideoActivityEventArgs(session, isConferenceVideoActive, remoteVideoList, null);

            if (session.Participants.Count > 0 && session.Participants[0] != null)
            {
                videoActivityEvent.ParticipantName = session.Participants[0].DisplayName;
            }

            this.VideoActivityChanged(this, videoActivityEvent);

            if (videoLocalMuted.HasValue)
            {
                this.LocalMuteChanged(this, new MuteVideoEventArgs(session, mediaEvent.connectionId, videoLocalMuted.Value));
            }

            this.loggerService.Write(TraceEventType.Information, "Remote Video Mute State Changed to: " + videoRemoteMuted);
            this.RemoteMuteChanged(this, new MuteVideoEventArgs(session, mediaEvent.connectionId, videoRemoteMuted));
        }

        private void HandleMuteState(MuteStateEvent mediaEvent)
        {
            this.loggerService.Write(TraceEventType.Information, "Local Video Muted Event");

            if (mediaEvent.videoMutedSpecified)
            {
                this.loggerService.Write(TraceEventType.Information, "Local Video Mute State Changed to: " + mediaEvent.videoMuted);
                // Conference id -1 is passed, so the promote-conference fallback only looks for a
                // conference with id -1.
                IFlareSession session = this.FindFlareSession(mediaEvent.connectionId, -1);
                this.LocalMuteChanged(this, new MuteVideoEventArgs(session, mediaEvent.connectionId, mediaEvent.videoMuted));
            }
        }

        /// <summary>
        /// Upon receiving this event the client should take corrective actions.
        /// </summary>
        /// <param name="msg">The message containing the ConferenceVideoCapabilitiesRestricted event details.</param>
        private void HandleConferenceVideoCapabilitiesRestrictedEvent(VideoCapabilityRestrictionEvent msg)
        {
            if (msg.restrictionType == CapabilityRestriction.TYPE.LocalCPUOverload)
            {
                // Only a CPU overload that actually stopped video is reported. Other restriction
                // types are ignored.
                if (msg.VideoStopped == true)
                {
                    ConferenceVideoCapabilitiesRestrictedEventArgs eventArg = new ConferenceVideoCapabilitiesRestrictedEventArgs(ConferenceVideoCapabilitiesRestrictionType.LocalCpuRestricted);
                    this.ConferenceVideoCapabilitiesRestrictedEventChanged(this, eventArg);
                    this.loggerService.Write(TraceEventType.Warning, "Video stream dropped due to local CPU");
                }
            }
        }

        /// <summary>
        /// Upon receiving this event the client should take corrective actions.
        /// </summary>
        /// <param name="msg">The message containing the ConferenceVideoCapabilitiesRestricted event details.</param>
        private void HandleConferenceVideoCapabilitiesRestrictedEvent(ConferenceVideoCapabilitiesRestrictedEvent msg)
        {
            ConferenceVideoCapabilitiesRestrictedEventArgs eventArg = null;
            switch (msg.cause)
            {
                case ConferenceVideoCapabilitiesRestrictionCause.TYPE.MediaRequestRejected:
                    eventArg = new ConferenceVideoCapabilitiesRestrictedEventArgs(ConferenceVideoCapabilitiesRestrictionType.MediaRequestRejected);
                    break;
                case ConferenceVideoCapabilitiesRestrictionCause.TYPE.ConfParamUpdate:
                    eventArg = new ConferenceVideoCapabilitiesRestrictedEventArgs(ConferenceVideoCapabilitiesRestrictionType.MaxResolutionChange);
                    break;
                case ConferenceVideoCapabilitiesRestrictionCause.TYPE.RemoteEndpointVideoNotEnabled:
                    eventArg = new ConferenceVideoCapabilitiesRestrictedEventArgs(ConferenceVideoCapabilitiesRestrictionType.RemoteEndpointVideoNotEnabled);
                    // The args are built before the duplicate check. A repeat for the same session
                    // returns without raising the event.
                    if (this.videoNotEnabledProvidedSessions.Contains(msg.sessionId))
                    {
                        return;
                    }

                    this.videoNotEnabledProvidedSessions.Add(msg.sessionId);
                    break;
                case ConferenceVideoCapabilitiesRestrictionCause.TYPE.LocalCPUOverload:
                case ConferenceVideoCapabilitiesRestrictionCause.TYPE.LocalCPUOverloadReset:
                    // This event is received along with Video restricted event 
                    // Selecting a different camera is not going to help here.
                    // CPU is already under heavy usage
                    {
                        // CPU overload causes are handled by the VideoCapabilityRestrictionEvent
                        // handler, so this one raises nothing for them.
                        return;
                    }

                case ConferenceVideoCapabilitiesRestrictionCause.TYPE.DurationTimeRestriction:
                    {
                        eventArg = new ConferenceVideoCapabilitiesRestrictedEventArgs(ConferenceVideoCapabilitiesRestrictionType.DurationTimeRestriction);
                        break;
                    }

                case ConferenceVideoCapabilitiesRestrictionCause.TYPE.BwTimeRestriction:
                    {
                        eventArg = new ConferenceVideoCapabilitiesRestrictedEventArgs(ConferenceVideoCapabilitiesRestrictionType.BwTimeRestriction);
                        break;
                    }

                case ConferenceVideoCapabilitiesRestrictionCause.TYPE.BwMinimumRestriction:
                    {
                        eventArg = new ConferenceVideoCapabilitiesRestrictedEventArgs(ConferenceVideoCapabilitiesRestrictionType.BwMinimumRestriction);
                        break;
                    }

                case ConferenceVideoCapabilitiesRestrictionCause.TYPE.NetworkOutageRestriction:
                    {
                        eventArg = new ConferenceVideoCapabilitiesRestrictedEventArgs(ConferenceVideoCapabilitiesRestrictionType.NetworkOutageRestriction);
                        break;
                    }

                default:
                    this.loggerService.Write(TraceEventType.Warning, "ConferenceVideoCapabilitiesRestrictedEvent with unknown cause type received.  Cause Type={0}", msg.cause);
                    return;
            }

            this.ConferenceVideoCapabilitiesRestrictedEventChanged(this, eventArg);
        }

        #region Handler
        /// <summary>
        /// Handler for a new session being added to the session service.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameters.</param>
        private void sessionService_SessionAdded(object sender, SessionAddedEventArgs e)
        {
            this.IsAcquisitionErrorSuppressed = false;
        }

        /// <summary>
        /// Handler for a session state change in the session service.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event parameters.</param>
        private void sessionService_SessionStateChanged(object sender, SessionStatusEventArgs e)
        {
            switch (e.CurrentState)
            {
                case SessionState.InCall:
                case SessionState.PartyAdded:
                    if (e.Session.IsVideo)
                    {
                        if (e.CurrentState == SessionState.InCall)
                        {
                            this.NotifyVideoCallStatus(e.Session, true, MediaDirection.TYPE.DirectionOut);
                        }
                    }

                    break;
                case SessionState.LeftConference:
                case SessionState.PartyDropped:
                    if (e.Session.IsVideo)
                    {
                        this.NotifyVideoCallStatus(e.Session, true, MediaDirection.TYPE.DirectionOut | MediaDirection.TYPE.DirectionIn);
                        // A dropped or departed party on a video session keeps the session counted
                        // as active video.
                        if (!this.ActiveVideoSessions.Contains(e.Session))
                        {
                            this.ActiveVideoSessions.Add(e.Session);
                        }
                    }
                    else
                    {
                        this.NotifyVideoCallStatus(e.Session, false, MediaDirection.TYPE.DirectionNone);
                    }

                    break;
                case SessionState.CallEnded:
                    this.ActiveVideoSessions.Remove(e.Session);
                    if (e.Session.ConcreteType == SessionType.AcPTpConference)
                    {
                        // This removes by ConnectionId while entries are added by the event's
                        // sessionId, so it only clears the entry when those two values are equal.
                        this.videoNotEnabledProvidedSessions.Remove(e.Session.ConnectionId);
                    }

                    this.NotifyVideoCallStatus(e.Session, false, MediaDirection.TYPE.DirectionNone);
                    break;
                case SessionState.InConference:
                case SessionState.PartyResumed:
                    if (e.Session.IsVideo)
                    {
                        this.NotifyVideoCallStatus(e.Session, true, MediaDirection.TYPE.DirectionNone);
                    }

                    break;
                case SessionState.CallEstablished:
                case SessionState.CallQueued:
                case SessionState.ConferenceEnded:
                    break;
            }
        }
        #endregion Handler

        /// <summary>
        /// Notifies the call status of the passed in session.
        /// </summary>
        /// <param name="session">the concerned session</param>
        /// <param name="videoStatus">the video status</param>
        /// <param name="direction">the video direction</param>
        private void NotifyVideoCallStatus(IFlareSession session, bool videoStatus, MediaDirection.TYPE direction)
        {
            if (videoStatus)
            {
                // A true status is raised first. The state checks below can then raise a second
                // event, for example a false one, for the same call.
                this.VideoCallStatus(this, new VideoCallStatusArgs(session, true));
            }

            if (session is ICMConference)
            {
                if (session.CurrentState == SessionState.CallEnded)
                {
                    this.VideoCallStatus(this, new VideoCallStatusArgs(session, false));
                }
            }

            switch (session.CurrentState)
            {
                case SessionState.Held:
                case SessionState.PartyHeld:
                case SessionState.RemoteHeld:
                case SessionState.PartyDropped:
                case SessionState.PartyResumed:
                    if (session.IsVideo)
                    {
                        this.VideoCallStatus(this, new VideoCallStatusArgs(session, true));
                    }

                    break;
                default:
                    // Outside hold or drop states, DirectionNone means video is off, so a false
                    // status is raised.
                    if (direction == MediaDirection.TYPE.DirectionNone)
                    {
                        this.VideoCallStatus(this, new VideoCallStatusArgs(session, false));
                    }

                    break;
            }
        }

        private int RetrieveConferenceId(IFlareSession session)
        {
            if (session is IAacConference)
            {
                return (session as IAacConference).ConferenceId;
            }

            return -1;
        }

        // Spark response to get video camera info.
        private void DoVideoCameraInfoResponse(GetVideoCameraInfoResponse message)
        {
            this.loggerService.Write(TraceEventType.Information, "Video camera info response");

            this.AvailableCameras.Clear();
            foreach (string camera in message.cameraList)
            {
                // "auto" and "none" are engine pseudo entries, not devices, and are never offered
                // in the list.
                if (!camera.Equals("auto", StringComparison.OrdinalIgnoreCase) &&
                   !camera.Equals("none", StringComparison.OrdinalIgnoreCase))
                    this.AvailableCameras.Add(camera);
            }

            // If the camera selected before the last change is missing from the new list, the
            // device is taken as unplugged and a camera error is raised.
            if (!this.AvailableCameras.Contains(this.lastSelectedCameraToDetectCablePull)
                && !string.IsNullOrEmpty(this.lastSelectedCameraToDetectCablePull))
            {
                this.OnCameraSelectionError(this.lastSelectedCameraToDetectCablePull, CameraError.COULD_NOT_OPEN_CAMERA);
            }
        }

        private void OnCameraSelectionError(string cameraName, CameraError err)
        {
            // At most one camera error is raised until something clears the flag. New sessions,
            // escalation and stream changes clear it, and so does an outside caller.
            if (this.configService.IsVideoEnabled && !this.IsAcquisitionErrorSuppressed)
            {
                this.IsAcquisitionErrorSuppressed = true;
                this.CameraSelectionError(this, new CameraAcquisitionErrorArgs(cameraName, err));
            }
        }

        /// <remarks>
        /// Here its assumed that this uses BiDirectional Video(which is the case for Radvision)
        /// </remarks>
        private void RequestBiDirectionalChangeVideoSession(IFlareSession session, VideoConferenceSetupModel remoteVideoWindowData)
        {
            if (session == null)
            {
                this.loggerService.Write(TraceEventType.Warning, "RequestBiDirectionalChangeVideoSession session is null");
                return;
            }

            this.loggerService.Write(TraceEventType.Information, "RequestBiDirectionalChangeVideoSession (probably for radvision)");
            int connectionId = session.ConnectionId;
            int conferenceId = this.RetrieveConferenceId(session);

            ChangeSessionVideoRequest changeSessionVideoRequest = new ChangeSessionVideoRequest();
            changeSessionVideoRequest.connectionId = connectionId;
            if (conferenceId == -1)
            {
                changeSessionVideoRequest.conferenceIdSpecified = false;
                changeSessionVideoRequest.conferenceId = -1;
            }
            else
            {
                changeSessionVideoRequest.conferenceIdSpecified = true;
                changeSessionVideoRequest.conferenceId = conferenceId;
            }

            // Media Action
            changeSessionVideoRequest.action = MediaAction.TYPE.MediaActionAdd;

            //Resolution Type
            if (remoteVideoWindowData != null)
            {
                changeSessionVideoRequest.videoInformation = new VideoInformation[1];
                VideoInformation information = new VideoInformation();
                information.direction = MediaDirection.TYPE.DirectionOut | MediaDirection.TYPE.DirectionIn;
                
                // Fixing this to HD resolution for now.
                information.size = new VideoSize();
                information.size.height = 720;
                information.size.width = 1280;
                information.vasRank = 0;
                information.groupId = 0;
                if (remoteVideoWindowData.SendStreamInfo != null &&
                    remoteVideoWindowData.SendStreamInfo.MediaSessionId != -1)
                {
                    information.sessionId = remoteVideoWindowData.SendStreamInfo.MediaSessionId;
                }
                else
                {
                    // With no usable send stream info, the first remote frame's media session id
                    // is used. That frame is then marked -1 as the sending stream, so
                    // RemoteFrameList must not be empty.
                    information.sessionId = remoteVideoWindowData.RemoteFrameList[0].MediaSessionId;
                    remoteVideoWindowData.RemoteFrameList[0].MediaSessionId = -1; //sending
                }

                information.windowId = remoteVideoWindowData.RemoteFrameList[0].WindowId;

                changeSessionVideoRequest.videoInformation[0] = information;
            }

            this.SendRequest(changeSessionVideoRequest);

            // The requestId is read after SendRequest, so this relies on it being filled in by the
            // time the send returns. The entry is recorded whatever the session type.
            this.pendingRequests[changeSessionVideoRequest.requestId] = new FlareVideoPendingRequest(session, VideoRequestType.VideoEscalation);
        }

        /// <summary>
        /// Make request for video call with VideoConferenceSetupModel
        /// </summary>
        /// <param name="session">Current Session</param>
        /// <param name="numberOfStream">Number of stream</param>
        /// <param name="remoteVideoWindowData">VideoConferenceSetupModel which contains the information regarding the video windows</param>
        /// <param name="reqType">the request type</param>
        private void RequestChangeVideoSession(IFlareSession session, int numberOfStream, VideoConferenceSetupModel remoteVideoWindowData, VideoRequestType reqType)
        {
            if (session == null)
            {
                this.loggerService.Write(TraceEventType.Warning, "RequestChangeVideoSession session is null");
                return;
            }

            int connectionId = session.ConnectionId;
            int conferenceId = this.RetrieveConferenceId(session);

            ChangeSessionVideoRequest changeSessionVideoRequest = new ChangeSessionVideoRequest();
            changeSessionVideoRequest.connectionId = connectionId;
            if (conferenceId == -1)
            {
                changeSessionVideoRequest.conferenceIdSpecified = false;
                changeSessionVideoRequest.conferenceId = -1;
            }
            else
            {
                changeSessionVideoRequest.conferenceIdSpecified = true;
                changeSessionVideoRequest.conferenceId = conferenceId;
            }

            // Media Action
            changeSessionVideoRequest.action = MediaAction.TYPE.MediaActionAdd;

            if (numberOfStream > 0 && remoteVideoWindowData != null)
            {
                if (session is IAacConference)
                {
                    // Conferences get one extra slot for the local send stream at index 0. For
                    // example, 3 remote streams give an array of 4.
                    changeSessionVideoRequest.videoInformation = new VideoInformation[numberOfStream + 1];
                }
                else
                {
                    changeSessionVideoRequest.videoInformation = new VideoInformation[numberOfStream];
                }

                int videoInformationIndex = 0;
                if (session is IAacConference)
                {
                    VideoInformation localInformation = new VideoInformation();
                    localInformation.direction = MediaDirection.TYPE.DirectionOut;
                    
                    // Fixing this to HD resolution for now.
                    localInformation.size = new VideoSize();
                    localInformation.size.height = 720;
                    localInformation.size.width = 1280;
                    localInformation.vasRank = 0;
                    localInformation.groupId = 0;
                    if (remoteVideoWindowData.SendStreamInfo != null &&
                        remoteVideoWindowData.SendStreamInfo.MediaSessionId != -1)
                    {
                        // During escalation the local stream sends -1 instead of its known media
                        // session id.
                        localInformation.sessionId = reqType != VideoRequestType.VideoEscalation ? remoteVideoWindowData.SendStreamInfo.MediaSessionId : -1;
                    }
                    else
                    {
                        localInformation.sessionId = remoteVideoWindowData.RemoteFrameList[0].MediaSessionId;
                        remoteVideoWindowData.RemoteFrameList[0].MediaSessionId = -1; //sending
                    }
                    
                    localInformation.windowId = -1;
                    changeSessionVideoRequest.videoInformation[videoInformationIndex] = localInformation;
                    videoInformationIndex++;
                }

                // RemoteFrameList must hold at least numberOfStream entries, or this throws.
                int index = 0;
                while (index < numberOfStream)
                {
                    // Remote information needs to be set properly.
                    VideoRemoteStreamModel videoRemoteStreamModel = remoteVideoWindowData.RemoteFrameList[index];
                    changeSessionVideoRequest.videoInformation[videoInformationIndex] = new VideoInformation();
                    changeSessionVideoRequest.videoInformation[videoInformationIndex].sessionId = -1;
                    changeSessionVideoRequest.videoInformation[videoInformationIndex].windowId = videoRemoteStreamModel.WindowId;
                    changeSessionVideoRequest.videoInformation[videoInformationIndex].vasRank = videoRemoteStreamModel.VasRank;
                    changeSessionVideoRequest.videoInformation[videoInformationIndex].groupId = videoRemoteStreamModel.GroupId;
                    if (session is IAacConference)
                    {
                        changeSessionVideoRequest.videoInformation[videoInformationIndex].direction =
                            MediaDirection.TYPE.DirectionIn;
                    }

                    changeSessionVideoRequest.videoInformation[videoInformationIndex].size = new VideoSize();

                    //Resolution type
                    if (numberOfStream == 1)
                    {
                        changeSessionVideoRequest.videoInformation[videoInformationIndex].size.width = 1280;
                        changeSessionVideoRequest.videoInformation[videoInformationIndex].size.height = 720;
                    }
                    else
                    {
                        changeSessionVideoRequest.videoInformation[videoInformationIndex].size.width = 640;
                        changeSessionVideoRequest.videoInformation[videoInformationIndex].size.height = 360;
                    }

                    videoInformationIndex++;
                    index++;
                }
            }

            this.SendRequest(changeSessionVideoRequest);

            this.pendingRequests[changeSessionVideoRequest.requestId] =
                new FlareVideoPendingRequest(session, reqType);
        }

        /// <summary>
        /// Gets the camera information from the Spark.
        /// </summary>
        private void DoGetCameraInfo()
        {
            GetVideoCameraInfoRequest request = new GetVideoCameraInfoRequest();
            this.SendRequest(request);
        }

        private void SendRequest(BaseRequest request)
        {
            this.engine.SendMessage(request);
        }

        private IFlareSession FindFlareSession(int connectionId, int conferenceId)
        {
            IFlareSession session = this.sessionService.GetSessionFromConnectionId(connectionId);
            if (session == null)
            {
                // conferencing may not have filled in the connection id yet and is temporarily -1
                session = this.sessionService.GetTargetConferenceInPromote(conferenceId);
            }

            return session;
        }
    }
}
