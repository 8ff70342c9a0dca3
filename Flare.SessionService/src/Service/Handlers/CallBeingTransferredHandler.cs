/*
 * Heads the handler chain that follows a call while it is being transferred. Its constructor stops
 * the source session from handling session changes and builds the chain ObjectChangeHandler then
 * TargetSessionStateHandler. It then subscribes to the service's object-change and state-change
 * events. An object change on the session the proxy currently holds records the old and new
 * sessions and starts the chain; later state changes of that new session are passed down the chain
 * too. Destroy unsubscribes both events before destroying the rest of the chain.
 */
using Flare.Framework.CustomEventArgs;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.ServiceLocation;
using Galdevia.UCA.Logger;

namespace Flare.SessionService.Service.Handlers
{
    class CallBeingTransferredHandler : AbstractSessionMsgHandler
    {
        /// <summary>
        /// The cast throws InvalidCastException if the locator returns an ISessionService that is
        /// not a SessionService.
        /// </summary>
        private readonly ISessionService service = (SessionService)ServiceLocator.Current.GetInstance<ISessionService>();
        private readonly bool isBeingTransferredToConference;

        private SessionProxy proxy;
        private IFlareSession sourceSession;
        private IFlareSession targetSession;

        internal CallBeingTransferredHandler(IFlareSession sourceSession, bool isBeingTransferredToConference)
            : base(null)
        {
            sourceSession.ShouldHandleSessionChangedEvent = false;

            this.NextHandler = new ObjectChangeHandler(this);
            this.Proxy = (SessionProxy)sourceSession.Proxy;
            this.isBeingTransferredToConference = isBeingTransferredToConference;

            service.SessionObjectChanged += SessionObjectChangeHandler;

            service.SessionStateChanged += SessionStateChangeHandler;
        }

        internal bool IsBeingTransferredToConference { get { return this.isBeingTransferredToConference; } }
        private SessionProxy Proxy { get { return this.proxy; } set { this.proxy = value; } }
        private IFlareSession SourceSession { get { return this.sourceSession; } set { this.sourceSession = value; } }
        private IFlareSession TargetSession { get { return this.targetSession; } set { this.targetSession = value; } }

        internal override void Destroy()
        {
            service.SessionObjectChanged -= SessionObjectChangeHandler;
            service.SessionStateChanged -= SessionStateChangeHandler;

            base.Destroy();
        }

        /// <summary>
        /// Empty because this head is driven by the service events, not by messages from another
        /// link.
        /// </summary>
        internal override void ProcessMessage(SessionMsgHandlerContext handlerContext)
        {

        }

        private void SessionObjectChangeHandler(object sender, SessionObjectChangedEventArgs e)
        {
            if (Proxy.CurrentSession == e.OldFlareSession)
            {
                this.SourceSession = e.OldFlareSession;
                this.TargetSession = e.NewFlareSession;
                NextHandler.ProcessMessage(new SessionMsgHandlerContext(Proxy, e.OldFlareSession, e.NewFlareSession, e));
            }
        }

        private void SessionStateChangeHandler(object sender, SessionStatusEventArgs e)
        {
            // TargetSession stays null until an object change is seen, so state changes before
            // that are not forwarded.
            if (TargetSession == e.Session)
            {
                NextHandler.ProcessMessage(new SessionMsgHandlerContext(Proxy, SourceSession, TargetSession, e));
            }
        }
    }
}
