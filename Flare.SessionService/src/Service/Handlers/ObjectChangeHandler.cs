using Flare.Framework.CustomEventArgs;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.ServiceLocation;
using Galdevia.UCA.Logger;

namespace Flare.SessionService.Service.Handlers
{
    /// <summary>
    /// Applies a session object swap to the proxy. It can stand alone, listening for swaps itself,
    /// or serve as a link under a head.
    /// </summary>
    class ObjectChangeHandler : AbstractSessionMsgHandler
    {
        private readonly ISessionService service = (SessionService)ServiceLocator.Current.GetInstance<ISessionService>();
        
        private SessionProxy proxy;

        /// <summary>
        /// Standalone form. It subscribes itself, and Destroy unsubscribes only in this form.
        /// </summary>
        internal ObjectChangeHandler(IFlareSession sourceSession)
            : base(null)
        {
            this.NextHandler = null; //Source session already has active redispatcher
            this.Proxy = (SessionProxy)sourceSession.Proxy;

            service.SessionObjectChanged += SessionObjectChangeHandler;
        }

        /// <summary>
        /// Linked form. It gets events through the head, so Proxy stays null here.
        /// </summary>
        internal ObjectChangeHandler(AbstractSessionMsgHandler headHandler)
            : base(headHandler)
        {
            this.NextHandler = new TargetSessionStateHandler(headHandler);
        }

        private SessionProxy Proxy { get { return this.proxy; } set { this.proxy = value; } }

        internal override void Destroy()
        {
            // Only the standalone form holds its own subscription.
            if (this.HeadHandler == null)
            {
                service.SessionObjectChanged -= SessionObjectChangeHandler;
            }

            base.Destroy();
        }

        internal override void ProcessMessage(SessionMsgHandlerContext handlerContext)
        {
            if (handlerContext.Message is SessionObjectChangedEventArgs)
            {
                //Assign the new target session that is in SessionService's session cache.  Note that this action must be
                //done before the session is activated.
                handlerContext.Proxy.TargetSession = handlerContext.TargetSession;
                logger.Write(System.Diagnostics.TraceEventType.Information, "Target session assigned to Proxy.  ConnectionId={0}", handlerContext.TargetSession.ConnectionId);
                //Indicates this is a ring to ring or consultative transfer.  Call moved from one object to another directly via realloc, e.g. there isn't a session replacement
                if (handlerContext.SourceSession.GetType() != handlerContext.TargetSession.GetType())
                {
                    //Handle connection already active, i.e. if proxy size transitioned from Idle |--> Active
                    handlerContext.Proxy.ActivateTargetSession();
                    // Standalone, it removes just itself. Under a head, it destroys the whole
                    // transfer chain.
                    if (this.HeadHandler == null)
                    {
                        Destroy();
                    }
                    else
                    {
                        //Call is being transfered, destroy head object
                        HeadHandler.Destroy();
                    }
                }
            }

            // This still runs after a Destroy above. NextHandler is not cleared by Destroy.
            if(this.NextHandler != null)
            {
                NextHandler.ProcessMessage(handlerContext);
            }
        }

        private void SessionObjectChangeHandler(object sender, SessionObjectChangedEventArgs e)
        {
            // The linked form has no proxy, so it never acts on its own subscription.
            if (Proxy == null)
            {
                return;
            }

            if (Proxy.CurrentSession == e.OldFlareSession)
            {
                ProcessMessage(new SessionMsgHandlerContext(Proxy, e.OldFlareSession, e.NewFlareSession, e));
            }
        }
    }
}
