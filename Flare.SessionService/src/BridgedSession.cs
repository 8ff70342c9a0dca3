namespace Flare.SessionService
{
    using Flare.SessionService.Enums;
    using Flare.SessionService.Interfaces;
    using Flare.Framework.Base;
    using Flare.Framework.Commands;
    using Flare.Framework.Enums;
    using Flare.SessionService.Service;

    #region BridgedSession Class

    /// <summary>
    /// Represents a session object for a line in use call
    /// </summary>    
    internal class BridgedSession : TwoPartySession, IBridgedSession
    {
        #region Fields

        private bool isOffHook;

        /// <summary>
        /// Initializes a new instance of the <see cref="BridgedSession"/> class as a bridged session
        /// </summary>
        /// <param name="dir">The direction of the session - incoming or outgoing</param>
        /// <param name="spotlightSessionId">The spotlight session associated with this bridged session</param>
        public BridgedSession(SessionDirection dir, int spotlightSessionId)
            : base(SessionType.BridgedIncoming, dir, spotlightSessionId)
        {
            // A bridged session starts in line-in-use state, and accept or accept failure clears
            // that state.
            IsInLineInUseState = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BridgedSession"/> class as a bridged session
        /// </summary>
        /// <param name="connectionId">The connection id of the brigded session</param>
        /// <param name="dir">The direction of the session - incoming or outgoing</param>
        /// <param name="session">The session from which to copy information from</param>
        public BridgedSession(int connectionId, SessionDirection dir, FlareSession session)
            : base(SessionType.BridgedIncoming, connectionId, dir, session)
        {
        }

        #endregion

        #region Methods

        public bool IsOffHook
        {
            get
            {
                return isOffHook;
            }
            set
            {
                isOffHook = value;
            }
        }

        /// <summary>
        /// Marks the line as off-hook and takes the session out of line-in-use state once the
        /// accept response arrives.
        /// </summary>
        public void AcceptSessionResponseReceived()
        {
            IsOffHook = true;
            IsInLineInUseState = false;
        }

        #region ICommandControl

        public override void Accept()
        {
            RegisterEventHandlers();

            // If the state is UnInitialized that means it is an incoming call
            // Else if it is in progress state no need to switch to call list just join the call           
            AbstractCommand command;
            // UnInitialized means an incoming offer; any other state joins a call that is already
            // in progress on the shared line.
            if (CallState == SessionState.UnInitialized)
            {
                command = new AcceptIncomingSessionCommand(this, ConnectionId, TargetId, this);
            }
            else
            {
                command = new JoinLineInUseCommand(this, this);
            }

            // Cleared before the command runs, so the state is already false while the command
            // runs or fails.
            IsInLineInUseState = false;
            command.ExecuteNext();
        }

        public override void Ignore()
        {
            var command = new IgnoreIncomingSessionCommand(Proxy, ConnectionId, 0, this);
            command.ExecuteNext();
        }

        #endregion

        #region ICommandResponseHandler

        /// <summary>
        /// Does not call the base handler, so responses other than these two are never acted on for
        /// bridged sessions.
        /// </summary>
        public override void HandleCommandRequestResponse(CommandBaseResponse requestResponse)
        {
            switch (requestResponse.ResponseType)
            {
                // A failed accept leaves the line-in-use state cleared.
                case SparkResponseStatusType.AcceptFailed:
                    IsInLineInUseState = false;
                    break;
                case SparkResponseStatusType.StateChangeToInvalidSession:
                    CallState = SessionState.SessionDestroyed;
                    break;
            }
        }

        #endregion

        #endregion
    }

    #endregion
}
