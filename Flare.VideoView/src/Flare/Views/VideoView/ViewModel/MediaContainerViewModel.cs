using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Navigation;
using Flare.ConfigurationService.CustomEventArgs;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.Framework.Models;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.VideoService.Interfaces;
using Flare.VideoView.Enums;
using Flare.VideoView.Views;
using Flare.Views.VideoView.View;
using Framework.Base;
using Microsoft.Practices.Prism.Events;

namespace Flare.Views.VideoView.ViewModel
{
    /// <summary>
    /// State of one media container window: the session it holds, whether that session's video
    /// is active, paused or held, the video streams it asks for, and the state of its video and
    /// collaboration buttons. The window manager routes the service events of the session here.
    /// </summary>
    public class MediaContainerViewModel : ViewModelBase
    {
        /// <summary>
        /// Window ids of the remote video streams a window offers, one per possible stream.
        /// </summary>
        private const int MaximumRemoteStreams = 4;

        private readonly MediaContainerWindow window;
        private readonly IVideoService videoService;
        private readonly ISessionService sessionService;
        private readonly ICollabService collabService;
        private readonly IConfigurationService configService;
        private readonly NavigationService navigationService;

        private IFlareSession concreteSession;
        private bool isVideoActive;
        private bool sessionHeld;
        private bool pendingVideoOperationResponse;
        private bool isLocalVideoPaused;
        private bool isRemoteVideoPaused;
        private bool isVideoButtonEnabled;
        private bool isCollabButtonEnabled;
        private bool isCollabShown;
        private VideoSettingStreamCount videoConferenceStreamCount;

        public MediaContainerViewModel(MediaContainerWindow window, IVideoService videoService, ISessionService sessionService, ICollabService collabService, ILogger logger, IConfigurationService configService, NavigationService navigationService)
        {
            this.window = window;
            this.videoService = videoService;
            this.sessionService = sessionService;
            this.collabService = collabService;
            this.logger = logger;
            this.configService = configService;
            this.navigationService = navigationService;

            this.RemoteWindowsData = new List<VideoRemoteStreamModel>();
            for (int windowId = 0; windowId < MaximumRemoteStreams; windowId++)
            {
                this.RemoteWindowsData.Add(new VideoRemoteStreamModel(windowId, (byte)windowId, 0, -1));
            }
            this.SendWindowsData = new VideoRemoteStreamModel(MaximumRemoteStreams, 0, 0, -1);

            this.WebCollabController = new WebCollabController(configService, logger);
            this.WebCollabController.OpenWebConferenceUri += this.OnOpenWebConferenceUri;
        }

        /// <summary>
        /// Raised with the stream count (a VideoSettingStreamCount name) the user chose in this window.
        /// </summary>
        public event Action<string> NotifyStreamCountChoiceChanged = delegate { };

        public WebCollabController WebCollabController { get; private set; }

        /// <summary>
        /// The session shown in the window; null marks the window as free, which clears its media
        /// state and hides it.
        /// </summary>
        public IFlareSession ConcreteSession
        {
            get { return this.concreteSession; }
            set
            {
                this.concreteSession = value;
                if (value == null)
                {
                    this.IsVideoActive = false;
                    this.SessionHeld = false;
                    this.PendingVideoOperationResponse = false;
                    this.IsLocalVideoPaused = false;
                    this.IsRemoteVideoPaused = false;
                    this.isCollabShown = false;
                    this.window.ShowCollaboration(false);
                    this.window.Hide();
                }
                else
                {
                    this.IsVideoActive = value.IsVideo;
                    this.SessionHeld = value.IsHeld;
                }
                this.OnPropertyChanged("ConcreteSession");
                this.UpdateMediaButtonState();
            }
        }

        /// <summary>
        /// The proxy of the session shown; the window's commands go through it.
        /// </summary>
        public IFlareSession SessionProxy { get; set; }

        public VideoWindowLayoutMode CurrentWindowLayoutMode { get; set; }

        public VideoWindowLayout CurrentRemoteWindowLayout { get; set; }

        /// <summary>
        /// Remote video streams the window asks for in a conference.
        /// </summary>
        public VideoSettingStreamCount VideoConferenceStreamCount
        {
            get { return this.videoConferenceStreamCount; }
            set
            {
                this.videoConferenceStreamCount = value;
                this.OnPropertyChanged("VideoConferenceStreamCount");
            }
        }

        /// <summary>
        /// The window's remote video surfaces, as the engine's stream layout.
        /// </summary>
        public List<VideoRemoteStreamModel> RemoteWindowsData { get; private set; }

        /// <summary>
        /// The window's self view surface.
        /// </summary>
        public VideoRemoteStreamModel SendWindowsData { get; private set; }

        public bool IsVideoActive
        {
            get { return this.isVideoActive; }
            set { this.isVideoActive = value; this.OnPropertyChanged("IsVideoActive"); }
        }

        public bool SessionHeld
        {
            get { return this.sessionHeld; }
            set { this.sessionHeld = value; this.OnPropertyChanged("SessionHeld"); }
        }

        /// <summary>
        /// True while a video request of this window waits for the service's answer.
        /// </summary>
        public bool PendingVideoOperationResponse
        {
            get { return this.pendingVideoOperationResponse; }
            set { this.pendingVideoOperationResponse = value; this.OnPropertyChanged("PendingVideoOperationResponse"); }
        }

        public bool IsLocalVideoPaused
        {
            get { return this.isLocalVideoPaused; }
            set { this.isLocalVideoPaused = value; this.OnPropertyChanged("IsLocalVideoPaused"); }
        }

        public bool IsRemoteVideoPaused
        {
            get { return this.isRemoteVideoPaused; }
            set { this.isRemoteVideoPaused = value; this.OnPropertyChanged("IsRemoteVideoPaused"); }
        }

        public bool IsVideoButtonEnabled
        {
            get { return this.isVideoButtonEnabled; }
            set { this.isVideoButtonEnabled = value; this.OnPropertyChanged("IsVideoButtonEnabled"); }
        }

        public bool IsCollabButtonEnabled
        {
            get { return this.isCollabButtonEnabled; }
            set { this.isCollabButtonEnabled = value; this.OnPropertyChanged("IsCollabButtonEnabled"); }
        }

        /// <summary>
        /// Binds the window's video surfaces into the engine.
        /// </summary>
        public void HandleVideoControlsEvent()
        {
            DualStreamVideoViewModel videoViewModel = this.window.VideoControl.ViewModel;
            this.videoService.BindWindowControlsIntoSpark(videoViewModel.LocalWindowHandle, new[] { videoViewModel.RemoteWindowHandle });
        }

        public void OnVideoActivityChanged(object sender, VideoActivityEventArgs e)
        {
            this.PendingVideoOperationResponse = false;
            this.ApplyVideoActive(e.VideoActive);
        }

        public void OnCallStatusChanged(object sender, VideoCallStatusArgs e)
        {
            this.ApplyVideoActive(e.VideoActive);
        }

        public void OnLocalPauseChanged(object sender, MuteVideoEventArgs e)
        {
            this.IsLocalVideoPaused = e.VideoMuted;
            this.UpdateMediaButtonState();
        }

        public void OnRemotePauseChanged(object sender, MuteVideoEventArgs e)
        {
            this.IsRemoteVideoPaused = e.VideoMuted;
        }

        public void OnLocalVideoResolutionChanged(object sender, VideoResolutionEventArgs e)
        {
            this.logger.Write(TraceEventType.Information, "Local video resolution {0}x{1}", e.Width, e.Height);
        }

        /// <summary>
        /// The video control takes the aspect ratio of the remote frames.
        /// </summary>
        public void OnRemoteVideoResolutionChanged(object sender, VideoResolutionEventArgs e)
        {
            if (e.Width > 0 && e.Height > 0)
            {
                this.window.VideoControl.ViewModel.AspectRatio = (double)e.Width / e.Height;
            }
            this.window.VideoControl.UpdateSize(e.Width, e.Height);
        }

        public void OnCameraListChanged(object sender, CameraListChangedEventArgs e)
        {
            this.UpdateMediaButtonState();
        }

        public void OnCameraSelectionChanged(object sender, EventArgs e)
        {
            this.UpdateMediaButtonState();
        }

        public void OnVideoRequestFailed(object sender, VideoRequestArgs e)
        {
            this.logger.Write(TraceEventType.Warning, "Video request {0} failed", e.RequestType);
            this.PendingVideoOperationResponse = false;
            this.UpdateMediaButtonState();
        }

        public void OnVideoStateChangeFailed(VideoRequestType requestType)
        {
            this.logger.Write(TraceEventType.Warning, "Video state change {0} failed", requestType);
            this.PendingVideoOperationResponse = false;
            this.UpdateMediaButtonState();
        }

        public void OnVideoParticipantChanged(object sender, VideoParticpantIdEventArgs e)
        {
            this.IsRemoteVideoPaused = e.IsPaused;
        }

        /// <summary>
        /// The service was asked to escalate the session to video: the window shows the request
        /// as pending until the service answers.
        /// </summary>
        public void OnVideoEscalationRequested(object sender, DataEventArgs<IFlareSession> e)
        {
            this.PendingVideoOperationResponse = true;
            this.UpdateMediaButtonState();
        }

        public void OnSessionStateChanged(object sender, SessionStatusEventArgs e)
        {
            this.SessionHeld = e.Session.IsHeld;
            this.UpdateMediaButtonState();
        }

        public void OnSessionObjectChanged(SessionObjectChangedEventArgs e)
        {
            this.SessionProxy = e.NewFlareSession.Proxy;
            this.UpdateMediaButtonState();
        }

        public void OnMuteStateChanged(object sender, AudioMuteStatusEventArgs e)
        {
            this.UpdateMediaButtonState();
        }

        /// <summary>
        /// A new web conference address of the shown conference refreshes the collaboration page.
        /// </summary>
        public void OnConferenceChanged(object sender, ConferenceEventArgs e)
        {
            if (e.ModifiedProperties.Contains(ConferenceProperties.WebConferenceUri) && this.isCollabShown)
            {
                this.WebCollabController.CollaborationUrlHasChanged(e.Session, false);
            }
            this.UpdateWebCollabButtonState();
        }

        public void OnConferenceParticipantChanged(object sender, ConferenceParticipantEventArgs e)
        {
            this.UpdateMediaButtonState();
        }

        public void ConferenceParticipantsListChangedHandler(object sender, ConferenceParticipantsListEventArgs e)
        {
            this.UpdateMediaButtonState();
        }

        public void OnConfigServiceSettingUpdated(SettingUpdatedEventArgs e)
        {
            this.UpdateMediaButtonState();
        }

        /// <summary>
        /// Starts collaboration on the session when it is offered, and opens it in this window.
        /// </summary>
        public void OnCollabButtonClick(IFlareSession session)
        {
            if (!this.collabService.IsCollabAvailableForSession(session) || !this.WebCollabController.CanActivateCollaboration(session))
            {
                this.logger.Write(TraceEventType.Information, "Collaboration not available for connectionId={0}", session.ConnectionId);
                return;
            }

            this.collabService.RequestStartCollabSession(session);
            this.isCollabShown = true;
            this.window.ShowCollaboration(true);
            this.window.Show();
            this.WebCollabController.ActivateCollaboration(session);
        }

        /// <summary>
        /// The window's video button: video is added to the shown session, or removed while it is
        /// active, through the session's proxy.
        /// </summary>
        public void OnVideoButtonClick()
        {
            if (this.IsVideoActive)
            {
                this.SessionProxy.RemoveVideoMedia();
            }
            else
            {
                this.SessionProxy.AddVideoMedia();
            }
        }

        /// <summary>
        /// The window's pause button: the shown session's video is paused, or resumed while paused.
        /// </summary>
        public void OnPauseButtonClick()
        {
            if (this.IsLocalVideoPaused)
            {
                this.videoService.UnPauseVideoRequest(this.ConcreteSession);
            }
            else
            {
                this.videoService.PauseVideoRequest(this.ConcreteSession);
            }
        }

        internal void RemoveMediaFromWindow(WindowMedia media)
        {
            if (media == WindowMedia.Video)
            {
                this.IsVideoActive = false;
            }
            else if (media == WindowMedia.Collaboration)
            {
                this.isCollabShown = false;
                this.window.ShowCollaboration(false);
            }

            if (!this.IsVideoActive && !this.isCollabShown)
            {
                this.window.Hide();
            }
            this.UpdateMediaButtonState();
        }

        /// <summary>
        /// The video button works for a shown session that is not held and has no video request
        /// waiting.
        /// </summary>
        public void UpdateMediaButtonState()
        {
            this.IsVideoButtonEnabled = this.concreteSession != null && !this.SessionHeld && !this.PendingVideoOperationResponse;
            this.UpdateWebCollabButtonState();
        }

        public void UpdateWebCollabButtonState()
        {
            this.IsCollabButtonEnabled = this.concreteSession != null && this.collabService.IsCollabAvailableForSession(this.concreteSession);
        }

        /// <summary>
        /// Active video shows the window; when video stops, the window stays only for a shown
        /// collaboration page.
        /// </summary>
        private void ApplyVideoActive(bool videoActive)
        {
            this.IsVideoActive = videoActive;
            if (videoActive)
            {
                this.window.Show();
            }
            else if (!this.isCollabShown)
            {
                this.window.Hide();
            }
            this.UpdateMediaButtonState();
        }

        private void OnOpenWebConferenceUri(object sender, WebConferenceUriArgs e)
        {
            this.navigationService.Navigate(e.WebConferenceUri);
        }
    }
}
