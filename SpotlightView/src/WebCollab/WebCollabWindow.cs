using System;
using System.Diagnostics;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using Flare.Framework.Interfaces;
using Flare.SessionService.Interfaces;

namespace SpotlightView.WebCollab
{
    /// <summary>
    /// The window that shows a conference's web collaboration page. The controller opens it (or
    /// keeps it as a placeholder until a token arrives) and gives it the address to show.
    /// </summary>
    public class WebCollabWindow : Window
    {
        private readonly ISessionService sessionService;
        private readonly ILogger logger;
        private readonly WebBrowser browser;

        public WebCollabWindow(ISessionService sessionService, ILogger logger)
        {
            this.sessionService = sessionService;
            this.logger = logger;
            this.Width = 1024;
            this.Height = 768;
            this.Title = Properties.Resources.DialogTitle_OpenCollaboration;
            this.browser = new WebBrowser();
            this.Content = this.browser;
        }

        /// <summary>
        /// Raised with the server's response once a page address has been requested.
        /// </summary>
        public event EventHandler<HttpWebResponseEventArgs> Navigated = delegate { };

        /// <summary>
        /// The spotlight session whose conference this window shows.
        /// </summary>
        public SpotlightSession Session { get; set; }

        /// <summary>
        /// Asks the server for the page first, so the controller can act on its status code, then
        /// shows the page.
        /// </summary>
        public void OpenWebConferenceUri(Uri webConferenceUri)
        {
            var request = (HttpWebRequest)WebRequest.Create(webConferenceUri);
            request.Method = "HEAD";
            request.BeginGetResponse(result =>
            {
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.EndGetResponse(result);
                }
                catch (WebException ex)
                {
                    response = ex.Response as HttpWebResponse;
                    this.logger.Write(TraceEventType.Warning, string.Format("WebCollabWindow - request failed: {0}", ex.Status));
                }

                this.Dispatcher.BeginInvoke((Action)delegate
                {
                    this.Navigated(this, new HttpWebResponseEventArgs(response));
                    if (response != null)
                    {
                        response.Close();
                    }
                    this.browser.Navigate(webConferenceUri);
                });
            }, null);
        }

        /// <summary>
        /// When the moderator closes the window of a running web collaboration, it is ended for
        /// all participants once the moderator agrees.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            IAacConference conference = this.Session == null ? null : this.Session.NetworkSession as IAacConference;
            if (conference != null && conference.IsLocallyModerated && conference.IsWebConferenceActive
                && CustomControls.FlareMessageBox.DisplayMessage(CustomControls.FlareMessageBoxIcon.Attention, Properties.Resources.Prompt_EndCollaboration))
            {
                this.sessionService.RequestEndWebCollaboration(conference);
            }

            base.OnClosed(e);
        }

        /// <summary>
        /// Closes the window once its conference no longer has web collaboration.
        /// </summary>
        public void OnConferenceStateChanged()
        {
            IFlareSession conference = this.Session == null ? null : this.Session.NetworkSession;
            if (conference == null || (!conference.IsWebConferenceActive && !conference.IsInitializingWebConference))
            {
                this.Close();
            }
        }
    }
}
