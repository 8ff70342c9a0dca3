using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;
using DalteRix.Client.Library.Enumerations;
using DalteRix.Modules.WidgetModules.DialogWidget;
using Galdevia.UCA.Logger;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.CustomEventArgs;
using Flare.SessionService.Interfaces;
using SpotlightView.WebCollab.Authentication;
using Framework.Base;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using Flare.VideoView.Properties;
using LocalizationResources = DalteRix.Modules.Common.Resources.Properties.Resources;

namespace Flare.Views.VideoView.View
{
    /// <summary>
    /// Controller responsible for generating and storing the currently active Token, and exporting a Url to send to the UI to open a WebBrowser
    /// This class handles WebCollab startup, Token-expiry hookups for all WebCollab sessions, as well as a few error-handling controls
    /// </summary>
    public class WebCollabController : ViewModelBase
    {
        /// <summary>
        /// Created here rather than injected, so every controller has its own token cache and
        /// refresh events.
        /// </summary>
        private readonly AuthenticationTokenManager tokenManager;
        private IConfigurationService configService;

        /// <summary>
        /// Handles the popup of an alert to the user
        /// </summary>
        private readonly IDialogManager dialogManager = ServiceLocator.Current.GetInstance<IDialogManager>();

        /// <summary>
        /// NoArgsDelegate for BeginInvoke
        /// </summary>
        private delegate void NoArgsDelegate();

        /// <summary>
        /// Holds the conference last passed to ActivateCollaboration; TokenManagerTokenRefreshed
        /// reopens the window only for this conference.
        /// </summary>
        private IAacConference cc;

        IAacConference ActiveConference
        {
            get { return cc; }
            set { cc = value; }
        }

        public WebCollabController(IConfigurationService configService, ILogger logger)
        {
            this.configService = configService;
            this.logger = logger;
            tokenManager = new AuthenticationTokenManager(logger);
            tokenManager.TokenRefreshed += TokenManagerTokenRefreshed;
        }

        /// <summary>
        /// Event fires with WebCollaborationFailed, the Intent is for eventArgs.Value to contain an error message to display to the user
        /// </summary>
        public event EventHandler<DataEventArgs<string>> WebCollaborationFailed = delegate { };

        /// <summary>
        /// event fires when a new Url should be opened in the WebBrowser
        /// </summary>
        public event EventHandler<WebConferenceUriArgs> OpenWebConferenceUri = delegate { };

        /// <summary>
        /// Indicates when there is a session which should be activated
        /// </summary>
        /// <param name="session">currently active session</param>
        /// <returns></returns>
        public bool CanActivateCollaboration(IFlareSession session)
        {
            // A conference without a WebConferenceUri is refused because
            // RefreshCollaborationWindow builds the collaboration Uri from it.
            if (session is IAacConference && (session as IAacConference).WebConferenceUri != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Begin sequence to add a valid token to a baseUri, generate the full Collaboration Uri, and have it opened in the WebBrowser
        /// </summary>
        /// <param name="session">the session to collaborate on, this has already been validated with CanActiveteCollaboration</param>
        public void ActivateCollaboration(IFlareSession session)
        {
            var currentSipPassword = configService.GetSettingByName(SparkConfig.GetParamNameFromParamEnum(SparkConfig.etConfigParameter.SipUserPassword));
            // Without the password setting the request stops after logging, leaving
            // IsInitializingWebConference and ActiveConference unchanged.
            if (currentSipPassword == null)
            {
                logger.Write(TraceEventType.Error, "ConfigurationService did not provide SipUserPassword");
                return;
            }
            
            // The cast is unchecked, so the session must have passed CanActivateCollaboration, or
            // the next line throws NullReferenceException.
            var conference = session as IAacConference;
            // The conference is flagged as initializing only when its web conference is not
            // already active.
            conference.IsInitializingWebConference = !conference.IsWebConferenceActive;
            // Set before the token request so that a later TokenRefreshed for this conference id
            // finds it.
            ActiveConference = conference;
            // On success the window reopens with the token; on failure the response status code
            // goes to HandleResponseStatusCode.
            tokenManager.DoWithAuthenticationToken(
                currentSipPassword.stringValue,
                conference,
                (string token) => RefreshCollaborationWindow(conference, token),
                (int statusCode) => HandleResponseStatusCode(statusCode));
        }

        public void ForceEraseAuthenticationTokens()
        {
            tokenManager.ForceEraseAllTokens();
        }

        /// <summary>
        /// Called from the view whenever live session data in a conference is updated, this method will determine if collaboration refresh is necessary
        /// </summary>
        /// <param name="session">session with updated information</param>
        public void CollaborationUrlHasChanged(IFlareSession session, bool isNewSpotlightSession)
        {
            var conference = session as IAacConference;

            // Null sessions and sessions that are not conferences are ignored.
            if (conference == null)
            {
                return;
            }
            else if (isNewSpotlightSession)
            {
                // A new spotlight session only drops the cached token for this conference and
                // returns before IsInitializingWebConference is set.
                tokenManager.EraseTokenForConferenceId(conference.ConferenceId);
                return;
            }
            else
            {
                // A locally moderated conference is refreshed even when its web conference is not
                // active.
                if (conference.IsLocallyModerated)
                {
                    //In order to handle the switch issue during KillTUI, a force refresh is required
                    DoFailoverRefresh(conference);
                }
                else if (conference.IsWebConferenceActive)
                {
                    DoFailoverRefresh(conference);
                }
            }

            // Reached for every non-spotlight conference, whether or not a refresh was requested
            // above.
            conference.IsInitializingWebConference = true;
        }


        public void DoFailoverRefresh(IAacConference conference)
        {
            var currentSipPassword = configService.GetSettingByName(SparkConfig.GetParamNameFromParamEnum(SparkConfig.etConfigParameter.SipUserPassword));
            
            if (currentSipPassword == null)
            {
                logger.Write(TraceEventType.Error, "ConfigurationService did not provide SipUserPassword");
                return;
            }

            tokenManager.HandleFailoverRefresh(currentSipPassword.stringValue, conference);
        }

        /// <summary>
        /// Handles whenever the AuthenticationTokenManager indicates that a token has been refreshed, by querying if ActiveConference
        /// is the conference-related to the token being refreshed
        /// </summary>
        /// <param name="conferenceId">conference id for which a token was refreshed</param>
        /// <param name="newToken">the new, refreshed, token</param>
        private void TokenManagerTokenRefreshed(int conferenceId, string newToken)
        {
            // Refreshed tokens for any other conference are dropped here.
            if (ActiveConference != null && ActiveConference.ConferenceId == conferenceId)
            {
                RefreshCollaborationWindow(ActiveConference, newToken);
            }
        }

        /// <summary>
        /// Appends a token to the end of an existing WebConferenceUri and sends the new Uri to the view layer to be loaded
        /// </summary>
        /// <param name="conference">Conference to update the collab window for </param>
        /// <param name="token">the valid token to update</param>
        private void RefreshCollaborationWindow(IAacConference conference, string token)
        {
            var uriBuilder = new UriBuilder(conference.WebConferenceUri);

            // UriBuilder.Query keeps its leading '?', which Substring(1) removes; a base Uri
            // without a query gets only the random number and the token. For example, a
            // query of "?id=7" with token "abc" becomes "rnd=123&id=7&token=abc", and the random
            // number gives each call a different Uri.
            var existingQuery = uriBuilder.Query;
            uriBuilder.Query = string.Format("rnd={0}&{1}token={2}", new Random().Next(), existingQuery.Length > 1 ? existingQuery.Substring(1) + "&" : string.Empty, token);

            Uri webConferenceUri = uriBuilder.Uri;
            OnOpenWebConferenceUri(new WebConferenceUriArgs(webConferenceUri));
        }

        /// <summary>
        /// Calls OpenWebConferenceUri event on UI thread.
        /// </summary>
        /// <param name="e"></param>
        private void OnOpenWebConferenceUri(WebConferenceUriArgs e)
        {
            // Subscribers always run on the dispatcher thread: the event is raised directly when
            // already there, and queued with BeginInvoke otherwise.
            if (Application.Current.Dispatcher.CheckAccess())
                OpenWebConferenceUri(this, e);
            else
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new NoArgsDelegate(() => OpenWebConferenceUri(this, e)));
        }

        /// <summary>
        /// Handle the status code from the response to our 'pass' request.  If the code is in the 1xx to 3xx range, then no-op.  Otherwise raise an event that collab failed, and pass the appropriate message
        /// </summary>
        /// <param name="statusCode">status code from the response</param>
        private void HandleResponseStatusCode(int statusCode)
        {

            string message = null;
            // Integer division groups codes by hundreds. For example, 302 / 100 = 3 needs no
            // action, 404 / 100 = 4 fails, and 0 or a negative code fails as well.
            switch (statusCode/100)
            {
                case 1:
                case 2:
                case 3:
                    break;
                default:
                    message = Resources.Error_CollabFailedCallTechSupport;
                    break;
            }

            if (message != null)
            {
                logger.Write(TraceEventType.Error, string.Format("{0} Failed Web Collab response due to status code: {1}.", message, statusCode));
                OnWebCollaborationFailed(new DataEventArgs<string>(message));
            }
        }

        private void OnWebCollaborationFailed(DataEventArgs<string> e)
        {
            // On both paths the dialog is opened before subscribers are notified, and both run on
            // the UI thread.
            if (Application.Current.Dispatcher.CheckAccess())
            {
                dialogManager.OpenErrorDialog(e.Value,
                                   LocalizationResources.Button_Ok,
                                   FlareIconType.Transfer,
                                   string.Empty,
                                   true);
                WebCollaborationFailed(this, e);
            }
            else
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new NoArgsDelegate(() =>
                {
                    dialogManager.OpenErrorDialog(e.Value,
                   LocalizationResources.Button_Ok,
                   FlareIconType.Transfer,
                   string.Empty,
                   true);
                    WebCollaborationFailed(this, e);
                }));
        }

    }
}
