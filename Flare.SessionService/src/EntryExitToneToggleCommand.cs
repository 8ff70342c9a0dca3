/*
 * Turns a conference's entry/exit tones on or off through one request built in the constructor,
 * and reports progress twice: on the command response and on the confirming
 * ConferenceUpdatedEvent. Each step records a status on CurrentRequest and hands
 * Service.SparkResponseReceived a one-entry dictionary keyed by the conference object. A failed
 * response unassociates the request id and goes no further. A successful one leaves the command
 * waiting for the event. The event path unassociates the id, notifies the service, and also sends
 * a completion response through the command response handler.
 */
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

    internal class EntryExitToneToggleCommand : FlowMessage
    {
        /// <summary>
        /// Set by casting the interface in the constructor, so a non-AacConference throws
        /// InvalidCastException there. The same object is the key of every result dictionary passed
        /// to the service.
        /// </summary>
        private readonly AacConference conference;

        internal EntryExitToneToggleCommand(SessionService service, ICommandResponseHandler commandResponseHandler, IAacConference conference, bool doEnableEntryExitTone, ILogger logger)
            : base(logger)
        {
            Service = service;
            CommandResponseHandler = commandResponseHandler;
            this.conference = (AacConference)conference;

            // doEnableEntryExitTone is only carried into the request. HandleEvent never compares
            // the reported tone value with it.
            CurrentRequest = new EntryExitToneToggleRequest(this, conference.ConferenceId, doEnableEntryExitTone);
        }

        internal override void HandleResponse(BaseResponse response)
        {
            // Only ChangeConferenceAttributeResponse is handled; any other response type passes
            // through with no effect.
            if (response is ChangeConferenceAttributeResponse)
            {
                // LockCommand and LectureModeCommand also handle
                // ChangeConferenceAttributeResponse, so this request id comparison is what ties a
                // reply to this command.
                if (CurrentRequest.SparkMessage.requestId != response.requestId)
                {
                    return;
                }

                // An ignored message changes no state and keeps the request id associated, so the
                // command keeps waiting.
                if ((int)ReturnCode.RC_MessageIgnored == response.statusCode)
                {
                    return;
                }

                // Holds one entry keyed by the conference itself, because the result concerns the
                // whole conference, not a participant.
                var participantToProcessingResult = new Dictionary<object, SparkResponseStatusType>();

                if ((int)ReturnCode.RC_SUCCESS == response.statusCode) // Command is successful i.e.,  response ReturnCode is RC_Normal
                {
                    // received change entry/exit tone response success, dont do anything, continue to wait for event.
                    logger.Write(TraceEventType.Information, string.Format("Response Success for Entry/Exit tone command for conferenceId={0}", conference.ConferenceId));
                    // Records the intermediate status. The command is not complete until the
                    // ConferenceUpdatedEvent arrives.
                    CurrentRequest.RequestResponse = SparkResponseStatusType.ENTRY_EXIT_TONE_COMMAND_RESPONSE_SUCESS;
                    participantToProcessingResult.Add(conference, SparkResponseStatusType.ENTRY_EXIT_TONE_COMMAND_RESPONSE_SUCESS);
                    Service.SparkResponseReceived(conference, SparkResponseStatusType.ENTRY_EXIT_TONE_COMMAND_RESPONSE_SUCESS, participantToProcessingResult);
                }
                else
                {
                    // command according to spark is failed.
                    logger.Write(TraceEventType.Information, string.Format("Response Failed for Entry/Exit tone command for conferenceId={0}", conference.ConferenceId));
                    CurrentRequest.RequestResponse = SparkResponseStatusType.ENTRY_EXIT_TONE_COMMAND_RESPONSE_FAILURE;

                    // Unassociates the request id before the service is told of the failure, so no
                    // later reply is routed to this command.
                    SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);

                    // send a response failure, and mark this command complete and ready to be destroyed.
                    participantToProcessingResult.Add(conference, SparkResponseStatusType.ENTRY_EXIT_TONE_COMMAND_RESPONSE_FAILURE);
                    Service.SparkResponseReceived(conference, SparkResponseStatusType.ENTRY_EXIT_TONE_COMMAND_RESPONSE_FAILURE, participantToProcessingResult);
                }

                return;
            }
        }

        /// <summary>
        /// Returns true only when an update for this conference reports the tone setting; every
        /// other event returns false.
        /// </summary>
        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            // Ignore if flow message is obsolete.
            if (IsObsolete) return false;

            var conferenceUpdatedEvent = incomingEvent as ConferenceUpdatedEvent;
            if (null != conferenceUpdatedEvent)
            {
                // The event carries no request id, so it is matched by conference id alone.
                if (this.conference.ConferenceId == conferenceUpdatedEvent.conferenceId)
                {
                    // Any update of this conference that includes the tone field completes the
                    // command. Lock and lecture updates for the same conference lack this flag and
                    // fall through to false.
                    if (conferenceUpdatedEvent.conference.conferenceEntryExitTonesOnSpecified)
                    {
                        logger.Write(TraceEventType.Information, string.Format("Event received for Entry/Exit tone command for conferenceId={0}", conference.ConferenceId));
                        CurrentRequest.RequestResponse = SparkResponseStatusType.ENTRYEXIT_TONE_RECEIVED_CONFERENCE_EVENT_SUCCESS;

                        var participantToProcessingResult = new Dictionary<object, SparkResponseStatusType>();

                        //The request processing is completed, provide a update notification
                        SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);

                        // once we receive entry exit tone event from spark i.e., tone enable state has been modified, can send a notification to applications.
                        participantToProcessingResult.Add(conference, SparkResponseStatusType.ENTRYEXIT_TONE_RECEIVED_CONFERENCE_EVENT_SUCCESS);
                        // Notifies the service first; the completion is then sent separately to
                        // the command response handler.
                        Service.SparkResponseReceived(conference, SparkResponseStatusType.ENTRYEXIT_TONE_RECEIVED_CONFERENCE_EVENT_SUCCESS, participantToProcessingResult);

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
