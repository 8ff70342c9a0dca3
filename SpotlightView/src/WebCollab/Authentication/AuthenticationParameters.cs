using System;
using System.Web;
using Flare.SessionService.Interfaces;

namespace SpotlightView.WebCollab.Authentication
{
    /// <summary>
    /// The values needed to authenticate against the collaboration server for one conference,
    /// taken from the conference's web conference URI and the user's password.
    /// </summary>
    internal class AuthenticationParameters
    {
        /// <summary>
        /// Reads the server, meeting and login from the query of the conference's web conference
        /// URI (keys meetingId, brandId, login). A locally moderated conference starts the
        /// collaboration; every other one joins it.
        /// </summary>
        public AuthenticationParameters(string password, IAacConference conference)
        {
            this.Password = password;
            this.Mode = conference.IsLocallyModerated ? StartMode.Start : StartMode.Join;

            Uri uri = conference.WebConferenceUri;
            if (uri != null)
            {
                this.UseTLS = uri.Scheme == Uri.UriSchemeHttps;
                this.WcsHostname = uri.Host;
                this.WcsPort = uri.Port;

                var query = HttpUtility.ParseQueryString(uri.Query);
                this.MeetingId = query["meetingId"];
                this.BrandId = query["brandId"];
                this.Login = query["login"];
            }
        }

        public StartMode Mode { get; set; }

        public bool UseTLS { get; set; }

        public string WcsHostname { get; set; }

        public int WcsPort { get; set; }

        public string MeetingId { get; set; }

        public string BrandId { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }
    }
}
