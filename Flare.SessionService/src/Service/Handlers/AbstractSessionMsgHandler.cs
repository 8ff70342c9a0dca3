/*
 * Base for a chain of session message handlers: each link knows the chain's head and its next
 * link, and destroying a link destroys every link after it.
 */
using Microsoft.Practices.ServiceLocation;
using Galdevia.UCA.Logger;

namespace Flare.SessionService.Service.Handlers
{
    public abstract class AbstractSessionMsgHandler
    {
        protected readonly ILogger logger = ServiceLocator.Current.GetInstance<ILogger>();
        /// <summary>
        /// Null in the head itself; later links use it to tear down the whole chain from the top.
        /// </summary>
        private readonly AbstractSessionMsgHandler headHandler;

        protected AbstractSessionMsgHandler(AbstractSessionMsgHandler headHandler)
        {
            this.headHandler = headHandler;
        }

        protected AbstractSessionMsgHandler HeadHandler
        {
            get { return this.headHandler; }
        }


        protected AbstractSessionMsgHandler NextHandler { get; set; }
        abstract internal void ProcessMessage(SessionMsgHandlerContext handlerContext);

        internal virtual void Destroy()
        {
            if (this.NextHandler != null)
            {
                this.NextHandler.Destroy();
            }
        }
    }
}
