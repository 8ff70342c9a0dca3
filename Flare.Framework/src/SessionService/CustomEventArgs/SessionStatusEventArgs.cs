using System;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;

namespace Flare.SessionService.CustomEventArgs
{
    /// <summary>
    /// Carries a session's state change and the error that came with it.
    /// </summary>
    public class SessionStatusEventArgs : EventArgs
    {
        public SessionStatusEventArgs(IFlareSession session, SessionState currentState, SessionState previousState, SessionError error)
        {
            this.Session = session;
            this.CurrentState = currentState;
            this.PreviousState = previousState;
            this.Error = error;
        }

        public IFlareSession Session { get; private set; }

        public SessionState CurrentState { get; private set; }

        public SessionState PreviousState { get; private set; }

        public SessionError Error { get; private set; }

        /// <summary>
        /// Any error other than CallSuccess counts as an error.
        /// </summary>
        public bool HasError
        {
            get { return this.Error != SessionError.CallSuccess; }
        }
    }
}
