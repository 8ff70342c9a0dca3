/*
 * Drives one participant-type change (moderator, participant or presenter) in a conference through
 * its Spark response and the confirming participant-updated event. The constructor builds the
 * ParticipantModeChangeRequest that becomes CurrentRequest. HandleResponse reports success while
 * keeping the request associated, or reports failure and unassociates it. HandleEvent completes a
 * change when an update for the same conference and participant carries the field that matches the
 * requested mode. It then unassociates the request and notifies both the SessionService and the
 * CommandResponseHandler.
 */
using System.Collections.Generic;

using Galdevia.UCA.Logger;

using SparkManager;

using Flare.Framework.Interfaces;
using Flare.Framework.Base;
using Flare.SessionService.Interfaces;
using Flare.SessionService;
using Flare.SessionService.Service.Response;

using System.Diagnostics;

namespace Flare.SessionService
{
    internal class ParticipantModeChangeCommand : FlowMessage
    {
        /// <summary>
        /// Concrete conference obtained by the constructor cast. Its ConferenceId filters events
        /// and routing, and the object is passed to every SparkResponseReceived call.
        /// </summary>
        private readonly AacConference conference;

        /// <summary>
        /// The cast throws InvalidCastException if conference is not an AacConference.
        /// </summary>
        internal ParticipantModeChangeCommand(SessionService service, ICommandResponseHandler commandResponseHandler, IAacConference conference, string engineParticipantId, ConferenceParticipantType.TYPE participantType, ILogger logger) : base(logger)
        {
            this.conference = (AacConference)conference;
            this.Service = service;
            this.CommandResponseHandler = commandResponseHandler;
            this.CurrentRequest = new ParticipantModeChangeRequest(this, conference.ConferenceId, engineParticipantId, participantType);
        }

        internal override void HandleResponse(BaseResponse response)
        {
            // Other response types are ignored.
            if (response is ChangeParticipantTypeResponse)
            {
                ChangeParticipantTypeResponse participantTypeResponse = response as ChangeParticipantTypeResponse;
                // A response carrying a different request id belongs to another command and is
                // dropped.
                if (CurrentRequest.SparkMessage.requestId != response.requestId) return;
                if((int)ReturnCode.RC_IN_PROGRESS == response.statusCode) return; //no need to do anything since event is pending; wait till event is received or time out;

                // Keyed by the participant id from the response; each branch adds exactly one
                // entry.
                Dictionary<object, Framework.Enums.SparkResponseStatusType> dict = new Dictionary<object, Framework.Enums.SparkResponseStatusType>();
                if ((int)ReturnCode.RC_SUCCESS == response.statusCode)
                {
                        logger.Write(TraceEventType.Information, string.Format("Response Success for Participant mode change command for participantId={0} in conferenceId={1}", participantTypeResponse.participantId, this.conference.ConferenceId));
                        // Success does not unassociate the request; it stays open until
                        // HandleEvent sees the confirming update.
                        CurrentRequest.RequestResponse = Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_PARTICIPANT_MODE_CHANGED;
                        dict.Add(participantTypeResponse.participantId, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_PARTICIPANT_MODE_CHANGED);
                        this.Service.SparkResponseReceived(this.conference, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_PARTICIPANT_MODE_CHANGED, dict); 

                        }
                 else
                 {    
                        logger.Write(TraceEventType.Information, string.Format("Response Failed for Participant mode change command for participantId={0} in conferenceId={1}", participantTypeResponse.participantId, this.conference.ConferenceId)); 
                        CurrentRequest.RequestResponse = Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_PARTICIPANT_MODE_CHANGE_FAILED;
                        // Failure unassociates the request before the service is notified.
                        SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                        dict.Add(participantTypeResponse.participantId, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_PARTICIPANT_MODE_CHANGE_FAILED);
                        this.Service.SparkResponseReceived(this.conference, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_PARTICIPANT_MODE_CHANGE_FAILED, dict);
                 }
            }
        }

        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            if (this.IsObsolete) return false;

            ConferenceParticipantUpdatedEvent participantUpdatedEvent = incomingEvent as ConferenceParticipantUpdatedEvent;
            if (participantUpdatedEvent != null)
            {
                // The participant id and mode are read back from the Spark message held in
                // CurrentRequest, so they are the values that were sent.
                ChangeParticipantTypeRequest request = this.CurrentRequest.SparkMessage as ChangeParticipantTypeRequest;

                if (this.conference.ConferenceId != participantUpdatedEvent.conferenceId) return false;
                
                // Updates for other participants in the same conference are not handled by this
                // command.
                if (request.participantId != participantUpdatedEvent.participant.participantId) return false;

                Dictionary<object, Framework.Enums.SparkResponseStatusType> dict = new Dictionary<object, Framework.Enums.SparkResponseStatusType>();

                // Promoting to moderator and demoting to participant both complete on any update
                // whose moderator field is present; the field's value is not checked.
                if (participantUpdatedEvent.participant.participantModeratorSpecified && 
                    (request.participationMode == ConferenceParticipantType.TYPE.MODERATOR || 
                    request.participationMode == ConferenceParticipantType.TYPE.PARTICIPANT))
                {
                    logger.Write(TraceEventType.Information, string.Format("Event received for Promote to moderator or Demote from moderator for participantId={0} in conferenceId={1}",participantUpdatedEvent.participant.participantId,this.conference.ConferenceId));
                        
                    CurrentRequest.RequestResponse = Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MODERATOR_CHANGED;
                    // The request is unassociated first, and then the service and the response
                    // handler are notified. Both branches use this order.
                    SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                    dict.Add(participantUpdatedEvent.participant.participantId, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MODERATOR_CHANGED);
                    this.Service.SparkResponseReceived(this.conference, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MODERATOR_CHANGED, dict);   
                    
                    // now send request status to UI
                    this.CommandResponseHandler.HandleCommandRequestResponse(new FlareAddParticipantResponse(this.conference,
                                                                                                             participantUpdatedEvent,
                                                                                                             this.conference.GetParticipantByAacParticipantId(participantUpdatedEvent.participant.participantId),
                                                                                                             Framework.Enums.SparkResponseStatusType.ADD_PARTICIPANT_INPROGRESS));
                                                                                                         
                    return true;
                }

                // A presenter request completes only on an update carrying the presenter field.
                // The status reported is still CONFERENCE_PARTICIPANT_MODERATOR_CHANGED.
                if(request.participationMode == ConferenceParticipantType.TYPE.PRESENTER &&
                    participantUpdatedEvent.participant.isPresenterSpecified)
                {
                    logger.Write(TraceEventType.Information, string.Format("Event received for Promote to presenter for participantId={0} in conferenceId={1}",participantUpdatedEvent.participant.participantId,this.conference.ConferenceId ));

                    CurrentRequest.RequestResponse = Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MODERATOR_CHANGED;
                    SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                    dict.Add(participantUpdatedEvent.participant.participantId, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MODERATOR_CHANGED);
                    this.Service.SparkResponseReceived(this.conference, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MODERATOR_CHANGED, dict);   
                   
                    // now send request status to UI
                    this.CommandResponseHandler.HandleCommandRequestResponse(new FlareAddParticipantResponse(this.conference,
                                                                                                             participantUpdatedEvent,
                                                                                                             this.conference.GetParticipantByAacParticipantId(participantUpdatedEvent.participant.participantId),
                                                                                                             Framework.Enums.SparkResponseStatusType.ADD_PARTICIPANT_INPROGRESS));
                    return true;
                }
               
            }

            // Any other mode, or an update without the matching field, is left unhandled and the
            // request stays open.
            return false;
        }

        /// <summary>
        /// Matches on conference id alone.
        /// </summary>
        internal override bool IsApplicableToSession(int conferenceId)
        {
            return this.conference.ConferenceId == conferenceId;
        }
    }
}
