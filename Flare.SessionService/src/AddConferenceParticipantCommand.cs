/*
 * Drives one add-participant request for a conference from sending through to its final outcome.
 * The constructor marks the participant Connecting and builds the request. HandleResponse checks
 * the server's reply to that request id: on success it starts a 20-second monitor and waits for a
 * conference event, and on failure it reports AddParticipantFail and ends the command. HandleEvent
 * filters entered, updated and exited events for this conference and passes candidate participants
 * to HandleParticipantEvent, which matches them against the participant being added, reports the
 * outcome to the response handler and calls Destroy. Destroy stops the monitor before the base
 * teardown marks the command obsolete.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Threading;
using Galdevia.UCA.Logger;
using Flare.AggregatedContactsService.Constants;
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Commands;
using Flare.SessionService.Service.Requests;
using Flare.SessionService.Service.Response;
using SparkManager;

namespace Flare.SessionService
{
    public class AddConferenceParticipantCommand : FlowMessage
    {
        /// <summary>
        /// Both fields are cast from interface arguments in the constructor, so passing a different
        /// implementation throws InvalidCastException there.
        /// </summary>
        private readonly AacConference conference;
        private readonly ConferenceParticipant participantToAdd;
        /// <summary>
        /// Set only when a SUCCESS response arrives, so it stays null if the command ends before
        /// that; this is why Destroy checks it for null.
        /// </summary>
        private DispatcherTimer eventTimer; // wait for event after response success message

        public AddConferenceParticipantCommand(
            SessionService service,
            ICommandResponseHandler commandResponseHandler,
            IFlareSession conference,
            IParticipant participantToAdd, ILogger logger)
            : base(logger)
        {
            Service = service;
            this.CommandResponseHandler = commandResponseHandler;
            this.conference = (AacConference)conference;
            this.participantToAdd = (ConferenceParticipant)participantToAdd;
            // Set before the request is built because HandleParticipantEvent throws for any other
            // state, and FindMatchingParticipantInToBeAddedList only accepts Connecting
            // participants.
            this.participantToAdd.ParticipationState = ParticipationState.Connecting;
            CurrentRequest = new FlareAddParticipantRequest(this, this.conference, this.participantToAdd);
        }

        internal override void Destroy()
        {
            // Stops the 20-second monitor for a command that has already finished; base.Destroy
            // then flags the command obsolete and clears its request.
            if (eventTimer != null)
                eventTimer.Stop();
            base.Destroy();
        }

        internal override void HandleResponse(BaseResponse response)
        {
            // Only the reply whose requestId equals this command's request id is handled; replies
            // to other requests are ignored.
            if (CurrentRequest.SparkMessage.requestId != response.requestId)
                return;

            // A FAIL_OPT_LOCK reply is dropped without any report, so the command stays live and
            // the participant stays Connecting.
            if ((int)ReturnCode.FAIL_OPT_LOCK == response.statusCode)
            {
                //the response tells us to return fail lock, but no participant was added to to add list at this point. So we would just return. 
                return;
            }
            AddParticipantResponse initialResponse = response as AddParticipantResponse;

            if (initialResponse == null)
            {
                // its not expected.
                return;
            }

            // On success the command stays alive: the add only completes when a matching
            // participant event arrives or the timer task fires with AddParticipantConnectTimeout.
            if (initialResponse.statusCode == (int)ReturnCode.SUCCESS)
            {
                //everything went well so fire an event
                logger.Write(System.Diagnostics.TraceEventType.Information,
                    string.Format("Response Success for Add particiant to conference for participantId={0} in conferenceId={1}", initialResponse.participantId, conference.ConferenceId));

                CurrentRequest.RequestResponse = SparkResponseStatusType.AddParticipantSuccess;
                // The task is built with a 20-second span, this conference and participant, and
                // the timeout status. The DispatcherTimer returned by StartMonitor is kept so that
                // Destroy can stop it.
                AddParticipantTimerTask addParticipantTimerTask = new AddParticipantTimerTask(this.Service,
                    this, new TimeSpan(0, 0, 20), conference, participantToAdd, SparkResponseStatusType.AddParticipantConnectTimeout);
                eventTimer = TimerUtility.Instance.StartMonitor(addParticipantTimerTask);

            }
            else
            {
                // add particiapant response failed so log it, and fire an event.
                logger.Write(System.Diagnostics.TraceEventType.Information,
                    string.Format("Response Failed for Add particiant to conference for participantId={0} in conferenceId={1}", initialResponse.participantId, conference.ConferenceId));

                // Failure is reported twice: first to the response handler as AddParticipantFail,
                // then to the conference so it drops the participant from its to-be-added list.
                // Destroy then ends the command.
                CurrentRequest.RequestResponse = SparkResponseStatusType.AddParticipantFail;
                
                CommandResponseHandler.HandleCommandRequestResponse(new FlareAddParticipantResponse(conference, initialResponse,
                    participantToAdd, SparkResponseStatusType.AddParticipantFail));
                conference.HandleCommandRequestResponse(new CommandBaseResponse(participantToAdd, SparkResponseStatusType.RemoveParticipantFromToBeAddedList));
                Destroy();
            }

        }

        /// <summary>
        /// Returns true only when an event was matched to this command's participant, by which
        /// point the command has already called Destroy. Any other event type or conference returns
        /// false.
        /// </summary>
        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            if (incomingEvent is ConferenceParticipantEnteredEvent)
            {
                var conferenceParticipantEnteredEvent = incomingEvent as ConferenceParticipantEnteredEvent;

                if (conference.ConferenceId == conferenceParticipantEnteredEvent.conferenceId)
                {
                    // Each CONNECTED participant in the event is tried in turn, and the first one
                    // HandleParticipantEvent accepts ends the loop; participants in other states
                    // are skipped.
                    foreach (var participant in conferenceParticipantEnteredEvent.participants)
                    {
                        if (participant.participationState == ConferenceParticipationState.TYPE.CONNECTED)
                        {
                            //if the handling was successful then i would return true to destroy this object
                            if (HandleParticipantEvent(participant.participantAddress, participant.participantId, conferenceParticipantEnteredEvent, SparkResponseStatusType.AddParticipantEnterSuccess))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
            else if (incomingEvent is ConferenceParticipantUpdatedEvent)
            {
                var conferenceParticipantUpdatedEvent = incomingEvent as ConferenceParticipantUpdatedEvent;

                if (conference.ConferenceId == conferenceParticipantUpdatedEvent.conferenceId)
                {
                    // The below condition should state that out of the participant ids which we returned in response, we should process updated 
                    //event for one whose  participation status is connected .
                    if (conferenceParticipantUpdatedEvent.participant.participationState == ConferenceParticipationState.TYPE.CONNECTED)
                    {
                        // An update for a participant the conference already knows by id is not a
                        // new arrival, so only unknown ids are treated as the added participant
                        // connecting.
                        if (null == conference.GetParticipantByAacParticipantId(conferenceParticipantUpdatedEvent.participant.participantId))
                        {
                            return HandleParticipantEvent(conferenceParticipantUpdatedEvent.participant.participantAddress,
                                conferenceParticipantUpdatedEvent.participant.participantId,
                                conferenceParticipantUpdatedEvent, SparkResponseStatusType.AddParticipantUpdateEventSuccess);
                        }
                    }
                }
                return false;
            }
            else if (incomingEvent is ConferenceParticipantExitedEvent)
            {
                var conferenceParticipantExitEvent = incomingEvent as ConferenceParticipantExitedEvent;
                if (conference.ConferenceId == conferenceParticipantExitEvent.conferenceId)
                {
                    // The first id the conference does not know decides the result: its outcome is
                    // returned even if it is false, and later ids in the event are not tried.
                    foreach (var aacParticipantId in conferenceParticipantExitEvent.participantIds)
                    {
                        var participant = conference.GetParticipantByAacParticipantId(aacParticipantId);
                        if (participant == null)
                        {
                            // The remote address is whatever remains of the id after removing the
                            // parts matched by EndpointUriHandleFilterRegex, trimmed. It is used
                            // for the address lookup in the to-be-added list.
                            var participantRemoteAddress = AggregatedContactsServiceConstants.EndpointUriHandleFilterRegex.Replace(aacParticipantId, string.Empty).Trim();
                            return HandleParticipantEvent(participantRemoteAddress, aacParticipantId, conferenceParticipantExitEvent, SparkResponseStatusType.RemoveParticipantExitSuccess);
                        }
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// True only for this command's conference id, so session-scoped messages for other
        /// conferences pass this command by.
        /// </summary>
        internal override bool IsApplicableToSession(int conferenceId)
        {
            return conference.ConferenceId == conferenceId;
        }

        /// <summary>
        /// Decides whether an event belongs to this command's participant and, if it does, finishes
        /// the command. It returns false without changes when the command is obsolete, when the
        /// participant already has an id that differs from the event's, or when no match is found.
        /// It returns true after reporting and calling Destroy.
        /// </summary>
        private bool HandleParticipantEvent(string participantRemoteAddress, string aacParticipantId, BaseMessage sparkEvent, SparkResponseStatusType responseStatus)
        {
            IParticipant participant = null;
            if (IsObsolete)
            {
                return false;
            }

            // Once the participant has an id, matching is by id only; without one, matching falls
            // back to the remote address further down.
            if (!String.IsNullOrWhiteSpace(participantToAdd.AacParticipantId))
            {
                if (participantToAdd.AacParticipantIdEquals(aacParticipantId))
                {
                    participant = participantToAdd;
                }
                else
                {
                    return false;
                }
            }

            // Reached only for a participant with no id or a matching id. Any state other than
            // Connecting throws here instead of returning false.
            if (participantToAdd.ParticipationState != ParticipationState.Connecting)
            {
                // adding defensive state checking since chances are a duplicated response or event for same participant could be invoked.
                // As the fix is in its early stage and not much time to catch the root cause. so adding this.
                throw new InvalidOperationException(string.Format("Only Participant with Connecting state should be processed by this command.  Rgslid={0}", aacParticipantId));
            }

            if (participant == null)
            {
                // FindMatchingParticipantInToBeAddedList can only return participantToAdd itself,
                // so whichever path sets participant, it is the same object.
                participant = FindMatchingParticipantInToBeAddedList(participantRemoteAddress);
            }

            // The event's address and id are written onto the participant, so any later event for
            // it is matched through the id branch above.
            if (participant != null)
            {
                ((Participant)participant).ParticipantAddress = participantRemoteAddress;
                ((Participant)participant).AacParticipantId = aacParticipantId;
                logger.Write(TraceEventType.Information,
                    string.Format("Event received for Add participant into conference for participantId={0} in conferenceId={1}", aacParticipantId, conference.ConferenceId));

                // RequestResponse records the status the caller passed, while the handler below
                // gets a fixed status for each event type. For example, an update the caller
                // tagged AddParticipantUpdateEventSuccess is reported as
                // AddParticipantUpdateSuccess.
                CurrentRequest.RequestResponse = responseStatus;
                var entered = sparkEvent as ConferenceParticipantEnteredEvent;
                var updated = sparkEvent as ConferenceParticipantUpdatedEvent;
                var exited = sparkEvent as ConferenceParticipantExitedEvent;
                if (entered != null)
                {
                    CommandResponseHandler.HandleCommandRequestResponse(
                        new FlareAddParticipantResponse(conference, entered,
                            conference.GetParticipantReferenceToBeAdded(participant), SparkResponseStatusType.AddParticipantEnterSuccess));
                }
                else if (updated != null)
                {
                    CommandResponseHandler.HandleCommandRequestResponse(
                        new FlareAddParticipantResponse(conference, updated,
                            conference.GetParticipantReferenceToBeAdded(participant), SparkResponseStatusType.AddParticipantUpdateSuccess));
                }
                else if (exited != null)
                {
                    // An exit also clears the participant from the conference's to-be-added list,
                    // as the failed-response path does.
                    CommandResponseHandler.HandleCommandRequestResponse(new FlareAddParticipantResponse(conference,
                        exited, conference.GetParticipantReferenceToBeAdded(participant), SparkResponseStatusType.RemoveParticipantExitSuccess));
                    conference.HandleCommandRequestResponse(new CommandBaseResponse(participantToAdd,
                       SparkResponseStatusType.RemoveParticipantFromToBeAddedList));
                }

                // Destroy ends the command after reporting. The obsolete flag it sets makes any
                // further event return false at the top of this method.
                Destroy();
                return true;
            }
            return false;
        }

        /// <summary>
        /// find matching participant from the ToBeAdded Participant List
        /// </summary>
        /// <param name="participantAddress"></param>
        /// <returns></returns>
        private IParticipant FindMatchingParticipantInToBeAddedList(string participantAddress)
        {
            // The conference can return several participants for the same address. Only this
            // command's own participant instance, compared by reference and still Connecting, is
            // accepted, so another pending add to the same address is never picked.
            var participants = conference.GetAllMatchingParticipantsFromToBeAddedList(participantAddress);
            foreach (IParticipant participant in participants)
            {
                if (participant.ParticipationState == ParticipationState.Connecting && participant == this.participantToAdd)
                {
                    return participant;
                }
            }
            return null;
        }

    }
}
