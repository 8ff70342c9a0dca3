/*
 * Reacts to state changes of the transfer target when it sits in a chain headed by
 * CallBeingTransferredHandler. Only SessionStatusEventArgs about the target are considered. ACTIVE
 * makes the proxy activate the target and, for a same-type transfer not going to a conference,
 * completes it by destroying the whole chain. OUT_OF_SERVICE on a non-conference transfer resets
 * the proxy's target and destroys the chain. Other states, and other heads, leave things
 * unchanged.
 */
using Galdevia.UCA.Logger;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;

namespace Flare.SessionService.Service.Handlers
{
    class TargetSessionStateHandler : AbstractSessionMsgHandler
    {
        internal TargetSessionStateHandler(AbstractSessionMsgHandler headHandler) : base(headHandler)
        {
            //Is a consultative transfer?  Not a ring to ring...
            if (HeadHandler is CallBeingTransferredHandler)
            {
                // Ends the chain here, so nothing is forwarded after this link.
                NextHandler = null; //Source session will take it from here...
            }
        }

        internal override void ProcessMessage(SessionMsgHandlerContext handlerContext)
        {
            if (handlerContext.Message is SessionStatusEventArgs)
            {
                // Under any other head this link takes no action on status messages.
                if (HeadHandler is CallBeingTransferredHandler)
                {
                    ProcessStateChangeInTransfer(handlerContext, (SessionStatusEventArgs)handlerContext.Message);
                }
            }

            if (NextHandler != null)
            {
                NextHandler.ProcessMessage(handlerContext);
            }
        }

        private void ProcessStateChangeInTransfer(SessionMsgHandlerContext handlerContext, SessionStatusEventArgs msg)
        {
            if (msg.Session == handlerContext.TargetSession)
            {
                switch (msg.CurrentState)
                {
                    case SessionState.ACTIVE:
                        handlerContext.Proxy.ActivateTargetSession();
                        // Different source and target types mean ObjectChangeHandler has already
                        // activated the target and destroyed the chain on the object change, so
                        // only same-type transfers finish here.
                        if (handlerContext.SourceSession.GetType() == handlerContext.TargetSession.GetType())
                        {
                            //Only inspect active for consultative transfer (which doesn't have session object changes)
                            if (HeadHandler is CallBeingTransferredHandler)
                            {
                                // A transfer into a conference is not ended here; its chain stays
                                // alive after the target becomes active.
                                if (!((CallBeingTransferredHandler)HeadHandler).IsBeingTransferredToConference)
                                {
                                    logger.Write(System.Diagnostics.TraceEventType.Information, "P2P consultative transfer completed.  SourceConnId={0} TargetConnId={1}", handlerContext.SourceSession.ConnectionId, handlerContext.TargetSession.ConnectionId);
                                    HeadHandler.Destroy();
                                }
                            }
                        }
                        break;
                    case SessionState.OUT_OF_SERVICE:
                        if (HeadHandler is CallBeingTransferredHandler)
                        {
                            if (!((CallBeingTransferredHandler)HeadHandler).IsBeingTransferredToConference)
                            {
                                logger.Write(System.Diagnostics.TraceEventType.Error, "P2P Consultative transfer target ended during transfer. ConectionId={0}", msg.Session.ConnectionId);
                                // Reset comes before teardown; a conference transfer gets neither
                                // on OUT_OF_SERVICE.
                                handlerContext.Proxy.ResetTargetSession();
                                HeadHandler.Destroy();
                            }
                        }
                        break;
                }
            }
        }
    }
}
