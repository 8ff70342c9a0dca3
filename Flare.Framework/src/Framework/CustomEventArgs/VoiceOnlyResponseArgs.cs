/*
 * Event data carrying a user name and a session, both fixed by the constructor and read-only
 * afterwards.
 */
using System;
using Flare.SessionService.Interfaces;

namespace Flare.Framework.CustomEventArgs
{
    public class VoiceOnlyResponseArgs : EventArgs
    {
        public string UserName { get; private set; }
        public IFlareSession FlareSession { get; private set; }

        /// <summary>
        /// Arguments are stored as given, with no null checks.
        /// </summary>
        public VoiceOnlyResponseArgs(string userName, IFlareSession session)
        {
            UserName = userName;
            FlareSession = session;
        }
    }
}
