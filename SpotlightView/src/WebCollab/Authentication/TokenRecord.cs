/*
 * Holds a token string with its expiry time, its AuthenticationParameters, a conference id and an
 * Action<int> callback field.
 */
using System;

namespace SpotlightView.WebCollab.Authentication
{
    /// <summary>
    /// Represents token-based authentication information.
    /// </summary>
    internal class TokenRecord
    {
        public string Token { get; set; }

        public DateTime ExpiryTime { get; set; }

        public Action<int> ReauthenticationFailedHandler;

        public bool IsExpired
        {
            get
            {
                // Local time is used, so ExpiryTime must also be local. The comparison is strict,
                // so at exactly ExpiryTime the token is not yet expired.
                return DateTime.Now > ExpiryTime;
            }
        }

        public AuthenticationParameters Parameters { get; set; }

        public int ConferenceId { get; set; }
    }
}
