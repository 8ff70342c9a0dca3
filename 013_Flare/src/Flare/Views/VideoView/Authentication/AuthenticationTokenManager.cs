using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Web;
using Flare.SessionService.Interfaces;
using WCSClient;

namespace Flare.Views.VideoView.Authentication
{
    /// <summary>
    /// Obtains authentication tokens for web collaboration from the collaboration server and
    /// caches them by conference id until they expire.
    /// </summary>
    public class AuthenticationTokenManager
    {
        /// <summary>
        /// A token is taken as valid for this long after it was issued.
        /// </summary>
        private static readonly TimeSpan TokenLifetime = TimeSpan.FromMinutes(240);

        private readonly ILogger logger;

        /// <summary>
        /// Token and expiry time per conference id.
        /// </summary>
        private readonly Dictionary<int, KeyValuePair<string, DateTime>> tokens = new Dictionary<int, KeyValuePair<string, DateTime>>();

        public AuthenticationTokenManager(ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Raised with the conference id and the new token when a token was obtained again after
        /// a failover.
        /// </summary>
        public event Action<int, string> TokenRefreshed = delegate { };

        /// <summary>
        /// Calls continuation with a valid token for the conference: the cached one, or else one
        /// obtained from the server, in which case continuation runs on the thread of the answer.
        /// A failed request calls errorHandler with 500.
        /// </summary>
        public void DoWithAuthenticationToken(string password, IAacConference conference, Action<string> continuation, Action<int> errorHandler)
        {
            string token = this.GetToken(conference.ConferenceId);
            if (token != null)
            {
                this.logger.Write(TraceEventType.Information, "AUTH: Re-using existing token for conference id {0}", conference.ConferenceId);
                continuation(token);
                return;
            }

            int conferenceId = conference.ConferenceId;
            Uri uri = conference.WebConferenceUri;
            var query = HttpUtility.ParseQueryString(uri.Query);
            var api = new WcsAuthenticationApi
            {
                ProtocolAndHost = string.Format(CultureInfo.InvariantCulture, "{0}://{1}:{2}", uri.Scheme, uri.Host, uri.Port)
            };

            Action<string, object> success = (newToken, state) =>
            {
                lock (this.tokens)
                {
                    this.tokens[conferenceId] = new KeyValuePair<string, DateTime>(newToken, DateTime.Now + TokenLifetime);
                }
                this.logger.Write(TraceEventType.Information, "AUTH: Finished authenticating for conference id {0}", conferenceId);
                continuation(newToken);
            };
            Action<WebExceptionStatus, string, object> error = (status, body, state) =>
            {
                this.EraseTokenForConferenceId(conferenceId);
                errorHandler(status == WebExceptionStatus.Success ? 200 : 500);
            };

            // The moderator starts the collaboration as a member; everyone else joins the meeting.
            StartMode mode = conference.IsLocallyModerated ? StartMode.Start : StartMode.Join;
            if (mode == StartMode.Start)
            {
                api.BeginRequestTokenByMemberLogin(query["brandId"], query["login"], password, success, error, null);
            }
            else
            {
                api.BeginRequestTokenByMeeting(query["brandId"], query["meetingId"], null, query["login"], password, success, error, null);
            }
        }

        /// <summary>
        /// After a failover the conference's token is dropped and obtained again; TokenRefreshed
        /// reports the new one. Without a cached token there is nothing to refresh.
        /// </summary>
        public void HandleFailoverRefresh(string password, IAacConference conference)
        {
            lock (this.tokens)
            {
                if (!this.tokens.ContainsKey(conference.ConferenceId))
                {
                    return;
                }
            }

            this.EraseTokenForConferenceId(conference.ConferenceId);
            this.DoWithAuthenticationToken(password, conference, token => this.TokenRefreshed(conference.ConferenceId, token), statusCode => { });
        }

        /// <summary>
        /// Drops every cached token (used when the server certificate changed).
        /// </summary>
        public void ForceEraseAllTokens()
        {
            lock (this.tokens)
            {
                this.tokens.Clear();
            }
        }

        public void EraseTokenForConferenceId(int conferenceId)
        {
            lock (this.tokens)
            {
                if (this.tokens.Remove(conferenceId))
                {
                    this.logger.Write(TraceEventType.Information, "AUTH: Cleared cached authentication token for conference id: {0}", conferenceId);
                }
            }
        }

        private string GetToken(int conferenceId)
        {
            lock (this.tokens)
            {
                KeyValuePair<string, DateTime> record;
                if (this.tokens.TryGetValue(conferenceId, out record) && DateTime.Now < record.Value)
                {
                    return record.Key;
                }
                return null;
            }
        }
    }
}
