/*
 * Ends or kills an AAC conference and reports the outcome to the session service. The constructor
 * builds a terminate request for the conference id. A matching successful response is reported but
 * leaves the command alive until a ConferenceEndedEvent for the same conference arrives.
 * HandleEvent then reports the final success, marks the conference out of service and destroys the
 * command. A failed response reports failure, marks the conference out of service and destroys the
 * command at once. Each report sets the request's response and passes the conference with a
 * one-entry map from the conference to the status.
 */
using System.Collections.Generic;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.SessionService
{
    internal class TerminateConferenceCommand : FlowMessage
    {
        readonly AacConference conference;

        internal TerminateConferenceCommand(SessionService service, IAacConference conference, bool doTerminateNow, ILogger logger)
            : base(logger)
        {
            Service = service;
            // Throws InvalidCastException unless the conference is an AacConference; the cast
            // object is what later reports and state changes use.
            this.conference = (AacConference)conference;
            CurrentRequest = new TerminateConferenceRequest(this, conference.ConferenceId, doTerminateNow);
        }

        internal override void HandleResponse(BaseResponse response)
        {
            EndConferenceResponse endConferenceResponse;

            // Other response types are ignored.
            if (null != (endConferenceResponse = response as EndConferenceResponse))
            {
                // Responses to other requests are skipped, so only the reply to this command's own
                // request is acted on.
                if (CurrentRequest.SparkMessage.requestId != endConferenceResponse.requestId)
                    return;

                // ALREADY_DONE is dropped without a report, destruction or state change.
                if ((int)ReturnCode.ALREADY_DONE == endConferenceResponse.statusCode)
                    return;

                var info = new Dictionary<object, SparkResponseStatusType>();
                if ((int)ReturnCode.SUCCESS == endConferenceResponse.statusCode)
                {
                    // Whether the request drops all participants picks the kill wording over the
                    // end wording; the cast throws if the request's message is not an
                    // EndConferenceRequest.
                    if (!((EndConferenceRequest)CurrentRequest.SparkMessage).dropAllParticipants)
                    {
                        logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Response Success for End conference command for conferenceId={0}", conference.ConferenceId));
                        CurrentRequest.RequestResponse = SparkResponseStatusType.EndConferenceRequestSuccess;
                        info.Add(conference, SparkResponseStatusType.EndConferenceRequestSuccess);
                        // Success is not final: the command stays alive and waits for the
                        // conference-ended event.
                        Service.SparkResponseReceived(conference, SparkResponseStatusType.EndConferenceRequestSuccess, info);
                    }
                    else
                    {
                        logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Response Success for Kill conference command for conferenceId={0}", conference.ConferenceId));
                        CurrentRequest.RequestResponse = SparkResponseStatusType.KillConferenceRequestSuccess;
                        info.Add(conference, SparkResponseStatusType.KillConferenceRequestSuccess);
                        Service.SparkResponseReceived(conference, SparkResponseStatusType.KillConferenceRequestSuccess, info);
                    }
                }
                else
                {
                    // Every status other than SUCCESS and ALREADY_DONE is treated as a failure.
                    if (!((EndConferenceRequest)CurrentRequest.SparkMessage).dropAllParticipants)
                    {
                        logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Response Failed for End conference command for conferenceId={0}", conference.ConferenceId));
                        CurrentRequest.RequestResponse = SparkResponseStatusType.EndConferenceRequestFailed;
                        info.Add(conference, SparkResponseStatusType.EndConferenceRequestFailed);
                        Service.SparkResponseReceived(conference, SparkResponseStatusType.EndConferenceRequestFailed, info);
                    }
                    else
                    {
                        logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Response Failed for Kill conference command for conferenceId={0}", conference.ConferenceId));
                        CurrentRequest.RequestResponse = SparkResponseStatusType.KillConferenceRequestFail;
                        info.Add(conference, SparkResponseStatusType.KillConferenceRequestFail);
                        Service.SparkResponseReceived(conference, SparkResponseStatusType.KillConferenceRequestFail, info);
                    }
                    // Set before Destroy, so the conference is out of service by the time the
                    // command is torn down.
                    conference.CallState = Enums.SessionState.OUT_OF_SERVICE;
                    Destroy();
                }
            }
        }

        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            // Once obsolete, the command claims no events.
            if (IsObsolete)
                return false;

            ConferenceEndedEvent conferenceEndedEvent;
            if (null != (conferenceEndedEvent = incomingEvent as ConferenceEndedEvent))
            {
                // Ended events for other conferences are not claimed.
                if (conference.ConferenceId == conferenceEndedEvent.conferenceId)
                {
                    var info = new Dictionary<object, SparkResponseStatusType>();
                    if (!((EndConferenceRequest)CurrentRequest.SparkMessage).dropAllParticipants)
                    {
                        logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Event received for End conference command for conferenceId={0}", conference.ConferenceId));
                        CurrentRequest.RequestResponse = SparkResponseStatusType.EndConferenceSuccess;
                        info.Add(conference, SparkResponseStatusType.EndConferenceSuccess);
                        Service.SparkResponseReceived(conference, SparkResponseStatusType.EndConferenceSuccess, info);
                    }
                    else
                    {
                        logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Event received for Kill conference command for conferenceId={0}", conference.ConferenceId));
                        CurrentRequest.RequestResponse = SparkResponseStatusType.KillConferenceSuccess;
                        info.Add(conference, SparkResponseStatusType.KillConferenceSuccess);
                        Service.SparkResponseReceived(conference, SparkResponseStatusType.KillConferenceSuccess, info);
                    }
                    conference.CallState = Enums.SessionState.OUT_OF_SERVICE;
                    Destroy();
                    // Returning true reports the event as handled.
                    return true;
                }
            }

            return false;
        }

        internal override bool IsApplicableToSession(int conferenceId)
        {
            // Matched by conference id; the parameter is compared with ConferenceId, not a session
            // id.
            return conference.ConferenceId == conferenceId;
        }
    }
}
