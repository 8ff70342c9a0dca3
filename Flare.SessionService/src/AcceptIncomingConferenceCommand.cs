/*
 * Tracks the acceptance of an incoming ad hoc conference. The constructor builds one accept
 * request, replies are matched by its request id, and events are matched by conference id. A
 * matching AcceptConferenceResponse either reports success to the command response handler, or
 * reports failure, unassociates the request id and marks the conference Ended. Completion comes
 * from a ConferenceCreatedEvent for the same conference, which reports a create-conference
 * response and unassociates the request id.
 */
namespace Flare.SessionService
{
    using Galdevia.UCA.Logger;

    using Flare.Framework.Enums;
    using Flare.Framework.Interfaces;
    using Flare.SessionService.Enums;
    using Flare.SessionService.Interfaces;

    using global::SparkManager;
    using Flare.SessionService.Service.Requests;

    using Response = Flare.SessionService.Service.Response;

    internal class AcceptIncomingConferenceCommand : FlowMessage
    {
        /// <summary>
        /// Set by casting the interface in the constructor, so callers must pass an AacConference;
        /// any other IAacConference implementation throws InvalidCastException there.
        /// </summary>
        private readonly AacConference conference;
        public AcceptIncomingConferenceCommand(ICommandResponseHandler commandResponseHandler, IAacConference conference, ILogger logger)
            : base(logger)
        {
            CommandResponseHandler = commandResponseHandler;
            this.conference = (AacConference)conference;
            // Built once here because both HandleResponse and HandleEvent read its
            // SparkMessage.requestId.
            CurrentRequest = new IncomingConferenceAcceptRequest(this, conference);
        }
        internal override void HandleResponse(BaseResponse response)
        {
            var acceptConferenceResponse = response as AcceptConferenceResponse;
            if (acceptConferenceResponse != null)
            {
                // Drops replies meant for another request of the same type. For example, a reply
                // with requestId 12 is ignored when this request has id 11.
                if (CurrentRequest.SparkMessage.requestId != response.requestId)
                {
                    return;
                }

                // Ignore the response if spark ignored the message.
                if ((int)ReturnCode.RC_MessageIgnored == response.statusCode)
                {
                    return;
                }
                if ((int)ReturnCode.RC_SUCCESS == response.statusCode)
                {
                    CommandResponseHandler.HandleCommandRequestResponse(new Response.FlareAcceptConferenceResponse(conference, acceptConferenceResponse, SparkResponseStatusType.ADHOC_CONFERENCE_ACCEPT_COMMAND_RESPONSE_SUCCESS));
                }
                else
                {
                    // accept command according to spark is failed.
                    // can mark this request as completed.
                    CommandResponseHandler.HandleCommandRequestResponse(new Response.FlareAcceptConferenceResponse(conference, acceptConferenceResponse, SparkResponseStatusType.ADHOC_CONFERENCE_ACCEPT_COMMAND_RESPONSE_FAILURE));

                    //It should be waiting for the response and not applicale anymore
                    SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                    // Only the failure path ends the conference. On success the state is left
                    // alone and the command waits for the created event.
                    conference.CallState = SessionState.Ended;
                }
                return;
            }
            return;
        }

        /// <summary>
        /// Returns true only when the event was consumed, meaning a ConferenceCreatedEvent for this
        /// conference id. Every other event returns false.
        /// </summary>
        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            // Ignore if flow message is obsolete.
            if (IsObsolete) return false;

            var conferenceCreatedEvent = incomingEvent as ConferenceCreatedEvent;
            if (null != conferenceCreatedEvent)
            {
                if (conference.ConferenceId == conferenceCreatedEvent.conferenceId)
                {
                    // fire command complete event.
                    CommandResponseHandler.HandleCommandRequestResponse(new Response.FlareCreateConferenceResponse(conference, conferenceCreatedEvent, SparkResponseStatusType.CREATE_ADHOC_CONFERENCE_EVENT_SUCESS));

                    //The request processing is completed, provide a update notification
                    SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sessions are identified here by conference id, so a session id equal to ConferenceId
        /// claims this command.
        /// </summary>
        internal override bool IsApplicableToSession(int conferenceId)
        {
            return conference.ConferenceId == conferenceId;
        }

    }
}
