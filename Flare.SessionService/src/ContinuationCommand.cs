/*
 * Sends a request that sets whether a conference continues after its moderator hangs up, and
 * reports the server's answer and the confirming conference event to the owning session service.
 * HandleResponse handles only the reply with this command's request id. Success is reported as
 * ContinuationCommandSuccess and the command keeps waiting, while failure dissociates the request
 * id and reports ContinuationCommandFail. HandleEvent completes the flow when an update for the
 * same conference carries the continue-after-hangup attribute.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Galdevia.UCA.Logger;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Requests;
using Flare.SessionService.Service.Response;
using SparkManager;

namespace Flare.SessionService
{
    class ContinuationCommand : FlowMessage
    {
        /// <summary>
        /// Cast from the interface in the constructor, so any other IAacConference implementation
        /// throws InvalidCastException there.
        /// </summary>
        private readonly AacConference conference;

        internal ContinuationCommand(
            SessionService service,
            ICommandResponseHandler commandResponseHandler,
            IAacConference conference,
            bool canContinue, ILogger logger)
            : base(logger)
        {
            this.Service = service;
            this.CommandResponseHandler = commandResponseHandler;
            this.conference = (AacConference)conference;
            // canContinue is passed straight into the request as the value to set.
            CurrentRequest = new ContinuationRequest(this, conference.ConferenceId, canContinue);
        }

        internal override void HandleResponse(BaseResponse response)
        {
            
            // Responses of any other type are ignored, as are replies to other requests and
            // FAIL_OPT_LOCK replies; all of these leave the command waiting.
            if (response is ChangeConferenceAttributeResponse)
            {
                var chgConferenceResponse = response as ChangeConferenceAttributeResponse;
                if ((CurrentRequest.SparkMessage.requestId != chgConferenceResponse.requestId))
                    return;

                if ((int)ReturnCode.FAIL_OPT_LOCK == chgConferenceResponse.statusCode)
                    return;

                // SparkResponseReceived takes a dictionary keyed by the affected object. Here it
                // always holds one entry: the conference, with the same status as the second
                // argument.
                var responseData = new Dictionary<object, SparkResponseStatusType>();
                // On success the request id stays associated with this command, because the update
                // event still has to arrive for HandleEvent.
                if ((int)ReturnCode.SUCCESS == chgConferenceResponse.statusCode)
                {
                    logger.Write(System.Diagnostics.TraceEventType.Information,
                        string.Format("Response Success for Continuation command for conferenceId={0}", conference.ConferenceId));

                    CurrentRequest.RequestResponse = SparkResponseStatusType.ContinuationCommandSuccess;
                    // adding the conference with the param into the dictionary to notify the session about that.
                    responseData.Add(conference, SparkResponseStatusType.ContinuationCommandSuccess);
                    this.Service.SparkResponseReceived(conference, SparkResponseStatusType.ContinuationCommandSuccess, responseData);
                }
                else
                {
                    logger.Write(System.Diagnostics.TraceEventType.Information,
                        string.Format("Response Failed for Continuation command for conferenceId={0}", conference.ConferenceId));

                    CurrentRequest.RequestResponse = SparkResponseStatusType.ContinuationCommandFail;

                    // Unlike the success path, failure dissociates the request id from this
                    // command through FlowMessageUpdateEvent before the failure is reported.
                    SendRequestProcessUpdateNotification(
                           CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);

                    // adding the conference with the param into the dictionary to notify the session about that.
                    responseData.Add(conference, SparkResponseStatusType.ContinuationCommandFail);

                    this.Service.SparkResponseReceived(conference, SparkResponseStatusType.ContinuationCommandFail, responseData);
                }
            }
        }

        // Handling bridgeconference change attribute events
        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            // Once the command is obsolete, every event is refused.
            if (IsObsolete)
            {
                return false;
            }
            if (incomingEvent is ConferenceUpdatedEvent)
            {
                var conferenceUpdatedEvent = incomingEvent as ConferenceUpdatedEvent;

                if (conference.ConferenceId == conferenceUpdatedEvent.conferenceId)
                {
                    // Only updates that carry the continue-after-hangup attribute count as
                    // confirmation. Other updates for the same conference return false and leave
                    // the command waiting.
                    if (conferenceUpdatedEvent.conference.conferenceContinueAfterModeratorHangupSpecified)
                    {
                        logger.Write(System.Diagnostics.TraceEventType.Information,
                        string.Format("Event received for Continuation command for conferenceId={0}", conference.ConferenceId));

                        CurrentRequest.RequestResponse = SparkResponseStatusType.ContinuationCommandEventSuccess;

                        var responseData = new Dictionary<object, SparkResponseStatusType>();

                        // The request id is dissociated first. Then the session service and the
                        // response handler are both told, so the service and the conference both
                        // see the change.
                        SendRequestProcessUpdateNotification(
                            CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                        // adding the conference with the param into the dictionary to notify the session about that.
                        responseData.Add(conference, SparkResponseStatusType.ContinuationCommandEventSuccess);

                        this.Service.SparkResponseReceived(conference, SparkResponseStatusType.ContinuationCommandEventSuccess, responseData);

                        // The confirming event is passed on as a conference update, as the other
                        // attribute commands do, so the conference takes the new value.
                        CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(conference,
                            conferenceUpdatedEvent, SparkResponseStatusType.SET_CONFERENCE_ATTRIBUTE_EVENT_SUCESS));

                        // Returning true marks the event as consumed by this command; the command
                        // does not call Destroy itself.
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True only for this command's conference id.
        /// </summary>
        internal override bool IsApplicableToSession(int conferenceId)
        {
            return conference.ConferenceId == conferenceId;
        }
    }

}
