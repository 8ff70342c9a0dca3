/*
 * Abstract base for commands that send one server request and then follow its response and related
 * events. A subclass builds CurrentRequest and sets Service and CommandResponseHandler in its
 * constructor; ExecuteNext then sends the request. HandleResponse, HandleEvent and
 * IsApplicableToSession are how incoming messages reach the command. Subscribers to
 * FlowMessageUpdateEvent are told when a request id should stop mapping to this flow, and Destroy
 * triggers that notification, marks the flow obsolete and clears the request and service.
 */
using System.Diagnostics;
using System.Windows.Threading;
using Galdevia.UCA.Logger;
using Microsoft.Practices.ServiceLocation;
using SparkManager;
using Flare.Framework.Interfaces;
using Flare.Framework.Enums;
using Flare.SessionService.Enums;
using Flare.SessionService.Service.Requests;
using Flare.Framework.Base;
using Flare.Framework;

namespace Flare.SessionService
{
    public abstract class FlowMessage
    {
        protected readonly ILogger logger;
        private int previousRequestId = 0;
        private GenericRequest currentRequest = null;
        private SessionService service;
        private ICommandResponseHandler commandResponseHandler;
        /// <summary>
        /// Subscribers receive the request id, this flow and the kind of update.
        /// </summary>
        internal delegate void FlowMessageUpdate(int reqId, FlowMessage msgFlow, FlowMessageUpdateType flowMessageUpdateType);
        internal event FlowMessageUpdate FlowMessageUpdateEvent;
        private bool isObsolete;

        /// <summary>
        /// Resolves the logger from the global ServiceLocator, so a locator must be configured
        /// before this constructor runs.
        /// </summary>
        internal FlowMessage() : this(ServiceLocator.Current.GetInstance<ILogger>()) { }

        internal FlowMessage(ILogger logger)
        {
            this.logger = logger;
        }

        internal bool IsObsolete
        {
            get { return isObsolete; }
            set { isObsolete = value; }
        }

        internal int PreviousRequestId
        {
            get { return previousRequestId; }
            set { previousRequestId = value; }
        }

        internal GenericRequest CurrentRequest
        {
            get { return currentRequest; }
            set { currentRequest = value; }
        }

        internal SessionService Service
        {
            get { return service; }
            set { service = value; }
        }

        internal virtual bool ExecuteNext()
        {
            // Needs CurrentRequest, which subclass constructors set. After Destroy it is null, and
            // this call throws NullReferenceException.
            return CurrentRequest.SendRequest();
        }

        internal void SendRequestProcessUpdateNotification(int reqId, FlowMessageUpdateType updateType)
        {
            // With no subscribers, the notification is dropped.
            if (FlowMessageUpdateEvent != null)
            {
                FlowMessageUpdateEvent.Invoke(reqId, this, updateType);
            }
        }

        /// <summary>
        /// The base version ignores the request argument; subclasses can override it to use the
        /// request.
        /// </summary>
        internal virtual void SendRequestProcessUpdateNotification(int reqId, DropConferenceParticipantRequest request, FlowMessageUpdateType updateType)
        {
            SendRequestProcessUpdateNotification(reqId, updateType);
        }

        internal virtual void Destroy()
        {
            // The obsolete flag is set first because subclass handlers check it and refuse further
            // events. A second Destroy sends no notification, since CurrentRequest is already
            // null.
            IsObsolete = true;
            if (CurrentRequest != null)
                SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
            CurrentRequest = null;
            this.Service = null;
        }

        internal abstract void HandleResponse(BaseResponse response);

        internal abstract bool HandleEvent(BaseMessage incomingEvent);

        internal abstract bool IsApplicableToSession(int sessionId);

        protected ICommandResponseHandler CommandResponseHandler
        {
            get { return commandResponseHandler; }
            set { commandResponseHandler = value; }
        }

        /// <summary>
        /// log the incoming response from server, in case there is a failure
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sparkResponse"></param>
        /// <param name="eventType"></param>
        /// <param name="message"></param>
        protected void LogErrors<T>(T sparkResponse, TraceEventType eventType, string message) where T : BaseResponse
        {
            // The message is written only when the status counts as a failure by the check below.
            bool hasFailure = CheckSparkResponseForFailure(sparkResponse);
            if (hasFailure)
            {
                logger.Write(eventType, message);
            }
        }

        /// <summary>
        /// @return false if response status isnt SUCCESS or IN_PROGRESS
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sparkResponse"></param>
        /// <returns></returns>
        protected bool CheckSparkResponseForFailure<T>(T sparkResponse) where T : BaseResponse
        {
            ReturnCode responseCode = (ReturnCode)sparkResponse.statusCode;
            // Any status other than SUCCESS or IN_PROGRESS returns true; for example,
            // FAIL_OPT_LOCK gives true. SUCCESS and IN_PROGRESS return false.
            if (responseCode != ReturnCode.SUCCESS && responseCode != ReturnCode.IN_PROGRESS)
            {
                return true;
            }
            return false;
        }
    }

}
