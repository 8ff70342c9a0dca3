/*
 * Drives acceptance of an incoming conference. The constructor builds an accept request for the
 * conference, HandleResponse handles the reply to that request, and HandleEvent finishes the flow
 * when a matching conference-created event arrives. Each outcome is passed to the command response
 * handler as a Flare response object.
 */
using SparkManager;

using Flare.Framework.Interfaces;
using Flare.Framework.Enums;

using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Requests;
using Flare.SessionService.Service.Response;

namespace Flare.SessionService
{
    internal class IncomingConferenceCommand : FlowMessage
    {
        private readonly AacConference conference;

        public IncomingConferenceCommand(ICommandResponseHandler commandResponseHandler, IAacConference conference, ILogger logger)
            : base(logger)
        {
            this.CommandResponseHandler = commandResponseHandler;
            // The cast throws InvalidCastException unless the conference passed in is an
            // AacConference.
            this.conference = (AacConference)conference;

            this.CurrentRequest = new IncomingConferenceAcceptRequest(this, conference);
        }

        override internal void HandleResponse(BaseResponse response)
        {
            AcceptConferenceResponse acceptConferenceResponse;

            if (null != (acceptConferenceResponse = response as AcceptConferenceResponse))
            {
                // Responses carrying another request id belong to other flows and are ignored.
                if (CurrentRequest.SparkMessage.requestId != response.requestId)
                {
                    return;
                }

                // An in-progress status is interim, so nothing is reported and the flow waits for
                // the final status.
                if ((int)ReturnCode.RC_IN_PROGRESS == response.statusCode)
                {
                    return;
                }

                if ((int)ReturnCode.RC_SUCCESS == response.statusCode)
                {
                    // On success the request id stays associated; it is unassociated only in
                    // HandleEvent, once the created event for this conference arrives.
                    this.CommandResponseHandler.HandleCommandRequestResponse(new FlareAcceptConferenceResponse(this.conference, acceptConferenceResponse, SparkResponseStatusType.SUCCESS));
                }
                else
                {
                    this.CommandResponseHandler.HandleCommandRequestResponse(new FlareAcceptConferenceResponse(this.conference, acceptConferenceResponse, SparkResponseStatusType.FAILURE));

                    // A failed accept ends the flow, so the request id is unassociated right after
                    // the failure is reported.
                    this.SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                }
            }
        }

        override internal bool HandleEvent(BaseMessage incomingEvent)
        {
            // An obsolete flow claims no events, leaving them for other handlers.
            if (IsObsolete)
            {
                return false;
            }

            ConferenceCreatedEvent conferenceCreatedEvent;

            if (null != (conferenceCreatedEvent = incomingEvent as ConferenceCreatedEvent))
            {
                if (this.conference.ConferenceId == conferenceCreatedEvent.conferenceId)
                {
                    this.CommandResponseHandler.HandleCommandRequestResponse(new FlareCreateConferenceResponse(this.conference, conferenceCreatedEvent, SparkResponseStatusType.CONFERENCE_ACCEPTD));

                    this.SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);

                    // Returning true reports that this flow consumed the event.
                    return true;
                }
            }

            return false;
        }

        internal override bool IsApplicableToSession(int conferenceId)
        {
            return this.conference.ConferenceId == conferenceId;
        }
    }
}
