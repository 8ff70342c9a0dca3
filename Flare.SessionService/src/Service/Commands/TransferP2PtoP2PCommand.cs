/*
 * Sends a point-to-point transfer request for two sessions and, whatever the reply, reports the
 * outcome and then reverts the sessions. The constructor builds the request from both connection
 * ids and the dialing-rule flag, then snapshots both sessions and creates the reverter that
 * Destroy later runs. HandleResponse maps the reply's status code to a response type for the
 * command response handler and always ends in Destroy. Destroy runs the reverter and, if a request
 * exists, sends an unassociate notification for its request id and marks the command obsolete. The
 * command claims no events and no session.
 */
using System.Diagnostics;
using System.Linq;
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Commands.MementoReverters;
using Flare.SessionService.Service.Mementos;
using Flare.SessionService.Service.Requests;
using SparkManager;
using Galdevia.UCA.Logger;

namespace Flare.SessionService.Service.Commands
{
    public class TransferP2PtoP2PCommand : FlowMessage
    {
        private readonly IFlareSession transfereeSession;
        private readonly IFlareSession transferTargetSession;
        private readonly bool isDialingRuleEnabled;
        private TwoPartySessionMemento transfereeSessionMemento;
        private TwoPartySessionMemento targetSessionMemento;

        /// <summary>
        /// Created in the constructor; Destroy calls Execute on it without a null check, so it must
        /// exist before any response arrives.
        /// </summary>
        TransferP2PtoP2PMementoReverter transferReverter;

        public TransferP2PtoP2PCommand(SessionService sessionService, ICommandResponseHandler commandResponseHandler, IFlareSession transfereeSession, IFlareSession transferTargetSession, bool isDialingRuleEnabled)
        {
            this.Service = sessionService;
            this.CommandResponseHandler = commandResponseHandler;
            this.transfereeSession = transfereeSession;
            this.transferTargetSession = transferTargetSession;
            this.isDialingRuleEnabled = isDialingRuleEnabled;

            // The request is set before the mementos; CreateSessionMementos hands this command to
            // the reverter, and both session fields are already assigned by then.
            SetCurrentRequest();
            CreateSessionMementos();
        }

        public IFlareSession TransfereeSession { get { return this.transfereeSession; } }
        public IFlareSession TransferTargetSession { get { return this.transferTargetSession; } }

        internal override void HandleResponse(BaseResponse sparkResponse)
        {
            // Throws InvalidCastException if the reply is any other response type.
            TransferSessionResponse transferSessionResponse = (TransferSessionResponse)sparkResponse;

            LogTransferSessionErrors(transferSessionResponse);


            // Codes are tested in order; a status code matching none of the five branches reaches
            // Destroy without any call to the response handler.
            if ((int)ReturnCode.TRANSFER_BUTTON == sparkResponse.statusCode)
            {
                this.CommandResponseHandler.HandleCommandRequestResponse(new CommandBaseResponse(this, SparkResponseStatusType.TransferViaButton));
            }
            else if ((int)ReturnCode.TRANSFER_BUTTON_WRONG_USER == sparkResponse.statusCode)
            {
                this.CommandResponseHandler.HandleCommandRequestResponse(new CommandBaseResponse(this, SparkResponseStatusType.TransferViaButtonWrongUser));
            }
            else if ((int)ReturnCode.SERVICE_UNAVAILABLE == sparkResponse.statusCode)
            {
                this.CommandResponseHandler.HandleCommandRequestResponse(new CommandBaseResponse(this, SparkResponseStatusType.TransferRequestFail));
            }

            else if ((int)ReturnCode.INVALID_CONTEXT == sparkResponse.statusCode)
            {
                this.CommandResponseHandler.HandleCommandRequestResponse(new CommandBaseResponse(this, SparkResponseStatusType.P2PTransferRequestFail));
            }

            else if ((int)ReturnCode.SUCCESS == sparkResponse.statusCode)
            {
                // FirstOrDefault yields null when a saved image has no participants, so these
                // reads do not throw on an empty list.
                IParticipant oldSessionParticipant = this.transfereeSessionMemento.TwoPartySessionImage.Participants.FirstOrDefault();
                IParticipant newSessionParticipant = this.targetSessionMemento.TwoPartySessionImage.Participants.FirstOrDefault();
                this.CommandResponseHandler.HandleCommandRequestResponse(new CommandBaseResponse(this, SparkResponseStatusType.TransferRequestSuccess));
            }

            // Runs for every reply, so the reverter executes after success as well as after
            // failure.
            Destroy();
        }

        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            return false;
        }

        //Command not dependent on Session, but following base class method.
        internal override bool IsApplicableToSession(int sessionId)
        {
            return false;
        }

        /// <summary>
        /// Base teardown comes first, then the saved session state is reverted; the request-id
        /// notification and obsolete flag are skipped when no request is set.
        /// </summary>
        internal override void Destroy()
        {
            base.Destroy();
            transferReverter.Execute();
            if (CurrentRequest != null)
            {
                this.SendRequestProcessUpdateNotification(this.CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                IsObsolete = true;
            }
        }

        private void SetCurrentRequest()
        {
            base.CurrentRequest = new TransferP2PtoP2PRequest(this, transfereeSession.ConnectionId, transferTargetSession.ConnectionId, isDialingRuleEnabled);
        }

        private void CreateSessionMementos()
        {
            // Both sessions must be FlareSession and TwoPartySession instances; any other type
            // throws InvalidCastException here, during construction.
            this.transfereeSessionMemento = (TwoPartySessionMemento)((FlareSession)transfereeSession).SaveToMemento();
            this.targetSessionMemento = (TwoPartySessionMemento)((FlareSession)transferTargetSession).SaveToMemento();
            this.transferReverter = new TransferP2PtoP2PMementoReverter(this.Service, this, (TwoPartySession)transfereeSession, (TwoPartySession)transferTargetSession);
        }

        private void LogTransferSessionErrors(TransferSessionResponse transferSessionResponse)
        {
            // Cast to the enum so the log shows the code's name; a value outside the enum prints
            // as its number.
            var statusCode = (ReturnCode)transferSessionResponse.statusCode;

            bool isFailureResponse = this.CheckSparkResponseForFailure(transferSessionResponse);
            if (isFailureResponse)
            {
                logger.Write(TraceEventType.Error, "{0} failed (connectionId={1}, statusCode={2}).", transferSessionResponse.GetType().Name, transferSessionResponse.connectionId, statusCode);
            }
        }
    }
}
