namespace Flare.SessionService
{
    using System.Collections.Generic;
    using System.Diagnostics;

    using Galdevia.UCA.Logger;

    using Framework.Enums;
    using Framework.Interfaces;

    using Flare.SessionService.Interfaces;

    using global::SparkManager;

    using Response = Flare.SessionService.Service.Response;

    //  We can notify spark of changes in lock mode of a conference provided conference has been established.
    //  This class represent the command which has to be send to change lock mode state if a conference.
    internal class LockCommand : FlowMessage
    {
        private readonly AacConference conference;

        internal LockCommand(SessionService service, ICommandResponseHandler commandResponseHandler, IAacConference conference, bool locked, ILogger logger)
            : base(logger)
        {
            Service = service;
            CommandResponseHandler = commandResponseHandler;
            this.conference = (AacConference)conference;

            // In case of lock mode we directly create request.
            CurrentRequest = new LockRequest(this, conference.ConferenceId, locked);
        }

        internal override void HandleResponse(BaseResponse response)
        {
            var changeConferenceAttributeResponse = response as ChangeConferenceAttributeResponse;
            if (changeConferenceAttributeResponse != null)
            {
                // Only the response to this command's own request counts.
                if (CurrentRequest.SparkMessage.requestId != changeConferenceAttributeResponse.requestId)
                {
                    return;
                }

                // An ignored message leaves the command waiting with no change.
                if ((int)ReturnCode.RC_MessageIgnored == changeConferenceAttributeResponse.statusCode)
                {
                    return;
                }

                var participantToProcessingResult = new Dictionary<object, SparkResponseStatusType>();

                // Success only acknowledges the request; completion waits for an updated event
                // that carries the lock flag.
                if ((int)ReturnCode.RC_SUCCESS == changeConferenceAttributeResponse.statusCode) // Command is successful i.e.,  response ReturnCode is RC_Normal
                {
                    // received lock mode response success continue to wait for event.
                    logger.Write(TraceEventType.Information, string.Format("Response Success for Lock command for conferenceId={0}", conference.ConferenceId));
                    CurrentRequest.RequestResponse = SparkResponseStatusType.SET_CONFERENCE_LOCK_COMMAND_RESPONSE_SUCESS;
                    participantToProcessingResult.Add(conference, SparkResponseStatusType.SET_CONFERENCE_LOCK_COMMAND_RESPONSE_SUCESS);
                    Service.SparkResponseReceived(conference, SparkResponseStatusType.SET_CONFERENCE_LOCK_COMMAND_RESPONSE_SUCESS, participantToProcessingResult);
                }
                else
                {
                    // command according to spark is failed.
                    logger.Write(TraceEventType.Information, string.Format("Response Failed for Lock command for conferenceId={0}", conference.ConferenceId));
                    CurrentRequest.RequestResponse = SparkResponseStatusType.SET_CONFERENCE_LOCK_COMMAND_RESPONSE_FAILURE;

                    //It should be waiting for the response and not applicale anymore
                    SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);

                    participantToProcessingResult.Add(conference, SparkResponseStatusType.SET_CONFERENCE_LOCK_COMMAND_RESPONSE_FAILURE);
                    Service.SparkResponseReceived(conference, SparkResponseStatusType.SET_CONFERENCE_LOCK_COMMAND_RESPONSE_FAILURE, participantToProcessingResult);
                }
            }
        }

        internal override bool HandleEvent(BaseMessage incomingEvent)
        {

            // Ignore if flow message is obsolete.
            if (IsObsolete) return false;

            var conferenceUpdatedEvent = incomingEvent as ConferenceUpdatedEvent;
            if (null != conferenceUpdatedEvent)
            {
                // Null if the request message is not a ChangeConferenceAttributeRequest; it is
                // read only after a matching event.
                var conferenceReq = CurrentRequest.SparkMessage as ChangeConferenceAttributeRequest;
                if (conference.ConferenceId == conferenceUpdatedEvent.conferenceId)
                {
                    // Updated events without the lock flag belong to other attribute changes and
                    // are skipped.
                    if (conferenceUpdatedEvent.conference.conferenceLockedSpecified)
                    {
                        logger.Write(TraceEventType.Information, string.Format("Event received for Lock command for conferenceId={0}", conference.ConferenceId));
                        CurrentRequest.RequestResponse = SparkResponseStatusType.LOCK_RECEIVED_CONFERENCE_EVENT_SUCCESS;

                        var participantToProcessingResult = new Dictionary<object, SparkResponseStatusType>();
                        //The request processing is completed, provide a update notification
                        SendRequestProcessUpdateNotification(conferenceReq.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                        // once we receive conference lock mode event from spark i.e., Lock mode state has been modified, can send a notification to applications.
                        participantToProcessingResult.Add(conference, SparkResponseStatusType.LOCK_RECEIVED_CONFERENCE_EVENT_SUCCESS);
                        Service.SparkResponseReceived(conference, SparkResponseStatusType.LOCK_RECEIVED_CONFERENCE_EVENT_SUCCESS, participantToProcessingResult);

                        // fire command complete event.
                        CommandResponseHandler.HandleCommandRequestResponse(new Response.FlareCreateConferenceResponse(conference, conferenceUpdatedEvent, SparkResponseStatusType.SET_CONFERENCE_ATTRIBUTE_EVENT_SUCESS));
                        return true;
                    }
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
