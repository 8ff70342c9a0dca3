// Stand-in for the WCSClient library (not served by any registry): only the members SpotlightView calls.
// The client names only the server (ProtocolAndHost, from the conference's web conference URI) and
// no sign-in path, so both requests are posted to the server's root; the form fields tell them apart.
using System;
using System.IO;
using System.Net;
using System.Web;

namespace WCSClient
{
    /// <summary>
    /// Asks the collaboration server for an authentication token, either as a member (login) or
    /// for a meeting. The token is the body of the server's answer.
    /// </summary>
    public class WcsAuthenticationApi
    {
        /// <summary>
        /// Scheme, host and port of the server, e.g. "https://host:443".
        /// </summary>
        public string ProtocolAndHost { get; set; }

        public void BeginRequestTokenByMemberLogin(string brandId, string login, string password,
            Action<string, object> success, Action<WebExceptionStatus, string, object> error, object userData)
        {
            this.BeginRequest(
                string.Format("brandId={0}&login={1}&password={2}", Encode(brandId), Encode(login), Encode(password)),
                success, error, userData);
        }

        public void BeginRequestTokenByMeeting(string brandId, string meetingId, string email, string login, string password,
            Action<string, object> success, Action<WebExceptionStatus, string, object> error, object userData)
        {
            this.BeginRequest(
                string.Format("brandId={0}&meetingId={1}&email={2}&login={3}&password={4}", Encode(brandId), Encode(meetingId), Encode(email), Encode(login), Encode(password)),
                success, error, userData);
        }

        private static string Encode(string value)
        {
            return HttpUtility.UrlEncode(value ?? string.Empty);
        }

        private void BeginRequest(string form,
            Action<string, object> success, Action<WebExceptionStatus, string, object> error, object userData)
        {
            var request = (HttpWebRequest)WebRequest.Create(this.ProtocolAndHost + "/");
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            using (var writer = new StreamWriter(request.GetRequestStream()))
            {
                writer.Write(form);
            }

            request.BeginGetResponse(result =>
            {
                try
                {
                    using (var response = request.EndGetResponse(result))
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        success(reader.ReadToEnd().Trim(), userData);
                    }
                }
                catch (WebException ex)
                {
                    string body = null;
                    if (ex.Response != null)
                    {
                        using (var reader = new StreamReader(ex.Response.GetResponseStream()))
                        {
                            body = reader.ReadToEnd();
                        }
                    }
                    error(ex.Status, body, userData);
                }
            }, null);
        }
    }
}
