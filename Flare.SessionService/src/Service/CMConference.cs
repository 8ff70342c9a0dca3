/*
 * Represents a locally managed conference session built from a two-party session, taking that
 * session's target id and a video setting. Ignore, Accept and End each send one command and add or
 * remove subscriptions to the service's session-object and session-state events. While subscribed,
 * a replacement of this session by a two-party session redirects the proxy to the new session.
 * Reaching Established ends both subscriptions.
 */
using Flare.Framework.Commands;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Enums;
using Flare.Framework.Events;
using Flare.Framework.Interfaces;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.Framework.Base;

namespace Flare.SessionService.Service
{
    public class CMConference : FlareSession, ICMConference
    {
        public CMConference(ITwoPartySession session, bool isVideoEnabled) : base(SessionType.CMConference, session)
        {
            IsConferenceVideoEnabled = isVideoEnabled;
            TargetId = session.TargetId;
            // Subscribes to the service events here; the established-state handler, Ignore or End
            // later removes these subscriptions.
            RegisterEventHandlers();

            // The display name comes from the resource table.
            SetSessionName(Properties.Resources.CMConference_DisplayName);
        }

        public override void Ignore()
        {
            // The command is built with the proxy, the connection id and 0. The subscriptions are
            // removed after the command is sent.
            AbstractCommand command = new IgnoreIncomingSessionCommand(Proxy, ConnectionId, 0, this);
            command.ExecuteNext();
            UnregisterEventHandlers();
        }

        public override void Accept()
        {
            // Subscriptions are set up again before the accept command runs, since Ignore or an
            // earlier Established state may have removed them.
            RegisterEventHandlers();
            AbstractCommand command = new AcceptIncomingSessionCommand(this, ConnectionId, TargetId, this);
            command.ExecuteNext();
        }

        public override void End(bool dropAllParticipants)
        {
            AbstractCommand command = new EndP2PSessionCommand(Proxy, this);
            command.ExecuteNext();
            UnregisterEventHandlers();
            // Listeners are notified only after the end command has been sent and the
            // subscriptions removed.
            RaiseSessionChangeEvent(FlareSessionEventType.SessionRelatedPropertyChanged);
        }

        public override void HandleCommandRequestResponse(CommandBaseResponse requestResponse)
        {
            // Base handling runs first. This class adds only one rule: StartConfBridgeFail moves
            // the call into LocalConferenceControlOperationsFail.
            base.HandleCommandRequestResponse(requestResponse);
            switch (requestResponse.ResponseType)
            {
                case SparkResponseStatusType.StartConfBridgeFail:
                    {
                        CallState = SessionState.LocalConferenceControlOperationsFail;
                        break;
                    }
            }
        }

        private void RegisterEventHandlers()
        {
            ShouldHandleSessionChangedEvent = true;
            // Removing first keeps each handler attached at most once when registration runs
            // twice, as in the constructor followed by Accept. Removing a handler that is not
            // attached does nothing.
            UnregisterEventHandlers();
            service.SessionObjectChanged += SessionObjectChangeHandler;
            service.SessionStateChanged += SessionStateChangeHandler;
        }

        private void UnregisterEventHandlers()
        {
            service.SessionObjectChanged -= SessionObjectChangeHandler;
            service.SessionStateChanged -= SessionStateChangeHandler;
        }

        private void SessionObjectChangeHandler(object sender, SessionObjectChangedEventArgs e)
        {
            // Only replacements of this session are handled, and only while
            // ShouldHandleSessionChangedEvent is set and a proxy exists.
            if (e.OldFlareSession != this)
            {
                return;
            }
            if (ShouldHandleSessionChangedEvent && Proxy != null)
            {
                // Any other new session type leaves the proxy unchanged.
                if (e.NewFlareSession is TwoPartySession)
                {
                    ((SessionProxy)Proxy).TargetSession = e.NewFlareSession;
                    ((SessionProxy)Proxy).ActivateTargetSession();
                }
            }
        }

        private void SessionStateChangeHandler(object sender, SessionStatusEventArgs e)
        {
            if (e.Session == this)
            {
                switch (e.CurrentState)
                {
                    // Reaching Established ends both subscriptions; other states are ignored.
                    case SessionState.Established:
                        {
                            service.SessionObjectChanged -= SessionObjectChangeHandler;
                            service.SessionStateChanged -= SessionStateChangeHandler;
                            break;
                        }
                }
            }
        }
    }
}
