namespace Flare.SessionService
{
    using Galdevia.UCA.Logger;
    using Flare.Framework.Enums;
    using Flare.SessionService.Interfaces;
    using global::SparkManager;
    using System.Collections.Generic;
    using System.Diagnostics;

    // We can remove a participant contained in an AAC conference.
    // This command is broken into individual spark requests, one drop request per participant.
    // The requests are tracked in participantIdToDropParticipantRequestMap where key = participant id
    // The command/request processing here ends when we get a participant exit event or a failure response for all participant ids in participantIdToDropParticipantRequestMap.
    internal class DropConferenceParticipantsCommand : FlowMessage
    {
        /// <summary>
        /// Cast to the concrete conference type; the constructor throws InvalidCastException if
        /// another IAacConference implementation is passed.
        /// </summary>
        private readonly AacConference conference;
        /// <summary>
        /// Keeps every request in creation order for the whole life of the command, so the
        /// completion summary and Destroy still see requests already removed from the participant
        /// map.
        /// </summary>
        private readonly List<DropConferenceParticipantRequest> dropParticipantRequests; // list of drop requests sent to spark, one per participant.

        /// <summary>
        /// Filled only through SendRequestProcessUpdateNotification with AssociateWithNewRequestId;
        /// HandleResponse ignores any response whose request id is not in this map.
        /// </summary>
        private readonly Dictionary<int, DropConferenceParticipantRequest> reqIdToDropParticipantRequestMap; // requestId to drop request.
        /// <summary>
        /// Holds only the participants still awaiting an outcome; entries are removed on a failure
        /// response or an exit event, and the command completes when the map becomes empty.
        /// </summary>
        private readonly Dictionary<string, DropConferenceParticipantRequest> participantIdToDropParticipantRequestMap; // participant id to drop request.

        internal DropConferenceParticipantsCommand(SessionService service, IAacConference conference, string[] engineParticipantIds, ILogger logger)
            : base(logger)
        {
            Service = service;
            this.conference = (AacConference)conference;

            dropParticipantRequests = new List<DropConferenceParticipantRequest>();

            // maintain reqIdToDropParticipantRequestMap for faster querying.
            reqIdToDropParticipantRequestMap = new Dictionary<int, DropConferenceParticipantRequest>();
            participantIdToDropParticipantRequestMap = new Dictionary<string, DropConferenceParticipantRequest>();
            DropConferenceParticipantRequest dropParticipantRequest;
            // A repeated participant id makes Dictionary.Add throw ArgumentException, so ids must
            // be distinct. An empty array creates no requests, and nothing here ever raises the
            // completion event for it.
            foreach (string participantId in engineParticipantIds)
            {
                dropParticipantRequest = new DropConferenceParticipantRequest(this, conference.ConferenceId, participantId);
                dropParticipantRequests.Add(dropParticipantRequest);
                participantIdToDropParticipantRequestMap.Add(participantId, dropParticipantRequest);
            }
        }

        /// <summary>
        /// A success response only records progress; a participant's drop finishes on its exit
        /// event or on a failure response.
        /// </summary>
        internal override void HandleResponse(BaseResponse response)
        {
            var dropParticipantResponse = response as DropParticipantResponse;
            if (dropParticipantResponse != null)
            {
                if (false == reqIdToDropParticipantRequestMap.ContainsKey(dropParticipantResponse.requestId))
                {
                    // Ignore response as request-id is not applicable to current adhoc conference.
                    return;
                }

                // Ignore if spark ignored the message.
                if ((int)ReturnCode.RC_MessageIgnored == dropParticipantResponse.statusCode)
                {
                    // An ignored message changes no state, so the request stays pending and still
                    // counts toward completion.
                    return;
                }

                // Safe to index because ContainsKey was checked above.
                DropConferenceParticipantRequest request = reqIdToDropParticipantRequestMap[dropParticipantResponse.requestId];
                // Per-participant result passed to the service; it holds one entry for this single
                // response.
                var participantToProcessingResult = new Dictionary<object, SparkResponseStatusType>();

                if ((int)ReturnCode.RC_SUCCESS == dropParticipantResponse.statusCode) // Command is successful i.e.,  response ReturnCode is RC_Normal
                {
                    // received  command response success continue to wait for event.
                    logger.Write(TraceEventType.Information, string.Format("Response Success for Drop participantId={0} command for conferenceId={1}", dropParticipantResponse.participantId, conference.ConferenceId));
                    // Storing the response status lets GenerateRequestCompletedEvent count this
                    // participant as successful even if no exit event arrives before completion.
                    request.RequestResponse = SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_RESPONSE_SUCESS;
                    participantToProcessingResult.Add(dropParticipantResponse.participantId, SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_RESPONSE_SUCESS);
                    Service.SparkResponseReceived(conference, SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_RESPONSE_SUCESS, participantToProcessingResult);
                }
                else
                {
                    // command according to spark is failed.
                    logger.Write(TraceEventType.Information, string.Format("Response Failed for Drop participantId={0} command for conferenceId={1}", dropParticipantResponse.participantId, conference.ConferenceId));

                    // mark this request as completed as we won't be expecting conference drop event based on this request.
                    request.RequestResponse = SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_RESPONSE_FAILURE;
                    // remove that entry from our tracking.
                    this.participantIdToDropParticipantRequestMap.Remove(dropParticipantResponse.participantId);

                    //It should be waiting for the response and not applicale anymore
                    SendRequestProcessUpdateNotification(dropParticipantResponse.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);

                    // Reported right away so the application learns of this participant's failure
                    // before the final summary.
                    participantToProcessingResult.Add(dropParticipantResponse.participantId, SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_RESPONSE_FAILURE);
                    Service.SparkResponseReceived(conference, SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_RESPONSE_FAILURE, participantToProcessingResult);

                    // We need to check if we have received response/event for all the request. IF so generate request complete event.
                    // This situation is phase when we never get any other response event, so need to finish command processing.
                    if (this.participantIdToDropParticipantRequestMap.Count == 0)
                    {
                        // A failure can be the last outstanding outcome, and no further response
                        // or event would arrive to end the command.
                        GenerateRequestCompletedEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true for any exit event on this conference, even when none of its participants
        /// were being dropped by this command.
        /// </summary>
        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            // Ignore if flow message is obsolete.
            if (IsObsolete) return false;

            var exitEvent = incomingEvent as ConferenceParticipantExitedEvent;
            if (null != exitEvent)
            {
                // Exit events for other conferences are left for other commands to handle.
                if (conference.ConferenceId != exitEvent.conferenceId)
                {
                    // Ignore if conferenceId is different from this command.
                    return false;
                }

                DropConferenceParticipantRequest dropParticipantRequest = null;
                foreach (var participantId in exitEvent.participantIds)
                {
                    // Participants not in the map were not requested here or are already resolved,
                    // so a repeated exit event has no effect.
                    if (this.participantIdToDropParticipantRequestMap.TryGetValue(participantId, out dropParticipantRequest))
                    {
                        logger.Write(TraceEventType.Information, string.Format("Event received for Drop participantId={0} command for conferenceId={1}", participantId, conference.ConferenceId));
                        UpdateParticipantDropProgressStatus(participantId, dropParticipantRequest.SparkMessage.requestId, SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_EVENT_SUCCESS);
                    }
                }
                return true;
            }

            return false;
        }

        internal override bool IsApplicableToSession(int conferenceId)
        {
            return this.conference.ConferenceId == conferenceId;
        }

        internal override bool ExecuteNext()
        {
            // Send a separate drop request for each requested participant that needs to be dropped from a conference.
            foreach (DropConferenceParticipantRequest dropConfParticipantRequest in dropParticipantRequests)
            {
                dropConfParticipantRequest.SendRequest();
            }
            return true;
        }

        /// <summary>
        /// Only EVENT_SUCCESS changes state; EVENT_FAILURE and any other status leave the
        /// participant pending.
        /// </summary>
        private void UpdateParticipantDropProgressStatus(string participantId, int reqId, SparkResponseStatusType status)
        {
            if (this.participantIdToDropParticipantRequestMap.ContainsKey(participantId))
            {
                switch (status)
                {
                    case SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_EVENT_SUCCESS:
                        {
                            participantIdToDropParticipantRequestMap[participantId].RequestResponse = SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_EVENT_SUCCESS;
                            //The request processing is completed, provide a update notification
                            participantIdToDropParticipantRequestMap.Remove(participantId);
                            // Releases the request id so later messages carrying it are no longer
                            // routed to this command.
                            SendRequestProcessUpdateNotification(reqId, FlowMessageUpdateType.UnassociateWithOldRequestId);

                            // We need to check if we have received response/event for all the request. If so generate request complete event.
                            if (this.participantIdToDropParticipantRequestMap.Count == 0)
                            {
                                GenerateRequestCompletedEvent();
                            }
                            break;
                        }
                    case SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_EVENT_FAILURE:
                        {
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Builds one summary over every original request, including those removed from the
        /// participant map.
        /// </summary>
        private void GenerateRequestCompletedEvent()
        {
            // fire command complete event here..
            var participantToProcessingResult = new Dictionary<object, SparkResponseStatusType>();
            SparkResponseStatusType result;
            DropParticipantRequest dropparticipantReq;
            foreach (DropConferenceParticipantRequest dropconfParticipantReq in dropParticipantRequests)
            {
                dropparticipantReq = (DropParticipantRequest)dropconfParticipantReq.SparkMessage;
                // A success response counts as success even without an exit event; any other
                // value, including a request that never got a reply, is reported as failure.
                result = (dropconfParticipantReq.RequestResponse == SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_RESPONSE_SUCESS
                          || dropconfParticipantReq.RequestResponse == SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_EVENT_SUCCESS)
                                    ? SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_EVENT_SUCCESS
                                    : SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_EVENT_FAILURE;
                // The key comes from the underlying request message; Add throws if two requests
                // share a participant id.
                participantToProcessingResult.Add(dropparticipantReq.participantId, result);
            }

            // The summary is always sent with the EVENT_SUCCESS type; each participant's own
            // outcome is in the dictionary.
            Service.SparkResponseReceived(conference, SparkResponseStatusType.DROP_CONFERENCE_PARTICIPANT_EVENT_SUCCESS, participantToProcessingResult);
        }

        internal override void SendRequestProcessUpdateNotification(int reqId, DropConferenceParticipantRequest request, FlowMessageUpdateType updateType)
        {
            switch (updateType)
            {
                case FlowMessageUpdateType.UnassociateWithOldRequestId:
                    break;
                case FlowMessageUpdateType.AssociateWithNewRequestId:    // map the new reqId to the drop request
                    // Dictionary.Add throws if this request id is already mapped.
                    reqIdToDropParticipantRequestMap.Add(reqId, request);
                    break;
            }

            // send request process update notification
            SendRequestProcessUpdateNotification(reqId, updateType);
        }

        /// <summary>
        /// Unassociates every request id, including ones already released on completion, so none
        /// stays routed to a destroyed command.
        /// </summary>
        internal override void Destroy()
        {
            // Unmap all requestId
            foreach (DropConferenceParticipantRequest dropParticipantReq in dropParticipantRequests)
            {
                SendRequestProcessUpdateNotification(dropParticipantReq.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
            }

            base.Destroy();
        }
    }
}
