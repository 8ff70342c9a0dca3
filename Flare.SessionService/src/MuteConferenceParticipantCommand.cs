/*
 * Tracks one mute request against a conference from the Spark response through to the
 * per-participant update events. The constructor builds a single MuteConferenceParticipantRequest
 * and registers each engine participant id in a map that points at it. HandleResponse reacts to
 * the matching MuteParticipantResponse. HandleEvent removes participants from the map as their
 * mute updates arrive, and when the map empties UpdateParticipantMuteProgressStatus reports
 * completion and unassociates the request. Outcomes reach the SessionService as a dictionary keyed
 * by the conference when the Spark message lists no participant ids, and by each participant id
 * otherwise.
 */
using System.Collections.Generic;

using Galdevia.UCA.Logger;

using SparkManager;

using Flare.Framework.Base;
using Flare.Framework.Interfaces;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Response;


namespace Flare.SessionService
{
    internal class MuteConferenceParticipantCommand : FlowMessage
    {
        /// <summary>
        /// Concrete conference obtained by the constructor cast. Its ConferenceId filters
        /// responses, events and routing, and for whole-conference results the object itself is the
        /// dictionary key.
        /// </summary>
        private readonly AacConference conference;

        /// <summary>
        /// Participants still waiting for their mute event, all pointing at the same request.
        /// Entries are only removed, never added after construction, and the map reaching zero is
        /// what triggers MUTE_COMPLETED.
        /// </summary>
        private readonly Dictionary<string, MuteConferenceParticipantRequest> participantIdToMuteRequestMap;

        /// <summary>
        /// Throws InvalidCastException if conference is not an AacConference. Dictionary.Add throws
        /// ArgumentException if engineParticipantIds holds a duplicate id. An empty array leaves
        /// the map empty, so HandleEvent never matches a participant and never reaches completion.
        /// </summary>
        internal MuteConferenceParticipantCommand(SessionService service, ICommandResponseHandler commandResponseHandler, IAacConference conference, string[] engineParticipantIds, bool doEnableMute, ILogger logger)
            : base(logger)
        {
            this.Service = service;
            this.CommandResponseHandler = commandResponseHandler;
            this.conference = (AacConference)conference;
            this.participantIdToMuteRequestMap = new Dictionary<string, MuteConferenceParticipantRequest>();

            MuteConferenceParticipantRequest request = new MuteConferenceParticipantRequest(this, conference.ConferenceId, engineParticipantIds, doEnableMute);
            // Stored on the base class; its SparkMessage.requestId is what incoming responses are
            // compared against.
            this.CurrentRequest = request;
            foreach (string participantId in engineParticipantIds)
            {
                this.participantIdToMuteRequestMap.Add(participantId, request);
            }
        }

        internal override void HandleResponse(BaseResponse response)
        {

               // Any other response type is ignored.
               if (response is MuteParticipantResponse) 
               {
                   // A response carrying a different request id belongs to another command and is
                   // dropped.
                   if (CurrentRequest.SparkMessage.requestId != response.requestId) return;
                   if((int)ReturnCode.RC_IN_PROGRESS == response.statusCode) return; //no need to do anything since event is pending; wait till event is received or time out;

                   // Keyed by object so that it can hold either the conference itself or
                   // participant id strings.
                   var dict = new Dictionary<object, Framework.Enums.SparkResponseStatusType>();

                   if ((int)ReturnCode.RC_SUCCESS == response.statusCode)
                   {
                       this.CurrentRequest.RequestResponse = Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MUTED;

                       // An empty participantIds list on the Spark message marks a
                       // whole-conference mute, so a single entry keyed by the conference is
                       // reported instead of per-participant entries.
                       if ((this.CurrentRequest.SparkMessage as MuteParticipantRequest).participantIds.Length == 0)
                       {
                           this.logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Response Success for Mute conference for conferenceId={0}", this.conference.ConferenceId));
                           dict.Add(this.conference, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MUTED);
                       }
                       else
                       {
                           foreach (string participantId in (this.CurrentRequest.SparkMessage as MuteParticipantRequest).participantIds)
                           {
                               this.logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Response Success for Mute participantId={0} in conferenceId={1}", participantId, this.conference.ConferenceId));
                               dict.Add(participantId, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MUTED);
                           }
                       }
                       // When the Spark message lists participants, success leaves the request
                       // associated and completion comes later from HandleEvent. For example, with
                       // ids a and b both are reported MUTED here, and MUTE_COMPLETED follows once
                       // both events have arrived.
                       this.Service.SparkResponseReceived(this.conference, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MUTED, dict);
                   }
                   else
                   {
                       this.CurrentRequest.RequestResponse = Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MUTE_FAILED;
                       if ((this.CurrentRequest.SparkMessage as MuteParticipantRequest).participantIds.Length == 0)
                       {
                           this.logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Response Failed for Mute conference for conferenceId={0}", this.conference.ConferenceId));
                           dict.Add(this.conference, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MUTE_FAILED);
                       }
                       else
                       {
                           foreach (string participantId in (this.CurrentRequest.SparkMessage as MuteParticipantRequest).participantIds)
                           {
                               this.logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Response Failed for Mute participantId={0} in conferenceId={1}", participantId, this.conference.ConferenceId));
                               dict.Add(participantId, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MUTE_FAILED);
                           }
                       }
                       // Failure unassociates the request from its request id before the service
                       // is notified.
                       this.SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                       this.Service.SparkResponseReceived(this.conference, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MUTE_FAILED, dict);
                   }

                   // A whole-conference mute finishes here after either outcome instead of waiting
                   // for the map to empty.
                   if ((this.CurrentRequest.SparkMessage as MuteParticipantRequest).participantIds.Length == 0)
                   {
                       this.SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                   }
               }
            
        }

        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            // An obsolete command ignores every event and reports it as not handled.
            if (this.IsObsolete) return false;

            ConferenceParticipantUpdatedEvent participantUpdatedEvent = incomingEvent as ConferenceParticipantUpdatedEvent;
            if (participantUpdatedEvent != null)
            {
                if (this.conference.ConferenceId != participantUpdatedEvent.conferenceId) return false;
                // Participants not in the map are not handled. This includes a participant already
                // removed by an earlier event, so a repeated update returns false.
                if (!this.participantIdToMuteRequestMap.ContainsKey(participantUpdatedEvent.participant.participantId)) return false;
                // Only the presence of the audio-muted field is checked, not its value, so any
                // update that carries it counts as confirmation.
                if(participantUpdatedEvent.participant.participantAudioMutedSpecified)
                {
                    this.logger.Write(System.Diagnostics.TraceEventType.Information, string.Format("Event received for Mute participantId={0} command for conferenceId={1}",participantUpdatedEvent.participant.participantId, this.conference.ConferenceId)); 
                    // This can finish the whole request, including unassociating it, before the UI
                    // response below is posted.
                    this.UpdateParticipantMuteProgressStatus(participantUpdatedEvent.participant.participantId, Framework.Enums.SparkResponseStatusType.SUCCESS);

                    // post response
                    this.CommandResponseHandler.HandleCommandRequestResponse(new FlareAddParticipantResponse(this.conference,
                                                                                                             participantUpdatedEvent,
                                                                                                             this.conference.GetParticipantByAacParticipantId(participantUpdatedEvent.participant.participantId),
                                                                                                             Framework.Enums.SparkResponseStatusType.ADD_PARTICIPANT_INPROGRESS));
                    return true;
                }
               
            }

            return false;
        }

        /// <summary>
        /// Matches on conference id alone; which participants are still pending is not considered.
        /// </summary>
        internal override bool IsApplicableToSession(int conferenceId)
        {
            return this.conference.ConferenceId == conferenceId;
        }

        private void UpdateParticipantMuteProgressStatus(string participantId, Framework.Enums.SparkResponseStatusType status)
        {
            // The guard leaves the map and the request untouched for an unknown or already-removed
            // id.
            if (this.participantIdToMuteRequestMap.ContainsKey(participantId))
            {
                switch (status)
                {
                    case Framework.Enums.SparkResponseStatusType.SUCCESS:
                        this.participantIdToMuteRequestMap.Remove(participantId);
                        // Count zero means every id registered in the constructor has confirmed.
                        // With ids a and b, the count is 1 after a's event and 0 after b's, so
                        // completion fires exactly once.
                        if (0 == this.participantIdToMuteRequestMap.Count)
                        {
                            this.CurrentRequest.RequestResponse = Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MUTE_COMPLETED;
                            // The request is unassociated before SparkResponseReceived, the same
                            // order as the failure path in HandleResponse.
                            this.SendRequestProcessUpdateNotification(CurrentRequest.SparkMessage.requestId, FlowMessageUpdateType.UnassociateWithOldRequestId);
                            Dictionary<object, Framework.Enums.SparkResponseStatusType> dict = new Dictionary<object, Framework.Enums.SparkResponseStatusType>();
                            // The completion dictionary is built from the Spark message's
                            // participantIds, not from the map, which is empty by now.
                            if ((this.CurrentRequest.SparkMessage as MuteParticipantRequest).participantIds.Length == 0)
                            {
                                dict.Add(this.conference, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MUTE_COMPLETED);
                            }
                            else
                            {
                                foreach (string pId in ((MuteParticipantRequest)this.CurrentRequest.SparkMessage).participantIds)
                                {
                                    dict.Add(pId, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MUTE_COMPLETED);
                                }
                            }
                            this.Service.SparkResponseReceived(this.conference, Framework.Enums.SparkResponseStatusType.CONFERENCE_PARTICIPANT_MUTE_COMPLETED, dict);
                        }
                        break;
                    case Framework.Enums.SparkResponseStatusType.FAILED:
                        // don't handle mute failed, since request timeout will clean this up
                        break;
                }
            }
        }

    }
}
