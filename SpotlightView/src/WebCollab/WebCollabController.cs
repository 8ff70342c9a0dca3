/*
 * Runs a single web-collaboration window for a conference call. A placeholder window can be shown
 * early and is later adopted as the real window by ActivateCollaboration. Activation checks the
 * session, reads the SIP password from configuration and asks AuthenticationTokenManager for a
 * token. The token, whether from that request or from a later TokenRefreshed event, becomes a
 * query parameter of the conference URI, which is loaded on the window's dispatcher. Status codes
 * from navigation or from a failed token request can close the window with a warning. Closing
 * either window saves its position for the next one and clears the active session and conference.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Win32;
using SpotlightView.WebCollab.Authentication;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Interfaces;
using Flare.SessionService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using SpotlightView.Properties;
using CustomControls;
using Framework.Base;
using SparkManager;
using SpotlightView.CustomControl;

namespace SpotlightView.WebCollab
{
	public class WebCollabController : ViewModelBase
	{
        /// <summary>
        /// Created in the constructor and shared by activation, failover and token erasing; its
        /// TokenRefreshed event is routed to TokenManagerTokenRefreshed.
        /// </summary>
        private readonly AuthenticationTokenManager tokenManager;

        private IConfigurationService configService;
        private readonly ILogger logger;
		private WebCollabWindow collaborationWindow;
		private WebCollabWindow collaborationWindowPlaceholder;
		/// <summary>
		/// Null means the next window is centred on the work area instead of being restored. It is
		/// set on every close and cleared when display settings change.
		/// </summary>
		private SavedWindowPosition savedCollabWindowPosition = null;
        private SpotlightRootPanel spotlightRootPanel;
        /// <summary>
        /// ActiveConference and ActiveSpotlight are assigned together in ActivateCollaboration and
        /// cleared together in WindowClosed, so a refreshed token is applied only while an
        /// activated window is open.
        /// </summary>
        private IAacConference ActiveConference { get; set; }

        // The current calls ActiveSpotlight.NetworkSession should be the same conference and ActiveConference
        private SpotlightSession ActiveSpotlight { get; set; }

		public bool IsWindowOpen
		{
            get { return CollaborationWindow != null; }
		}
		private bool IsPlaceholderOpen
		{
            get { return collaborationWindowPlaceholder != null; }
		}

		public WebCollabController(SpotlightRootPanel spotlightRootPanel, IConfigurationService configService, ILogger logger)
		{
            this.SpotlightRootPanel = spotlightRootPanel;
			this.configService = configService;
			this.logger = logger;

			// The constructor subscribes to the static SystemEvents.DisplaySettingsChanged event,
			// which keeps a reference to this controller for as long as that subscription exists.
			tokenManager = new AuthenticationTokenManager(logger);
           
            tokenManager.TokenRefreshed += TokenManagerTokenRefreshed;
			SystemEvents.DisplaySettingsChanged += SystemEventsDisplaySettingsChangedEventHandler;
		}

		private void SystemEventsDisplaySettingsChangedEventHandler(object sender, EventArgs e)
		{
			// Clear the saved position state when the user changes display resolution
			this.savedCollabWindowPosition = null;
		}
		
		#region Public Members

		public WebCollabWindow CollaborationWindow
		{
            get { return collaborationWindow; }
            // Moves the Navigated subscription from the old window to the new one, so HTTP status
            // checks follow whichever window is current. It also notifies IsWindowOpen, which is
            // derived from this property.
            private set
            {
                if (collaborationWindow != null)
                {
                    this.collaborationWindow.Navigated -= NavigatedEventHandler;
                }
                this.collaborationWindow = value;
                if (collaborationWindow != null)
                {
                    this.collaborationWindow.Navigated += NavigatedEventHandler;
                }
                NotifyOfPropertyChanged(() => this.CollaborationWindow);
                NotifyOfPropertyChanged(() => IsWindowOpen);
            }
        }

		/// <summary>
		/// Event fires when collab window is opened. Does not follow events regarding IsPlaceholder
		/// </summary>
		public event EventHandler WebCollabWindowOpened = delegate { };

		/// <summary>
		/// Event fires only when collab window is closed. Does not trigger when placeholder closes.
		/// </summary>
        public event EventHandler WebCollabWindowClosed = delegate { };

		/// <summary>
		/// Determines whether [can activate collaboration]
		/// </summary>
		/// <param name="session">The session.</param>
		/// <returns></returns>
        public bool CanActivateCollaboration(SpotlightSession session)
        {
            // Returns false for a null session, a network session that is not an IAacConference, a
            // session other than the one already active, or a conference without a web URI. The
            // already-active session passes, which lets ActivateCollaboration focus its window.
            if (session == null || session.NetworkSession == null || !(session.NetworkSession is IAacConference))
            {
                return false;
            }

            if (this.ActiveSpotlight != null && session != this.ActiveSpotlight)
            {
                return false;
            }

            var conference = (IAacConference)session.NetworkSession;
            if (conference.WebConferenceUri == null) return false;

            return true;
        }

		/// <summary>
		/// Opens the collab placeholder.
		/// </summary>
        public void OpenCollabPlaceholder()
        {
            OpenCollabPlaceholder(null);
        }

        public void OpenCollabPlaceholder(SpotlightSession session)
		{
            // A placeholder is not assigned to CollaborationWindow, so IsWindowOpen stays false
            // and WebCollabWindowOpened is not raised for it.
            if (IsWindowOpen || IsPlaceholderOpen) return;
			collaborationWindowPlaceholder = InitCollabWindow();
            collaborationWindowPlaceholder.Session = session;
		}

		/// <summary>
		/// Activates the collaboration.
		/// </summary>
		/// <param name="session">The session.</param>
        public void ActivateCollaboration(SpotlightSession session)
        {
            if (!CanActivateCollaboration(session))
            {
                return;
            }

            // The password is looked up again on each activation; without it no token can be
            // requested, so activation stops before any window is created.
            var sipPassword = configService.GetSettingByName(SparkConfig.GetParamNameFromParamEnum(SparkConfig.etConfigParameter.ET_CONFIG_PARAM_SIP_USER_PASSWORD));

            if (sipPassword == null)
            {
                logger.Write(TraceEventType.Error, "ConfigurationService did not provide SipUserPassword");
                return;
            }

            if (this.IsWindowOpen)
            {
                if (session == this.ActiveSpotlight)
                {
                    this.CollaborationWindow.Focus();
                    return;
                }

                // A conference is already open, and is not the same as the current ActiveSpotlight

                return;
            }

            // CanActivateCollaboration has already ensured the network session is an
            // IAacConference, so this cast is not null.
            var conference = session.NetworkSession as IAacConference;

            conference.IsInitializingWebConference = !conference.IsWebConferenceActive;

            // An open placeholder is reused, because it is already shown and positioned. Clearing
            // the placeholder field below makes WindowClosed treat it as the main window.
            this.CollaborationWindow = IsPlaceholderOpen ? collaborationWindowPlaceholder : InitCollabWindow();

            this.CollaborationWindow.Session = session;

            this.collaborationWindowPlaceholder = null;
            WebCollabWindowOpened(this, EventArgs.Empty);

            ActiveConference = conference;
            ActiveSpotlight = session;
            // The token request may complete later. On success the URI is loaded with the token;
            // on failure the status code is handled like a navigation response.
            tokenManager.DoWithAuthenticationToken(
                sipPassword.stringValue,
               conference,
                token => RefreshCollaborationWindow(conference, token),
                statusCode => HandleResponseStatusCode(statusCode));
        }

        /// <summary>
		/// Inits the collaboration window.
		/// </summary>
        private WebCollabWindow InitCollabWindow()
        {
            WebCollabWindow window = new WebCollabWindow(spotlightRootPanel.SessionService, logger);
            // Both placeholder and main windows route Closed to WindowClosed. The window is shown
            // before it is positioned.
            window.Closed += WindowClosed;

            window.Show();

            // Restore saved position
            if (this.savedCollabWindowPosition != null)
            {
                this.savedCollabWindowPosition.Restore(window);
            }
            // Or set a new location
            else
            {
                // Example: a work area at 0,0 of 1920x1040 and an 800x600 window give a centre of
                // (960,520), a start of (560,220) and, after the 32-pixel offset, Left 592 and Top
                // 252.
                Rect workArea = SystemParameters.WorkArea;

                // Get the center of the work area, which is just half the width/height
                Point workAreaCenter = new Point(workArea.Left + (workArea.Width / 2), workArea.Top + (workArea.Height / 2));
                // Then center the window around the work area
                Point windowStartPosition = new Point(workAreaCenter.X - (window.Width / 2), workAreaCenter.Y - (window.Height / 2));

                // Add an offset so that this window is not directly center screen
                //  otherwise, participant's might be confused that a second window opened
                // Note: This is an aesthetic change only
                window.Left = windowStartPosition.X + 32.0;
                window.Top = windowStartPosition.Y + 32.0;
            }

            return window;
        }

        public void ForceEraseAuthenticationTokens()
		{
			this.tokenManager.ForceEraseAllTokens();
		}

        public void ClearTokenForConference(IAacConference conference)
        {
            if (conference == null)
            {
                return;
            }

            this.tokenManager.EraseTokenForConferenceId(conference.ConferenceId);
        }

		public void CollaborationUrlHasChanged(SpotlightSession session)
        {
            var conference = session.NetworkSession as IAacConference;
            if (conference == null)
            {
                return;
            }

			// When this session is not the one shown in the window, only its cached token is
			// erased, so a later activation requests a fresh one.
			if (this.CollaborationWindow == null || this.CollaborationWindow.Session != session)
			{
				this.tokenManager.EraseTokenForConferenceId(conference.ConferenceId);
				return;
			}
			

            conference.IsInitializingWebConference = true;

            // Only a locally moderated conference or one whose web conference is already active
            // fetches a new token now; otherwise the failover flag is set and no request is made.
            if (conference.IsLocallyModerated)
            {
                DoFailoverRefresh(conference);
            }
            else if (conference.IsWebConferenceActive)
            {
                DoFailoverRefresh(conference);
            }
            else
            {
                // If we're not locally moderated and have not joined yet, don't try and join the new url
                conference.HasCollaborationFailoverOccurred = true;
            }
        }

		// Given the current token has failed and we are about to get a new one (due to a server started or attendee join event)
		//  We ignore the current SAS token and grab a new relevant token from the shared cache.
        //  Only the moderator can start a new conference. Everyone else is a participant.
        public void DoFailoverRefresh(IAacConference conference)
        {
            Value sipPassword = configService.GetSettingByName(SparkConfig.GetParamNameFromParamEnum(SparkConfig.etConfigParameter.ET_CONFIG_PARAM_SIP_USER_PASSWORD));

            if (sipPassword == null)
            {
                logger.Write(TraceEventType.Error, "ConfigurationService did not provide SipUserPassword");
                return;
            }

            // The token manager handles the refresh itself. A resulting token reaches the window
            // only through TokenRefreshed, and only when it matches ActiveConference.
            this.tokenManager.HandleFailoverRefresh
                (
                    sipPassword.stringValue, 
                    conference
                );
        }

		public void CloseCollaborationWindow()
		{
			if (this.CollaborationWindow != null)
			{
				// The close is queued on the window's dispatcher so it can be called from any
				// thread. The null check is repeated because the window may close before the
				// delegate runs.
				this.CollaborationWindow.Dispatcher.BeginInvoke(
					(System.Action)delegate { if (this.CollaborationWindow != null) this.CollaborationWindow.Close(); });
			}
		}

        public void NotifyConferenceStateChange(SpotlightSession session)
        {
            if (this.CollaborationWindow != null && this.CollaborationWindow.Session == session)
            {
                this.CollaborationWindow.OnConferenceStateChanged();
            }
        }


		#endregion Public Members
        private SpotlightRootPanel SpotlightRootPanel
        {
            get { return spotlightRootPanel; }
            set { spotlightRootPanel = value; }
        }
		#region Event Handlers---------------------------------------------------------
		
		private void TokenManagerTokenRefreshed(int conferenceId, string newToken)
		{
            // Tokens for any other conference id are ignored, as are all tokens while no activated
            // window is open.
            if (this.ActiveConference != null && this.ActiveConference.ConferenceId == conferenceId)
			{
				RefreshCollaborationWindow(this.ActiveConference, newToken);
			}
		}

		// Shared by both collab window and collab placeholder
		private void WindowClosed(object sender, EventArgs e)
		{
            // Saves the main window's position, or the placeholder's if no main window exists.
            // This handler also runs when only the placeholder closes, so WebCollabWindowClosed is
            // raised in that case too.
            if (this.CollaborationWindow != null || this.collaborationWindowPlaceholder != null)
            {
                this.savedCollabWindowPosition = SavedWindowPosition.Save(this.CollaborationWindow ?? this.collaborationWindowPlaceholder);
            }

            this.CollaborationWindow = null;
			this.collaborationWindowPlaceholder = null;

            this.ActiveConference = null;
            this.ActiveSpotlight = null;
			this.WebCollabWindowClosed(this, EventArgs.Empty);
		}
		#endregion Event Handlers

		#region Private Methods

		private void RefreshCollaborationWindow(IAacConference conference, string token)
		{
            System.Action action = delegate ()
            {
                // Example: for an existing query "?a=1", a random value 12345 and token T, the new
                // query is "rnd=12345&a=1&token=T". Substring(1) drops the leading '?'. With no
                // existing query the result is "rnd=12345&&token=T". The random value makes each
                // load's URI differ.
                var builder = new UriBuilder(conference.WebConferenceUri);
                builder.Query = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "rnd={0}&{1}&token={2}", new Random().Next(), builder.Query.Length > 0 ? builder.Query.Substring(1) : string.Empty, token);
                Uri webConferenceUri = builder.Uri;

                if (CollaborationWindow != null)
                {
                    CollaborationWindow.OpenWebConferenceUri(webConferenceUri);
                }
                else
                {
                    logger.Write(TraceEventType.Warning, "Collaboration window was closed before URI could be opened (1)");
                }
            };

            // The window is checked both here and inside the action, because it can close between
            // queuing and running.
            if (CollaborationWindow != null)
            {
                CollaborationWindow.Dispatcher.BeginInvoke(DispatcherPriority.Normal, action);
            }
            else
            {
                logger.Write(TraceEventType.Warning, "Collaboration window was closed before URI could be opened (2)");
            }
		}

		private void NavigatedEventHandler(object sender, HttpWebResponseEventArgs e)
		{
			// Navigations that carry no HTTP response are ignored.
			if (e == null || e.WebResponse == null) return;

			HandleResponseStatusCode((int)e.WebResponse.StatusCode);
		}

		private void HandleResponseStatusCode(int statusCode)
		{
			// Integer division maps a code to its hundreds group. For example, 302 gives 3 and is
			// ignored, 404 gives 4 and counts as an error, and 0 or 600 fall to default and also
			// count as errors.
			int statusCodeGroup = statusCode / 100;
			string errorMessage = null;
			switch (statusCodeGroup)
			{
				case 1: // the 100s:	Informational
				case 2: // the 200s:	Successful
				case 3: // the 300s:	Redirection
					break;

				case 4: // the 400s:	Client Error
               
               errorMessage = Resources.Error_CollabFailedCallTechSupport;
					break;

				case 5: // the 500s:	Server Error
               errorMessage = Resources.Error_CollabFailedCallTechSupport;
					break;

				default:
               errorMessage = Resources.Error_CollabFailedCallTechSupport;
					break;
			}

			if (errorMessage == null) return;

			// With no window open, errors are dropped without logging.
			if (this.CollaborationWindow == null) return;

			logger.Write(TraceEventType.Error, "Collab encountered communication error: " + statusCode);
			this.CollaborationWindow.Dispatcher.BeginInvoke((NoArgsDelegate)delegate
			{
				this.logger.Write(TraceEventType.Error, errorMessage);
				// CloseCollaborationWindow queues its own close, so the window actually closes
				// after this delegate has finished showing the message.
				this.CloseCollaborationWindow();
				FlareMessageBox.DisplayMessage(FlareMessageBoxIcon.Warning, errorMessage);
			});
		}

        private delegate void NoArgsDelegate();
		#endregion Private Methods
	}

	/// <summary>
	/// Captures a window's left, top, width and height; Restore applies all four, so a reopened
	/// window gets back its size as well as its place.
	/// </summary>
	internal class SavedWindowPosition
	{
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }

		public static SavedWindowPosition Save(Window window)
		{
			return new SavedWindowPosition
				{
					X = window.Left,
					Y = window.Top,
					Width = window.Width,
					Height = window.Height
				};
		}

		public void Restore(Window window)
		{
			window.Left = X;
			window.Top = Y;
			window.Width = Width;
			window.Height = Height;
		}
	}
}
