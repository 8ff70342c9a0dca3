/*
 * Event data carrying a mute state and, optionally, the session it applies to. The one-argument
 * constructor leaves Session null, so handlers must allow for a missing session.
 */
using System;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;

namespace Flare.SessionService.CustomEventArgs
{
    public class AudioMuteStatusEventArgs : EventArgs
    {
        private readonly AudioMuteState state;
        private readonly IFlareSession session;

        public AudioMuteState State
        {
            get { return state; }
        }

        public IFlareSession Session
        {
            get { return session; }
        }

        public AudioMuteStatusEventArgs(AudioMuteState state)
        {
            this.state = state;
        }

        public AudioMuteStatusEventArgs(AudioMuteState state, IFlareSession session)
        {
            this.state = state;
            this.session = session;
        }
    }
}
