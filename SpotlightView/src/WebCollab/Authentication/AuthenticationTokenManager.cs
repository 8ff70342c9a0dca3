using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Flare.Framework.Interfaces;
using Flare.SessionService.Interfaces;
using System.Net;
using WCSClient;
using System.Globalization;

namespace SpotlightView.WebCollab.Authentication
{
    /// <summary>
    /// Manages authentication tokens for collaboration. Tokens are cached by conference ID for reuse, and
    /// refreshed as they approach expiry.
    /// </summary>
    public class AuthenticationTokenManager
    {
        #region Constants

        /// <summary>
        /// A token is refreshed once less than 30 of its 240 minutes remain. The timer polls every
        /// 15 minutes, so a refresh starts between 210 and 225 minutes after the token was issued.
        /// </summary>
        private static readonly int ExpiryLeadTimeInMinutes = 30;
        private static readonly int ExpiryPollPeriodInMinutes = 15;
        private static readonly int TokenLifetimeInMinutes = 240;

        #endregion

        #region Data Members

        private readonly ILogger logger;

        /// <summary>
        /// One record per conference ID; a new token for the same conference replaces the old
        /// entry.
        /// </summary>
        private readonly Dictionary<int, TokenRecord> tokenDictionary = new Dictionary<int, TokenRecord>();

        /// <summary>
        /// Keeping the timer in a field holds a reference to it, so it is not garbage collected and
        /// keeps firing.
        /// </summary>
        private Timer expiryTimer;

        public event Action<int, string> TokenRefreshed;

        #endregion

        #region Constructor

        /// <summary>
        /// Instantiates a new instance of AuthenticationTokenManager.
        /// </summary>
        /// <param name="logger">Logger used by this instance of AuthenticationTokenManager.</param>
        public AuthenticationTokenManager(ILogger logger)
        {
            // The empty handler lets TokenRefreshed be raised without a null check.
            TokenRefreshed += delegate { };
            this.logger = logger;
            var period = ExpiryPollPeriodInMinutes;
            // A due time of 0 runs the first check immediately, then every 15 minutes. Callbacks
            // run on thread-pool threads, not the UI thread.
            expiryTimer = new Timer(CheckTokenExpiry, null, 0, (long)TimeSpan.FromMinutes(period).TotalMilliseconds);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Obtains an authentication token, and calls the specified continuation function with the token as a
        /// parameter.
        /// </summary>
        /// <param name="continuation">The function to call once the token has been obtained.</param>
        public void DoWithAuthenticationToken(string password, IAacConference conference, Action<string> continuation, Action<int> errorHandler)
        {
            AuthenticationParameters authParameters = new AuthenticationParameters(password, conference);
            // A cached token is reused only while it has not expired; in that case the
            // continuation runs before this method returns.
            var token = GetTokenForConference(conference);

            if (token != null)
            {
                logger.Write(TraceEventType.Information, string.Format("AUTH: Re-using existing token for meetingId={0}", authParameters.MeetingId));
                continuation(token);
            }
            else
            {
                var state = new AuthenticationState
                {
                    Continuation = continuation,
                    ErrorHandler = errorHandler,
                    MeetingId = authParameters.MeetingId,
                    Parameters = authParameters,
                    ConferenceId = conference.ConferenceId
                };

                logger.Write(TraceEventType.Information, string.Format("AUTH: No valid token available for meetingId={0}, starting authentication", authParameters.MeetingId));
                BeginAuthentication(authParameters, state);
            }
        }

        /// <summary>
        /// Checks if a token refresh request is required, and if so initiate token refresh.
        /// </summary>
        /// <param name="password">Password to use if required</param>
        /// <param name="conference">meeting id and server info</param>
        public void HandleFailoverRefresh(string password, IAacConference conference)
        {
            TokenRecord record;

            // No record means no token was cached for this conference or it was already erased, so
            // there is nothing to refresh.
            if (!tokenDictionary.TryGetValue(conference.ConferenceId, out record))
            {
                // potential timing issue where tokens get erased before this is invoked
                return;
            }

            logger.Write(TraceEventType.Information, "AUTH: New collaboration URI detected, starting refresh");

            // The old token is erased first, so the call below cannot reuse it and must
            // authenticate again.
            EraseTokenForConferenceId(conference.ConferenceId);

            DoWithAuthenticationToken(password, conference, token =>
            {
                logger.Write(TraceEventType.Information, string.Format("AUTH: Token refreshed for meeting ID {0}", record.Parameters.MeetingId));

                // Collaboration refresh is completed so reset HasCollaborationFailoverOccurred flag
                // here to allow subsequent refreshes on failover
                conference.HasCollaborationFailoverOccurred = false;
                // record was captured before the erase, and its ConferenceId identifies the
                // conference whose token was refreshed.
                TokenRefreshed.Invoke(record.ConferenceId, token);
            }, record.ReauthenticationFailedHandler);
        }

        /// <summary>
        /// To be used to invalidate all tokens when the server certificate is changed in an in-progress call.
        /// </summary>
        public void ForceEraseAllTokens()
        {
            lock (tokenDictionary)
            {
                tokenDictionary.Clear();
            }
        }

        /// <summary>
        /// Erases a token from the cache.
        /// </summary>
        /// <param name="conferenceId">The conference ID of the token to be erased.</param>
        public void EraseTokenForConferenceId(int conferenceId)
        {
            lock (tokenDictionary)
            {
                if (tokenDictionary.Remove(conferenceId))
                {
                    logger.Write(TraceEventType.Information, "AUTH: Cleared cached authentication token for conference id: {0}", conferenceId);
                }
            }
        }

        #endregion 

        #region Private helper methods

        /// <summary>
        /// Checks if any tokens are nearing expiry (according to certain lead time), and starts re-authentication
        /// for that token if so.
        /// </summary>
        /// <param name="obj">Unused (required by the timer callback signature).</param>
        private void CheckTokenExpiry(object obj)
        {
            lock (tokenDictionary)
            {
                var expiryTolerance = TimeSpan.FromMinutes(ExpiryLeadTimeInMinutes);
                // A token already past its expiry has negative remaining time and also matches, so
                // it is refreshed as well.
                var recordsAboutToExpire = tokenDictionary.Values.Where(token => (token.ExpiryTime - DateTime.Now) < expiryTolerance);

                // Monitor locks are reentrant. A success handler run on this thread could change
                // the dictionary during enumeration, so ToArray takes a snapshot first.
                foreach (var record in recordsAboutToExpire.ToArray())
                {
                    RecordAboutToExpire(record);
                }
            }
        }

        /// <summary>
        /// Get an authentication token for a given conference, if a valid one exists.
        /// </summary>
        /// <param name="conference">The conference in question.</param>
        /// <returns>The token for the given conference if one exists, else null.</returns>
        private string GetTokenForConference(IAacConference conference)
        {
            TokenRecord record;

            lock (tokenDictionary)
            {
                // An expired record counts as missing but stays in the cache until a successful
                // authentication overwrites it.
                if (!tokenDictionary.TryGetValue(conference.ConferenceId, out record) || record.IsExpired)
                {
                    return null;
                }

                return record.Token;
            }
        }

        /// <summary>
        /// Begin authentication for a session, given authentication parameters.
        /// </summary>
        /// <param name="authParameters">Session-specific authentication parameters, such as WCS hostname and meeting ID.</param>
        /// <param name="state">An object that contains information required for authentiction.</param>
        private void BeginAuthentication(AuthenticationParameters authParameters, AuthenticationState state)
        {
            var wcsAuthenticationApi = new WcsAuthenticationApi
            {
                ProtocolAndHost = string.Format(
                    CultureInfo.CurrentUICulture, "{0}://{1}:{2}",
                    (authParameters.UseTLS ? "https" : "http"),
                    authParameters.WcsHostname,
                    authParameters.WcsPort)
            };

            // Start mode logs in as a member; every other mode authenticates against the meeting
            // ID.
            if (authParameters.Mode == StartMode.Start)
            {
                wcsAuthenticationApi.BeginRequestTokenByMemberLogin(authParameters.BrandId, authParameters.Login, authParameters.Password,
                    HandleWcsAuthenticationSuccess, HandleWcsAuthenticationError, state);
            }
            else
            {
                wcsAuthenticationApi.BeginRequestTokenByMeeting(authParameters.BrandId, authParameters.MeetingId, null /* email */, authParameters.Login, authParameters.Password,
                    HandleWcsAuthenticationSuccess, HandleWcsAuthenticationError, state);
            }
        }

        /// <summary>
        /// Handles an error during authentication.
        /// </summary>
        /// <param name="webExceptionStatus">Status of the error</param>
        /// <param name="responseBody">Body of the response.</param>
        /// <param name="userData">An object that contains state required to handle the error.</param>
        private void HandleWcsAuthenticationError(WebExceptionStatus webExceptionStatus, string responseBody, object userData)
        {
            var state = userData as AuthenticationState;
            Debug.Assert(state != null, "Invalid state");

            if (state == null) return;

            // After a failure the cached token is dropped, so the next request authenticates again
            // instead of reusing it.
            EraseTokenForConferenceId(state.ConferenceId);

            if (state.ErrorHandler != null)
            {
                // The handler receives 200 only when the status is Success and 500 for every other
                // status, not the server's actual status code.
                state.ErrorHandler.Invoke(webExceptionStatus == WebExceptionStatus.Success ? 200 : 500);
            }
        }

        private void HandleWcsAuthenticationSuccess(string token, object userData)
        {
            var state = userData as AuthenticationState;

            if (state == null)
            {
                logger.Write(TraceEventType.Error, "AUTH: Unrecognized userData type.");
                return;
            }

            lock (tokenDictionary)
            {
                TokenRecord tokenRecord;

                // An existing record is updated in place and keeps its original Parameters. Only a
                // new record takes Parameters from this state.
                if (!tokenDictionary.TryGetValue(state.ConferenceId, out tokenRecord))
                {
                    tokenRecord = new TokenRecord { Parameters = state.Parameters };
                }

                tokenRecord.Token = token;
                // Expiry uses local time. For example, a token issued at 09:00 expires at 13:00
                // and is refreshed after 12:30.
                tokenRecord.ExpiryTime = DateTime.Now.AddMinutes(TokenLifetimeInMinutes);
                // The error handler from the latest authentication is kept for later background
                // refreshes of this record.
                tokenRecord.ReauthenticationFailedHandler = state.ErrorHandler;
                tokenRecord.ConferenceId = state.ConferenceId;

                tokenDictionary[state.ConferenceId] = tokenRecord;
            }
            logger.Write(TraceEventType.Information, "AUTH: Finished authenticating for {0}", state.MeetingId);
            // The continuation runs after the lock is released, so it can call back into this
            // manager.
            state.Continuation(token);
        }

        /// <summary>
        /// Called when a token is about to expire. This function re-authenticates and replaces the expiring token in the cache with
        /// a fresh one.
        /// </summary>
        /// <param name="record">The record containing the expiring token.</param>
        private void RecordAboutToExpire(TokenRecord record)
        {
            // A background refresh reuses the stored parameters and error handler. On success it
            // raises TokenRefreshed instead of calling a caller's continuation.
            var state = new AuthenticationState
            {
                MeetingId = record.Parameters.MeetingId,
                Parameters = record.Parameters,
                ErrorHandler = record.ReauthenticationFailedHandler,
                ConferenceId = record.ConferenceId,
                Continuation = delegate(string token)
                {
                    logger.Write(TraceEventType.Information, string.Format("AUTH: Token refreshed for meeting ID {0}", record.Parameters.MeetingId));
                    TokenRefreshed(record.ConferenceId, token);
                }
            };

            logger.Write(TraceEventType.Information, string.Format("AUTH: Token for meetingId={0} is about to expire, starting refresh", record.Parameters.MeetingId));
            BeginAuthentication(record.Parameters, state);
        }

        #endregion
    }
}
