/*
 * Reverts a failed add-participant command on an AAC conference. Every participant still queued
 * for adding is moved to the participation state that the service derives from FailureReason, the
 * queue is then cleared, and the command is destroyed last. FailureReason is read inside the loop,
 * so it must be set before Execute runs.
 */
using System;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Service.Commands;
using Flare.SessionService.Service.Response;
using Flare.Framework.Enums;
using Flare.Framework.Base;
using Flare.SessionService.Service.Requests;
using SparkManager;
using Flare.Framework.Utility;
using Galdevia.UCA.Logger;

namespace Flare.SessionService.Service.Commands.MementoReverters
{
    internal class AddConferenceParticipantMementoReverter : BasicCommandMementoReverter
    {
        protected readonly AacConference conference;
        protected readonly IParticipant participantToAdd;
        internal String FailureReason { get; set; }
        
        internal AddConferenceParticipantMementoReverter(SessionService service, FlowMessage command, AacConference conference, IParticipant participantToAdd)
            : base(service, command)
        {
            this.conference = conference;
            this.participantToAdd = participantToAdd;
        }

        public override void Execute()
        {
            NotifyFailure();
            base.Execute();
        }

        private void NotifyFailure()
        {
            foreach (IParticipant participant in conference.ParticipantsToAdd)
            {
                service.ApplyNewParticipationState(conference, participant, service.TranslateAddParticipantFailureResponseCode(FailureReason));
            }
            
            // Cleared only after the loop, so the collection being enumerated is not changed
            // during the foreach.
            conference.RemoveAllParticipantToBeAdded();
        }
    }
}
