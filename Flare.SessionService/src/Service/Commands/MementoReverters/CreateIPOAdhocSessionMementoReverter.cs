/*
 * Rolls back a failed ad hoc session creation that involves two or three point-to-point sessions.
 * For each session every participant is set FAILED and then the session is set ENDED; the third
 * session is handled only when one was given. A single CREATE_ADHOC_SESSION_FAILED response is
 * then raised against toSession. Execute does not call base.Execute, so this reverter does not
 * destroy the command.
 */
using System.Collections.Generic;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Service.Commands;
using Flare.SessionService.Service.Response;
using Flare.Framework.Enums;
using Flare.Framework.Base;
using Flare.SessionService.Service.Requests;

namespace Flare.SessionService.Service.Commands.MementoReverters
{
    internal class CreateIPOAdhocSessionMementoReverter : BasicCommandMementoReverter
    {
        private readonly ITwoPartySession fromSession;
        private readonly ITwoPartySession toSession;
        private readonly ITwoPartySession thirdSession;

        internal CreateIPOAdhocSessionMementoReverter(SessionService service, FlowMessage command, ITwoPartySession fromSession, ITwoPartySession toSession, ITwoPartySession thirdSession)
            : base(service, command)
        {
            this.fromSession = fromSession;
            this.toSession = toSession;
            // A null thirdSession leaves the field null, which NotifyFailure checks to skip the
            // third session.
            if (thirdSession != null)
            {
                this.thirdSession = thirdSession;
            }
        }

        public override void Execute()
        {
            NotifyFailure();
        }

        private void NotifyFailure()
        {
            foreach (IParticipant participant in fromSession.Participants)
            {
                service.ApplyNewParticipationState(fromSession, participant, ParticipationState.FAILED);
            }

            // Within each session the participants are failed before the session itself is ended.
            service.ChangeState(fromSession, SessionState.ENDED);

            foreach (IParticipant participant in toSession.Participants)
            {
                service.ApplyNewParticipationState(toSession, participant, ParticipationState.FAILED);
            }

            service.ChangeState(toSession, SessionState.ENDED);

            if (thirdSession != null)
            {
                foreach (IParticipant participant in thirdSession.Participants)
                {
                    service.ApplyNewParticipationState(thirdSession, participant, ParticipationState.FAILED);
                }

                service.ChangeState(thirdSession, SessionState.ENDED);
            }

            // Notify UI that create ipo session event failed
            Dictionary<object, SparkResponseStatusType> responseObject = new Dictionary<object, SparkResponseStatusType>();
            // The failure is reported once, against toSession, even though fromSession and any
            // third session were also ended.
            service.SparkResponseReceived(toSession, SparkResponseStatusType.CREATE_ADHOC_SESSION_FAILED, responseObject);
        }
    }
}
