using System;
using System.Net;

namespace SpotlightView.WebCollab
{
    /// <summary>
    /// Carries the HTTP response of a page the collaboration window navigated to.
    /// </summary>
    public class HttpWebResponseEventArgs : EventArgs
    {
        public HttpWebResponseEventArgs(HttpWebResponse webResponse)
        {
            this.WebResponse = webResponse;
        }

        public HttpWebResponse WebResponse { get; private set; }
    }
}
