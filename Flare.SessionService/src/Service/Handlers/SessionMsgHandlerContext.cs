/*
 * Immutable bundle passed down the handler chain: the proxy, the source and target sessions, and
 * the raw event that triggered the pass.
 */
using System;
using Flare.SessionService.Interfaces;

namespace Flare.SessionService.Service.Handlers
{
    class SessionMsgHandlerContext
    {
        readonly SessionProxy proxy;
        readonly IFlareSession sourceSession;
        readonly IFlareSession targetSession;
        /// <summary>
        /// Either SessionObjectChangedEventArgs or SessionStatusEventArgs in the shown handlers,
        /// each of which tests its type before acting.
        /// </summary>
        readonly Object message;

        internal SessionMsgHandlerContext(SessionProxy proxy, IFlareSession sourceSession, IFlareSession targetSession, Object message)
        {
            this.proxy = proxy;
            this.sourceSession = sourceSession;
            this.targetSession = targetSession;
            this.message = message;
        }

        internal SessionProxy Proxy { get { return this.proxy; } }
        internal IFlareSession SourceSession { get { return this.sourceSession; } }
        internal IFlareSession TargetSession { get { return this.targetSession; } }
        internal Object Message { get { return this.message; } } 
    }
}
