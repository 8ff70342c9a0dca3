/*
 * Immutable event data for a call request: a URI string, a CallingMode and a flag, each set once
 * by the constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Flare.Framework.Enums;

namespace Flare.Framework.CustomEventArgs
{
    [ExcludeFromCodeCoverage]
    public class URICallEventArgs : EventArgs
    {
        private readonly string uri;
        private readonly CallingMode callingMode;
        private readonly bool callNow;

        public string Uri
        {
            get { return uri; }
        }

        public CallingMode CallingMode
        {
            get { return callingMode; }
        }

        public bool CallNow
        {
            get { return callNow; }
        }

        /// <summary>
        /// No argument is checked, so a null uri is stored and returned as is.
        /// </summary>
        public URICallEventArgs(string uri, CallingMode callingMode, bool callNow)
        {
            this.uri = uri;
            this.callingMode = callingMode;
            this.callNow = callNow;
        }
    }
}
