/*
 * Holds a session's display name and image for ISessionDescription, with lazy fallbacks so neither
 * getter returns null.
 */
using System;
using Flare.Framework.Interfaces;

namespace Flare.SessionService.Service
{
    public class SessionDescription : ISessionDescription
    {
        public readonly Uri DefaultSessionImageUri = new Uri("pack://application:,,,/DalteRix.Modules.Views.Compact.Common;component/Resources/Images/avatar-single-dark.png", UriKind.RelativeOrAbsolute);

        private string sessionName;
        private Uri sessionImageUri;

        public string SessionName
        {
            // A null name is replaced by an empty string and cached; setting null later brings the
            // fallback back on the next read.
            get { return sessionName ?? (sessionName = String.Empty); }
            internal set { sessionName = value; }
        }

        public Uri SessionImageUri
        {
            // The same caching applies here, with the packaged default avatar as the fallback.
            get { return sessionImageUri ?? (sessionImageUri = DefaultSessionImageUri); }
            internal set { sessionImageUri = value; }
        }

        public override string ToString()
        {
            return String.Format("Type={0}, SessionName={1}, SessionImgUri={2}", GetType(), SessionName, SessionImageUri);
        }
    }
}
