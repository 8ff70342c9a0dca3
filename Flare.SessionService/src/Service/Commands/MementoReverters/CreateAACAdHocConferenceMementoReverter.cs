/*
 * Reverter for a failed ad hoc AAC conference creation. Beyond the base behaviour it only keeps
 * the conference, which the promote-flow subclass reads for the pending participants. Its own
 * Execute just destroys the command.
 */
using Flare.SessionService.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Service.Commands;
using Flare.SessionService.Service.Response;
using Flare.Framework.Enums;
using Flare.Framework.Base;
using Flare.SessionService.Service.Requests;

namespace Flare.SessionService.Service.Commands.MementoReverters
{
    internal class CreateAACAdHocConferenceMementoReverter : BasicCommandMementoReverter
    {
        protected AacConference conference;

        internal CreateAACAdHocConferenceMementoReverter(SessionService service, FlowMessage command, AacConference conference)
            : base(service, command)
        {
            this.conference = conference;
        }

        public override void Execute()
        {
            base.Execute();
        }
    }
}
