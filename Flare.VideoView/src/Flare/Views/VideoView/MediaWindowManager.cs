using Galdevia.UCA.Logger;

using Flare.VideoService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.SessionService.Interfaces;
using Flare.VideoView.Properties;
using Flare.Views.VideoView.ViewModel;
using Flare.Framework.CustomEventArgs;
using Flare.Views.VideoView;
using Flare.VideoView.Views;
using Flare.Framework.Enums;
using Flare.SessionService.CustomEventArgs;
using Flare.Framework.Models;
using Flare.ConfigurationService.CustomEventArgs;
using Flare.VideoView.Enums;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework;
using System.Configuration;

using Microsoft.Practices.Prism.Events;

using System.Linq;
using System.Collections.Generic;
using System;
using Flare.SessionService.Enums;
using System.Diagnostics;
using System.Windows;
using Flare.Framework.Events;


namespace Flare.Views.VideoView
{
    /// <summary>
    /// Routes video, camera, mute, conference and web-collaboration events to one of a fixed set of
    /// media container windows, keyed by the session each window holds. A window is free exactly
    /// when its ViewModel.ConcreteSession is null, and every lookup here depends on that.
    /// </summary>
    public class MediaWindowManager
    {
        #region Attributes

        /// <summary>
        /// The count is fixed. Windows are created once in the constructor and reused for every
        /// call, so at most three sessions can be shown at once. A further session is simply not
        /// attached.
        /// </summary>
        private const int NUMBER_OF_WINDOWS = 3;
        private ILogger logger;
        private IVideoService videoService;
        private ISessionService sessionService;
        private readonly ICollabService collabService;
        private IConfigurationService configService;
        private IEventAggregator eventAggregator;
        private StreamManager streamManager;
       
        /// <summary>
        /// Mapping of every media container window in the application.
        /// </summary>
        private readonly MediaContainerWindow[] mediaContainerWindows = new MediaContainerWindow[NUMBER_OF_WINDOWS];

        /// <summary>
        /// Mapping of sessions that will be replaced with a different session due to a escalation complete event.
        /// </summary>
        private readonly Dictionary<IFlareSession, IFlareSession> changingSessions = new Dictionary<IFlareSession, IFlareSession>();

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public MediaWindowManager(IVideoService videoService, ICollabService collabService, ILogger logger, Window parent, ISessionService sessionService, IConfigurationService configService, IEventAggregator eventAggregator)
        {
            this.logger = logger;
            this.videoService = videoService;
            this.sessionService = sessionService;
            this.collabService = collabService;
            this.configService = configService;
            this.eventAggregator = eventAggregator;

            this.sessionService.SessionObjectChanged += this.OnSessionObjectChanged;
            this.sessionService.SessionObjectChanging += this.sessionService_SessionObjectChanging;
            this.sessionService.SessionStateChanged += this.OnSessionStateChanged;

            this.videoService.VideoActivityChanged += this.videoService_VideoActivityChanged;
            this.videoService.LocalMuteChanged += this.OnLocalPauseChanged;
            this.videoService.RemoteMuteChanged += this.OnRemotePauseChanged;
            this.videoService.VideoCallStatus += this.OnCallStatusChanged;
            this.videoService.CameraSelectionChanged += this.OnCameraSelectionChanged;
            this.videoService.CameraListChanged += this.OnCameraListChanged;
            this.videoService.VideoRequestFailed += this.OnVideoRequestFailed;
            this.videoService.VideoParticipantChanged += this.OnVideoParticipantChanged;
            this.videoService.RemoteVideoResolutionChanged += this.OnRemoteVideoResolutionChanged;
            this.videoService.LocalVideoResolutionChanged += this.OnLocalVideoResolutionChanged;
            this.videoService.VideoEscalationRequested += this.OnVideoEscalationRequested;
            this.videoService.VideoStateChangeFailed += this.OnVideoStateChangeFailed;

            this.collabService.CollabSessionStateChanged += this.HandleCollabSessionStateChanged;

            this.configService.SettingUpdated += this.OnConfigServiceSettingUpdated;

            this.sessionService.MuteStateChanged += this.OnMuteStateChanged;

            this.sessionService.ConferenceChanged += this.OnConferenceChanged;

            this.sessionService.ConferenceParticipantChanged += this.OnConferenceParticipantChanged;

            this.sessionService.ConferenceParticipantsListChanged += ConferenceParticipantsListChangedHandler;

            eventAggregator.GetEvent<RegisterVideoControlsEvent>().Subscribe((param) =>
            {
                this.HandleVideoControlsEvent();
            });

            // The handler runs on the publishing thread with a strong reference, so this manager
            // stays subscribed for as long as the aggregator lives.
            eventAggregator.GetEvent<CollabToggleActionEvent>().Subscribe(this.HandleCollabToggleActionEvent, ThreadOption.PublisherThread, false);
            //Initialize StreamManager
            streamManager = new StreamManager(logger, videoService);
            //initialize the media windows
            for (int i = 0; i < NUMBER_OF_WINDOWS; i++)
            {
                // Windows are created after all service handlers are subscribed. An event that
                // arrives in the meantime finds an unfilled array slot.
                this.mediaContainerWindows[i] = this.CreateMediaContainerWindow(parent);
            }

            for (int i = 0; i < NUMBER_OF_WINDOWS; i++)
            {
                // These are subscribed after all windows exist. Each one only refreshes the media
                // buttons of the windows that are in use.
                this.mediaContainerWindows[i].ViewModel.WebCollabController.WebCollaborationFailed += this.WebCollaborationFailedEventHandler;
                this.mediaContainerWindows[i].ViewModel.WebCollabController.OpenWebConferenceUri += this.OpenWebConferenceUriEventHandler;
            }

            Settings.Default.SettingChanging += this.VideoViewSettingChanging; 
            Settings.Default.SettingsLoaded += this.VideoViewSettingsLoaded; 
            // The saved count is applied to all new windows at start-up, after they exist and
            // their handlers are wired.
            this.SetNumberOfRemoteVideoStreams(Settings.Default.VideoConferenceStreamCount);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Determines whether any media container window is attached to a video session.
        /// </summary>
        /// <returns>True if a window holds a video session, otherwise false.</returns>
        public bool IsVideoActive()
        {
            foreach (MediaContainerWindow mediaWindow in this.mediaContainerWindows)
            {
                // Windows without a session are skipped. Any one video session makes this return
                // true.
                if (mediaWindow.ViewModel.ConcreteSession != null && mediaWindow.ViewModel.ConcreteSession.IsVideo)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised when the value for the maximum number of video streams has been changed by the user.
        /// </summary>
        /// <param name="remoteStreamCount">The new maximum number of remote streams.</param>
        private void SetNumberOfRemoteVideoStreams(string remoteStreamCount)
        {
            // The value is saved even when every window is busy. The write raises SettingChanging,
            // and VideoViewSettingChanging applies the count to the free windows.
            Settings.Default.VideoConferenceStreamCount = remoteStreamCount;
            Settings.Default.Save();
        }

        /// <summary>
        /// Find any unassigned media window and set the number of streams to remote count
        /// </summary>
        /// <param name="remoteStreamCount"></param>
        /// <param name="unassignedMediaWindow"></param>
        private void UpdateStreamCountOnFreeWindows(string remoteStreamCount, MediaContainerWindow unassignedMediaWindow)
        {
            // The string is parsed through GetEnumFromString. Its behaviour for an unknown string
            // is defined there, not here.
            var numStreams = VideoSettingStreamCountExtensions.GetEnumFromString(remoteStreamCount);
            unassignedMediaWindow.ViewModel.VideoConferenceStreamCount = numStreams;

            // The setup model takes the layout data of the first free window as the shared remote
            // stream setup.
            var setupModel = new VideoConferenceSetupModel(numStreams,
                                                            unassignedMediaWindow.ViewModel.RemoteWindowsData,
                                                            unassignedMediaWindow.ViewModel.SendWindowsData);

            configService.RemoteVideoStreams = setupModel;

            foreach (MediaContainerWindow mediaWindow in this.mediaContainerWindows)
            {
                //set the media window to free if there are no sessions associated with it
                if (mediaWindow.ViewModel.ConcreteSession == null)
                {
                    // Only free windows are updated, so a call in progress never changes layout
                    // partway through.
                    mediaWindow.ViewModel.VideoConferenceStreamCount = numStreams;
                }
            }
        }

        /// <summary>
        /// Add event handlers for modified an un-modified settings values.
        /// </summary>
        private void VideoViewSettingChanging(object sender, SettingChangingEventArgs e)
        {
            // Only the stream count setting triggers a reapply. Other keys are ignored.
            switch (e.SettingKey)
            {
                case "VideoConferenceStreamCount":
                    // Every write of the key comes here, SetNumberOfRemoteVideoStreams' included. This
                    // runs while the setting is still changing, so only the free windows are updated
                    // here and the key itself is left to the write in progress.
                    string remoteStreamCount = e.NewValue.ToString();

                    // This lookup may audit and release windows held by stale sessions.
                    MediaContainerWindow unassignedMediaWindow = this.FindFirstUnassignedWindow();

                    //if no video windows are in use just return
                    if (unassignedMediaWindow == null)
                    {
                        this.logger.Write(TraceEventType.Information, "No available Video windows for: {0}", remoteStreamCount);
                        return;
                    }

                    // Busy windows keep their current count. They get the new value only after they become
                    // free and this runs again.
                    this.UpdateStreamCountOnFreeWindows(remoteStreamCount, unassignedMediaWindow);
                    break;
            }
        }

        /// <summary>
        /// Initialization when the settings are loaded.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void VideoViewSettingsLoaded(object sender, SettingsLoadedEventArgs e)
        {
            // This applies the loaded value to the free windows and writes it back.
            this.SetNumberOfRemoteVideoStreams(Settings.Default.VideoConferenceStreamCount);
        }

        /// <summary>
        /// Event handler for video service  <see cref="Flare.VideoService.Interfaces.IVideoService.VideoStateChangeFailed">VideoStateChangeFailed</see> event.
        /// </summary>
        private void OnVideoStateChangeFailed(object sender, VideoStateChangeFailedEventArgs e)
        {
            // Failures for a session with no window are dropped without logging.
            var mediaContainerWindow = this.FindWindowForSession(e.FlareSession);

            if (mediaContainerWindow != null)
            {
                mediaContainerWindow.ViewModel.OnVideoStateChangeFailed(e.VideoRequestType);
            }
        }

        /// <summary>
        /// Determines if any media container window is awaiting a response for a video request.
        /// </summary>
        private MediaContainerWindow FindWindowAwaitingVideoResponse()
        {
            foreach (MediaContainerWindow window in this.mediaContainerWindows)
            {
                // This returns the first waiting window in array order. With several pending
                // requests, the failure goes to the lowest index.
                if (window.ViewModel.PendingVideoOperationResponse)
                {
                    return window;
                }
            }

            return null;
        }

        /// <summary>
        /// Called when the CollabMediaComponent requests to open the browser in a specified URI.
        /// We use this to refresh the collab media button state after the browser refreshes or sends its information message.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args from the collab media component.</param>
        private void OpenWebConferenceUriEventHandler(object sender, WebConferenceUriArgs e)
        {
            this.UpdateWindowsMediaButtonStates();
        }

        /// <summary>
        /// Called if the CollabMediaComponent was unable to open the specified uri.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">If text='HideCollab', then well collab UI is deactivated. If text='ShowCollab', then the collab UI is displayed. Other strings are ignored.</param>
        private void WebCollaborationFailedEventHandler(object sender, DataEventArgs<string> e)
        {
            this.UpdateWindowsMediaButtonStates();
        }

        /// <summary>
        /// Helper function to associate the correct view / view model with the given session.
        /// </summary>
        /// <param name="session">The session to search for.</param>
        /// <returns>The media container window that should be used to represent the session, or null if no such window exists.</returns>
        private MediaContainerWindow FindWindowForSession(IFlareSession session)
        {
            if (session == null)
            {
                return null;
            }

            foreach (MediaContainerWindow mediaWindow in this.mediaContainerWindows)
            {
                // The match is by reference. A new object for the same call does not match, which
                // is why replacements go through ReplaceSession.
                if (mediaWindow.ViewModel.ConcreteSession != null && (mediaWindow.ViewModel.ConcreteSession == session))
                {
                    return mediaWindow;
                }
            }

            return null;
        }

        /// <summary>
        /// Helper function to associate the correct view / view model with the given session id.
        /// </summary>
        /// <param name="connectionId">The connection id of the session to search for.</param>
        /// <returns>The media container window that should be used to represent the session, or null if no such window exists.</returns>
        private MediaContainerWindow FindWindowForSessionFromConnectionId(int connectionId)
        {
            // Negative ids are treated as no session, so -1 never matches a window.
            if (connectionId < 0)
            {
                return null;
            }

            foreach (MediaContainerWindow mediaWindow in this.mediaContainerWindows)
            {
                if (mediaWindow.ViewModel.ConcreteSession != null && (mediaWindow.ViewModel.ConcreteSession.ConnectionId == connectionId))
                {
                    return mediaWindow;
                }
            }

            return null;
        }

        /// <summary>
        /// Helper function to associate the correct view / view model with the given conference session id.
        /// </summary>
        /// <param name="conferenceId">The conference id of the conference session to search for.</param>
        /// <returns>The media container window that should be used to represent the conference session, or null if no such window exists.</returns>
        private MediaContainerWindow FindWindowForSessionFromConference(int conferenceId)
        {
            if (conferenceId < 0)
            {
                return null;
            }

            foreach (MediaContainerWindow mediaWindow in this.mediaContainerWindows)
            {
                var sessionModel = mediaWindow.ViewModel.ConcreteSession;
                // Only conference sessions can match. A P2P session with the same id is skipped.
                if (sessionModel != null && sessionModel is IAacConference)
                {
                    if ((sessionModel as IAacConference).ConferenceId == conferenceId)
                    {
                        return mediaWindow;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Find the first avaialble window with active video for the session.
        /// </summary>
        /// <returns>The media window or null if not found.</returns>
        private MediaContainerWindow FindWindowWithActiveVideo()
        {
            foreach (MediaContainerWindow mediaWindow in this.mediaContainerWindows)
            {
                var sessionModel = mediaWindow.ViewModel.ConcreteSession;
                // Held sessions are skipped. The resolution event carries no session, so it goes
                // to the first unheld window with active video.
                if (sessionModel != null && mediaWindow.ViewModel.IsVideoActive && !mediaWindow.ViewModel.SessionHeld)
                {
                    return mediaWindow;
                }
            }

            return null;
        }

        /// <summary>
        /// This is called to signal that you the event subscriber recieved an event that a session object 
        /// has been replaced, but the old object is still available. This gives that listener access to the old 
        /// session and the new session, and a subscriber would be able to cancel the session change event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Object that maintains the old and new session information.</param>
        private void sessionService_SessionObjectChanging(object sender, SessionObjectChangedEventArgs e)
        {
            // The old session is recorded before the swap, so AttachSessionToWindow ignores it
            // while the change is pending. Without that, an event for the old session could grab a
            // second window. The entry is removed in OnSessionObjectChanged or
            // HandleMoveSessionToConferenceFailedState. The indexer overwrites an earlier entry
            // for the same old session instead of throwing.
            this.changingSessions[e.OldFlareSession] = e.NewFlareSession;
            // The swap happens already at the changing stage, so the window follows the new
            // session before the changed event arrives.
            this.ReplaceSession(e.OldFlareSession, e.NewFlareSession);
        }

        /// <summary>
        /// Event fired when ReceiveActive property is changed on video session.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">VideoActivityEventArgs of the event.</param>
        private void videoService_VideoActivityChanged(object sender, VideoActivityEventArgs e)
        {
            // A video activity event can be the first sign of a session, so it is attached before
            // the lookup.
            this.AttachSessionToWindow(e.Session);

            var mediaContainerWindow = this.FindWindowForSession(e.Session);

            if (mediaContainerWindow != null)
            {
                mediaContainerWindow.ViewModel.OnVideoActivityChanged(sender, e);
            }
            else
            {
                // This dereferences e.Session. A null session was already rejected by
                // AttachSessionToWindow, and then this line throws.
                this.logger.Write(TraceEventType.Warning, "No window found for connectionId={0} videoActive={1}", e.Session.ConnectionId, e.VideoActive);
            }
        }

        /// <summary>
        /// Event fired when VideoMuted property is changed on video session.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">VideoPauseEventArgs of the event.</param>
        private void OnLocalPauseChanged(object sender, MuteVideoEventArgs args)
        {
            // Get the view model by its connectionId
            var mediaContainerWindow = this.FindWindowForSessionFromConnectionId(args.ConnectionId);

            if (mediaContainerWindow != null)
            {
                mediaContainerWindow.ViewModel.OnLocalPauseChanged(sender, args);
            }
            else
            {
                this.logger.Write(TraceEventType.Warning, "No window found for connectionId={0} sessionConnectionId={1}", args.ConnectionId, args.Session != null ? args.Session.ConnectionId : -1);
            }
        }

        /// <summary>
        /// Event fired when OtherPartyVideoMuted property is changed on video session. 
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">VideoPauseEventArgs of the event.</param>
        private void OnRemotePauseChanged(object sender, MuteVideoEventArgs args)
        {
            var mediaContainerWindow = this.FindWindowForSessionFromConnectionId(args.ConnectionId);

            if (mediaContainerWindow != null)
            {
                mediaContainerWindow.ViewModel.OnRemotePauseChanged(sender, args);
            }
            else
            {
                this.logger.Write(TraceEventType.Warning, "No window found for connectionId={0} sessionConnectionId={1} isVideoMuted={2}", args.ConnectionId, args.Session != null ? args.Session.ConnectionId : -1, args.VideoMuted);
            }
        }

        /// <summary>
        /// Event fired when Video Active, RemoteVideoActive, or CallStatus 
        /// property is changed on video session.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">IVideoService event params.</param>
        private void OnCallStatusChanged(object sender, VideoCallStatusArgs e)
        {
            // A call status event can also bring in a new session, so it is attached first.
            this.AttachSessionToWindow(e.FlareSession);

            var mediaContainerWindow = this.FindWindowForSession(e.FlareSession);

            if (mediaContainerWindow != null)
            {
                mediaContainerWindow.ViewModel.OnCallStatusChanged(sender, e);
            }
            else
            {
                this.logger.Write(TraceEventType.Warning, "No window found for connectionId={0} VideoActive={1}", e.FlareSession.ConnectionId, e.VideoActive);
            }
        }

        /// <summary>
        /// Handle camera selection changes coming from the video service.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">System EventArgs - This should never be null because the camera does have a valid index of 0 when there is no selection.</param>
        private void OnCameraSelectionChanged(object sender, EventArgs args)
        {
            // Camera events are ignored when video is disabled or there is no configuration
            // service.
            if (this.configService == null || !this.configService.IsVideoEnabled)
            {
                return;
            }

            foreach (MediaContainerWindow window in this.mediaContainerWindows)
            {
                // Don't attempt to display video if there is no associated session.
                if (window.ViewModel.ConcreteSession != null)
                {
                    window.ViewModel.OnCameraSelectionChanged(sender, args);
                }
            }
        }

        /// <summary>
        /// Handle camera list changes from the video service.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">CameraListEventArgs holding the change list of capture devices and the new current camera idnex.</param>
        private void OnCameraListChanged(object sender, CameraListChangedEventArgs args)
        {
            if (this.configService == null || !this.configService.IsVideoEnabled)
            {
                return;
            }

            foreach (MediaContainerWindow window in this.mediaContainerWindows)
            {
                // Don't attempt to display video if there is no associated session.
                if (window.ViewModel.ConcreteSession != null)
                {
                    window.ViewModel.OnCameraListChanged(sender, args);
                }
            }
        }

        /// <summary>
        /// Event handler for video service  <see cref="Flare.VideoService.Interfaces.IVideoService.VideoRequestFailed">VideoRequestFailed</see> event.
        /// </summary>
        private void OnVideoRequestFailed(object sender, VideoRequestArgs e)
        {
            //If the session transitions from a p2p session to a a conf session, session and the FlareSession is different since p2p session no longer exist.
            //We will look at the mediaContainerWindows to see if we have any awaiting response and handle it accordingly.
            MediaContainerWindow mediaContainerWindow = this.FindWindowForSession(e.Session);

            if (mediaContainerWindow == null)
            {
                // After a P2P call becomes a conference, the failing session no longer matches any
                // window. The first window waiting on a video response is used instead.
                mediaContainerWindow = this.FindWindowAwaitingVideoResponse();
            }

            if (mediaContainerWindow != null)
            {
                mediaContainerWindow.ViewModel.OnVideoRequestFailed(sender, e);
            }
            else
            {
                this.logger.Write(TraceEventType.Warning, "No window found for session={0} requestType={1}", e.Session, e.RequestType);
            }
        }

        /// <summary>
        /// Event fired when Conference Video Received.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">IVideoService event params.</param>
        private void OnVideoParticipantChanged(object sender, VideoParticpantIdEventArgs e)
        {
            var mediaContainerWindow = this.FindWindowForSession(e.Session);

            if (mediaContainerWindow != null)
            {
                mediaContainerWindow.ViewModel.OnVideoParticipantChanged(sender, e);
            }
            else
            {
                string participantName = string.Empty;

                if (e.Participant != null)
                {
                    participantName = e.Participant.DisplayName;
                }

                this.logger.Write(TraceEventType.Warning, "No window found for connectionId={0} conferenceId={1} streamId={2} isPaused={3} participantName={4}", e.ConnectionId, e.ConferenceId, e.StreamId, e.IsPaused, participantName);
            }
        }

        /// <summary>
        /// Event fired when the video resolution of remote changes.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">VideoPauseEventArgs of the event.</param>
        private void OnRemoteVideoResolutionChanged(object sender, VideoResolutionEventArgs args)
        {
            var mediaContainerWindow = this.FindWindowWithActiveVideo();

            if (mediaContainerWindow != null)
            {
                mediaContainerWindow.ViewModel.OnRemoteVideoResolutionChanged(sender, args);
            }
            else
            {
                this.logger.Write(TraceEventType.Warning, "No window with active video found for new video resolution Width={0} Height={1}", args.Width, args.Height);
            }
        }

        /// <summary>
        /// Event fired when the video resolution of local changes.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">VideoResolutionEventArgs of the event.</param>
        private void OnLocalVideoResolutionChanged(object sender, VideoResolutionEventArgs args)
        {
            foreach (MediaContainerWindow mcw in this.mediaContainerWindows)
            {
                // Local resolution goes to every window, including free ones, so the value is
                // ready before the next call.
                mcw.ViewModel.OnLocalVideoResolutionChanged(sender, args);
            }
        }

        /// <summary>
        /// Event handler called from the Video Service when a session must escalate to a Conference.
        /// In regular circumstances this method is called when the user requests video or collaboration
        /// while in a P2P call.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Holds the session that requests the escalation.</param>
        private void OnVideoEscalationRequested(object sender, DataEventArgs<IFlareSession> e)
        {
            var mediaContainerWindow = this.FindWindowForSession(e.Value);

            if (mediaContainerWindow != null)
            {
                mediaContainerWindow.ViewModel.OnVideoEscalationRequested(sender, e);
            }
            else
            {
                this.logger.Write(TraceEventType.Warning, "No window found for connectionId={0}", e.Value.ConnectionId);
            }
        }

        /// <summary>
        /// 35460 Handle the web collab session state change
        /// </summary>
        /// <param name="sender">the object raising the event</param>
        /// <param name="e">Event args for the session state change</param>
        private void HandleCollabSessionStateChanged(object sender, CollabSessionChangedEventArgs e)
        {
            // This dereferences CollabSession.Session before any check. A null there throws.
            this.logger.Write(TraceEventType.Information, "Collab session change event connectionId={0} hasSessionDisabledCollab={1} isCollabActive={2} isCollabAvailable={3} isLocallyConnected={4}", e.CollabSession.Session.ConnectionId, e.CollabSession.HasSessionDisabledCollab, e.CollabSession.IsCollabActive, e.CollabSession.IsCollabAvailable, e.CollabSession.IsLocallyConnected);

            //handle either a change to the avaialble state or the active state
            if (e.ModifiedProperties.Contains(CollabSessionProperties.IsCollabAvailable) || e.ModifiedProperties.Contains(CollabSessionProperties.IsCollabActive))
            {
                var mediaContainerWindow = this.FindWindowForSession(e.CollabSession.Session);

                if (mediaContainerWindow == null)
                {
                    this.logger.Write(TraceEventType.Warning, "No window found to process collab session state change event.  connectionId={0}", e.CollabSession.Session.ConnectionId);
                }
                else
                {
                    mediaContainerWindow.ViewModel.UpdateWebCollabButtonState();
                }
            }
        }
        /// <summary>
        /// On configServiceSettingUpdated handles the settings updated event from the config manager
        /// and publishes the new event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">setting updated event arguments.</param>
        private void OnConfigServiceSettingUpdated(object sender, SettingUpdatedEventArgs e)
        {
            foreach (MediaContainerWindow mediaContainerWindow in this.mediaContainerWindows)
            {
            // Every window gets the setting update, whether or not it holds a session.
            mediaContainerWindow.ViewModel.OnConfigServiceSettingUpdated(e);
        }
        }

        /// <summary>
        /// Event fired when mute/Speakerphone state is changed.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="args">AudioMuteStatusEventArgs of the event.</param>
        private void OnMuteStateChanged(object sender, AudioMuteStatusEventArgs args)
        {
            foreach (MediaContainerWindow mcw in this.mediaContainerWindows)
            {
                // Audio mute state is sent to all windows, since the event carries no session to
                // route by.
                mcw.ViewModel.OnMuteStateChanged(sender, args);
            }
        }
        
        /// <summary>
        /// Handles the notification that the flare session properties has changed. The related flare session is live
        /// and we don't need to check for state and properties are related to the conference only so we can neglect
        /// any p2p session. if we are unable to find a matching session, this could happen mostly in the context of
        /// p2p session turned into conference, or the conference is associated with a p2p session (sometimes happens
        /// with trasfers or add conference member to a p2p session). In such cases we will find the media container
        /// window from the calling scafolding which is terminating or is moving to a conference.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event argument.</param>
        private void OnConferenceChanged(object sender, Flare.SessionService.CustomEventArgs.ConferenceEventArgs e)
        {
            //If we don't find a container for the given session make sure we don't have an another session taking place on the scaffolding
            var mediaWindow = this.FindWindowForSession(e.Session);
            if (mediaWindow != null)
            {
                mediaWindow.ViewModel.OnConferenceChanged(sender, e);

                this.UpdateWindowsMediaButtonStates();
            }
            else if (e.Session != null && e.Session.LaunchWebCollabWhenEscalationComplete) // if this flag is set, it means we have p2p session that undergoing transfer/merge to a conf
            {
                // A P2P session waiting to launch collaboration after escalation may have no
                // window yet. It is attached here so that the conference update has a target.
                this.AttachSessionToWindow(e.Session);
                mediaWindow = this.FindWindowForSession(e.Session);
                if (mediaWindow != null)
                {
                    mediaWindow.ViewModel.OnConferenceChanged(sender, e);

                    this.UpdateWindowsMediaButtonStates();
                }
            }
            else
            {
                // A null session is logged with -1 values, so the log call itself does not throw.
                this.logger.Write(TraceEventType.Warning, "No window found for connectionId={0} conferenceId={1}", e.Session != null ? e.Session.ConnectionId : -1, e.Session != null ? e.Session.ConferenceId : -1);
            }
        }

        /// <summary>
        /// Handles the notification for noise coming from a participant in a conference session.
        /// </summary>
        /// <param name="sender">The sender of the notification.</param>
        /// <param name="e">The event argument.</param>
        private void OnConferenceParticipantChanged(object sender, ConferenceParticipantEventArgs e)
        {
            MediaContainerWindow mediaWindow = this.FindWindowForSession(e.Session);
            if (mediaWindow != null)
            {
                mediaWindow.ViewModel.OnConferenceParticipantChanged(sender, e);
            }
            else
            {
                logger.Write(TraceEventType.Information, "No media window found for session:" + e.Session);
            }
        }

        /// <summary>
        /// Handles participantsList changed event from sessionservice.
        /// </summary>
        /// <param name="sender">The sender of the notification.</param>
        /// <param name="e">The event argument.</param>
        private void ConferenceParticipantsListChangedHandler(object sender, ConferenceParticipantsListEventArgs e)
        {
            var mediaWindow = this.FindWindowForSession(e.Session);
            if (mediaWindow != null)
            {
                mediaWindow.ViewModel.ConferenceParticipantsListChangedHandler(sender, e);
            }
            else
            {
                this.logger.Write(TraceEventType.Information, "ConferenceParticipantsListChangedHandler: No media window found for session:" + e.Session);
            }
        }

        /// <summary>
        /// Check the collab values on the session and update the media button state
        /// </summary>
        private void UpdateWindowsMediaButtonStates()
        {
            foreach (var mediaWindow in this.mediaContainerWindows)
            {
                if (mediaWindow.ViewModel.ConcreteSession != null)
                {
                    mediaWindow.ViewModel.UpdateMediaButtonState();
                }
            }
        }

        /// <summary>
        /// Check to see if video controls event needed to be initiated.
        /// </summary>
        private void HandleVideoControlsEvent()
        {
            foreach (var mediaWindow in this.mediaContainerWindows)
            {
                // This targets only the first free window, so the next call it takes has its
                // controls registered.
                if (mediaWindow.ViewModel.ConcreteSession == null)
                {
                    mediaWindow.ViewModel.HandleVideoControlsEvent();
                    break;
                }
            }
        }

        /// <summary>
        /// Handles the collab icon click event, this method will find the corresponding media
        /// container window and setup the collaboration with the collab browser URL.
        /// To make it more visible on desktop, this method will restore window to normal state if it
        /// was 'minimized' and make it the foreground window
        /// </summary>
        /// <param name="session">Session with collab button clicked.</param>
        private void HandleCollabToggleActionEvent(IFlareSession session)
        {
            MediaContainerWindow mediaWindow = this.FindWindowForSession(session);

            if (mediaWindow == null)
            {
                // Only a non-null session produces this log line. For a null session the lookup
                // returns null, and this line then throws.
                this.logger.Write(TraceEventType.Warning, "No window found to establish collab session. connectionId={0}", session.ConnectionId);
            }
            else
            {
                mediaWindow.ViewModel.OnCollabButtonClick(session);

                // Bring the window to the foreground, as media container window is a child window by nature
                if (mediaWindow.WindowState == WindowState.Minimized)
                {
                    mediaWindow.WindowState = WindowState.Normal;
                }

                mediaWindow.Activate();
            }
        }

        #endregion

        #region Window management

        /// <summary>
        /// Called when the session changes to see if a window can be associated to the session.
        /// </summary>
        /// <param name="session">The new session that may need to be attached.</param>
        private void AttachSessionToWindow(IFlareSession session)
        {
            //Make sure we are not trying to attach a null session.
            if (session == null)
            {
                logger.Write(TraceEventType.Information, "AttachSessionToWindow - session is null");
                return;
            }
            this.logger.Write(TraceEventType.Information, "Attempting to attach a session to a converged window.  connectionId={0}", session.ConnectionId);


            // TC19 failover: do not attach a session that will be replaced in a few milliseconds to a window.
            if (this.changingSessions.ContainsKey(session))
            {
                return;
            }

            //If the session transitioned to a terminated state, stop associating it to the window.
            if (session.CurrentState == SessionState.TerminatedState)
            {
                return;
            }

            //Do not attach if the session is already attached and is in use
            if (this.FindWindowForSession(session) != null)
            {
                return;
            }

            // This call may audit and free stale windows. If it returns null, all three windows
            // are in use by sessions the service still knows.
            MediaContainerWindow freeWindow = this.FindFirstUnassignedWindow();

            //return if there is no window to update
            if (freeWindow == null)
            {
                return;
            }

            // This takes the same first free window as FindFirstUnassignedWindow, because both
            // scan the array in order.
            foreach (MediaContainerWindow mediaWindow in this.mediaContainerWindows)
            {
                //set the media window to free if there are no sessions associated with it
                if (mediaWindow.ViewModel.ConcreteSession == null)
                {
                    // The first free window is this one, so its video surfaces are bound into the
                    // engine before it takes the session.
                    this.eventAggregator.GetEvent<RegisterVideoControlsEvent>().Publish(null);
                    // the order is important: set the session before calling RefreshAvailableWindowList()
                    logger.Write(TraceEventType.Information, "Attached the new session to a new converged window");
                    mediaWindow.ViewModel.ConcreteSession = session;
                    if (session != null)
                    {
                        mediaWindow.ViewModel.SessionProxy = session.Proxy;
                    }

                    // This refresh calls SetNumberOfRemoteVideoStreams, which saves the settings
                    // every time a session is attached.
                    this.RefreshAvailableWindowList();

                    mediaWindow.ApplyInitialUITreatment(true); //moveToTopLocation = true
                    break;
                }
            }
        }

        /// <summary>
        /// Finds the first media container window that isn't associated to a session.
        /// </summary>
        /// <returns>The first media container window that isn't associated to a session.</returns>
        /// <remarks>
        /// If all windows are in use, this method will attempt to audit each window to determine
        /// if a session is still associated to the window or not.  This happens if a service
        /// doesn't know the session is unavailable because it lost connection and didn't receive the
        /// state change event.
        /// </remarks>
        private MediaContainerWindow FindFirstUnassignedWindow()
        {
            foreach (MediaContainerWindow mediaWindow in this.mediaContainerWindows)
            {
                //set the media window to free if there are no sessions associated with it
                if (mediaWindow.ViewModel.ConcreteSession == null)
                {
                    return mediaWindow;
                }
            }

            //It could be that the targeted sessions are not actually attached to a video scaffolding
            //but they are still marked as attach in the media containers, audit the media containers
            //and remove any session that in not in the session manager!
            if (this.AuditViewModelFlareSessions())
            {
                // Recursion ends because each pass frees windows, so the next search finds one.
                // There is no other limit.
                return this.FindFirstUnassignedWindow();
            }
            else
            {
                //Video windows are full, to we will have to log this and take appropriate action
                this.logger.Write(TraceEventType.Warning, "Cannot find an unassigned window");
                return null;
            }
        }

        /// <summary>
        /// Some stale p2p session will not be audit by the session service thus we have to get the hash set then audit each,
        /// if they are not on the session manager then we will release it from the video window.
        /// </summary>
        /// <returns></returns>
        private bool AuditViewModelFlareSessions()
        {
            //do not use this flag here, but if needed the method returning true if it audit the stale existing session.
            bool valueHasChanged = false;

            foreach (MediaContainerWindow mcw in this.mediaContainerWindows)
            {
                if (mcw.ViewModel.ConcreteSession != null)
                {
                    // A window counts as stale when the session service returns no session for its
                    // ConnectionId.
                    if (this.sessionService.GetSessionFromConnectionId(mcw.ViewModel.ConcreteSession.ConnectionId) == null)
                    {
                        this.logger.Write(TraceEventType.Warning, "*** Removing session {0} with current state is {1} ***", mcw.ViewModel.ConcreteSession, mcw.ViewModel.ConcreteSession.CurrentState);
                        this.ReplaceSession(mcw.ViewModel.ConcreteSession, null);
                    }
                }
            }

            // This always returns false, even when windows were freed above.
            return valueHasChanged;
        }

        /// <summary>
        /// Helper method to update the list of available windows.
        /// This should only ever be called in response to a session being added or removed.
        /// </summary>
        private void RefreshAvailableWindowList()
        {
            //find the first free media window
            MediaContainerWindow freeWindow = this.FindFirstUnassignedWindow();

            //return if there is no window to update
            if (freeWindow == null)
            {
                return;
            }

            // When a window is free, the saved stream count is applied again to every free window.
            this.SetNumberOfRemoteVideoStreams(Settings.Default.VideoConferenceStreamCount);
        }

        /// <summary>
        /// Helper function to create and initialize a new media window.
        /// </summary>
        /// <returns>The new media container window.</returns>
        private MediaContainerWindow CreateMediaContainerWindow(Window parent)
        {
            MediaContainerWindow window = new MediaContainerWindow(parent, this.logger);

            // The view model gets the navigation service of the window's browser, which it uses
            // for web collaboration.
            MediaContainerViewModel viewModel = new MediaContainerViewModel(window, this.videoService, this.sessionService, this.collabService, this.logger, this.configService, window.CollabMediaComponent.innerBrowser.NavigationService);
            window.ViewModel = viewModel;

            // Set the window layout mode after the control is loaded.  The layout mode determines the width and height of the window
            // which can't be calculated until the window is laid out.
            viewModel.CurrentWindowLayoutMode = VideoWindowLayoutMode.GridMode;
            window.ViewModel.CurrentRemoteWindowLayout = VideoWindowLayout.Auto;

            // Setup notifications for when the main window changes the number of stream it wants to support.
            viewModel.NotifyStreamCountChoiceChanged += this.SetNumberOfRemoteVideoStreams;

            return window;
        }

        #endregion

        #region Consolidated Conference Session Stuff

        private void OnSessionObjectChanged(object source, SessionObjectChangedEventArgs e)
        {
            // Replacing first lets the lookup below find the window by the new session.
            this.ReplaceSession(e.OldFlareSession, e.NewFlareSession);

            // This can now be removed from the cache of changing 
            if (this.changingSessions.ContainsKey(e.OldFlareSession))
            {
                this.changingSessions.Remove(e.OldFlareSession);
            }

            // This finds nothing when the old session had no window, or when the new ConnectionId
            // is -1 and the replace was refused.
            var mediaContainerWindow = this.FindWindowForSession(e.NewFlareSession);
            if (mediaContainerWindow != null)
            {
                mediaContainerWindow.ViewModel.OnSessionObjectChanged(e);
            }
            else
            {
                this.logger.Write(TraceEventType.Warning, "No window found for new target session.  old session={0} new session={1}", e.OldFlareSession.ConnectionId, e.NewFlareSession.ConnectionId);
            }
        }

        /// <summary>
        /// Replaces a session.  Helper method for OnSessionObjectChanged that handles all the
        /// cases where a session gets merged into another, that way we don't have to write 3 different
        /// handlers OnSessionObjectChanged based on each of these.
        /// </summary>
        /// <param name="oldFlareSession">The old session to be replaced by the new one.</param>
        /// <param name="newSession">The new session to take the place of the old one.</param>
        /// <returns>true indicates success, false indicates failure.</returns>
        private bool ReplaceSession(IFlareSession oldFlareSession, IFlareSession newSession)
        {
            bool success = false;

            MediaContainerWindow window = this.FindWindowForSession(oldFlareSession);

            // A replacement is done only when the old session has a window. A null new session
            // frees that window. A new session with ConnectionId -1 is refused, and the old
            // session stays in place.
            if (window != null && (newSession == null || newSession.ConnectionId != -1))
            {
                // find the window holding the session we'll replace it with and source escalation. Do not process this at self call.
                MediaContainerWindow newWindow = this.FindWindowForSession(newSession);
                if (newWindow != null)
                {
                    // Since we are replacing the window, this prevents the session from having the same window in another class
                    newWindow.ViewModel.ConcreteSession = null;
                    newWindow.ViewModel.SessionProxy = null;
                }

                // the order is important to have the media update appropriately
                window.ViewModel.ConcreteSession = newSession;
                success = true;
            }
            // This logs how many windows are occupied after every replace, whether or not it
            // succeeded.
            this.logger.Write(TraceEventType.Warning, "mediaContainerWindows contains {0} video windows in use", this.mediaContainerWindows.Count(mediaWindow => mediaWindow.ViewModel.ConcreteSession != null));

            if (!success)
            {
                this.logger.Write(TraceEventType.Warning, "ReplaceSession failed, no window found for old {0},to replace with new {1}", oldFlareSession, newSession);
            }
            return success;
        }

        /// <summary>
        /// Occurs when the  state of a Flare session changes.
        /// </summary>
        /// <param name="sender">The flare session service that raised the event.</param>
        /// <param name="e">The event parameters that contians the IFlareSession that has changed and the old and new state.</param>
        private void OnSessionStateChanged(object sender, SessionStatusEventArgs e)
        {
            //Check for state termination, if a call is transferred to another device, we will receive an terminated state.
            if (e.CurrentState == SessionState.TerminatedState)
            {
                // A terminated session frees its window, and the free windows then get the saved
                // stream count again.
                this.ReplaceSession(e.Session, null);

                this.RefreshAvailableWindowList();
            }
            else if (e.CurrentState == SessionState.MoveSessionToConferenceFailedState)
            {
                // This runs before the window lookup below, so the state change goes to whichever
                // window holds the P2P session after the swap back.
                HandleMoveSessionToConferenceFailedState(e.Session);
            }

            // For a terminated session this lookup normally finds nothing, because ReplaceSession
            // has just cleared it, and the warning is logged.
            var mediaWindow = this.FindWindowForSession(e.Session);
            if (mediaWindow != null)
            {
                mediaWindow.ViewModel.OnSessionStateChanged(sender, e);
            }
            else
            {
                this.logger.Write(TraceEventType.Warning, "No window found for connectionId={0} oldState={1} newState={2}", e.Session.ConnectionId, e.PreviousState, e.CurrentState);
            }
        }

        private void HandleMoveSessionToConferenceFailedState(IFlareSession sourceP2PSession)
        {
            IFlareSession aliveSession = null;

            // This only acts when the failed session was recorded as changing, that is, when it
            // had been swapped for a conference session in SessionObjectChanging.
            if (this.changingSessions.TryGetValue(sourceP2PSession, out aliveSession))
            {
                //Replase the terminating session withthe alive conference session. This is vital
                //for UI perspective. Thus; we make sure the p2p session is not attached to any window.
                bool success = this.ReplaceSession(aliveSession, sourceP2PSession);

                if (success)
                {
                    //Let's make sure the session if gone.
                    if (this.sessionService.GetSessionFromConnectionId(sourceP2PSession.ConnectionId) == null)
                    {
                        MediaContainerWindow window = this.FindWindowForSession(sourceP2PSession);

                        if (window == null)
                        {
                            logger.Write(TraceEventType.Information, "Video window is null");
                            return;
                        }

                        //Replace it with null, not necessary as the session service will not retain it in the future.
                        this.ReplaceSession(sourceP2PSession, null);

                        window.ViewModel.RemoveMediaFromWindow(WindowMedia.Video);
                    }
                }
                else
                {
                    this.logger.Write(TraceEventType.Warning, "Did not find session to replace");
                }

                // This can now be removed from the cache of changing 
                this.changingSessions.Remove(sourceP2PSession);
            }
        }
        #endregion 
    }
}
