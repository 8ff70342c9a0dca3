/*
 * Base reverter for moving a point-to-point session into a conference. It keeps the target
 * conference and the session as protected fields for the promote-flow subclass, and its own
 * Execute only destroys the command through the base class.
 */
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Commands;
using Flare.SessionService.Service.Requests;
using Flare.SessionService.Service.Response;

namespace Flare.SessionService.Service.Commands.MementoReverters
{
    internal class MergeP2PToConferenceMementoReverter : BasicCommandMementoReverter
    {
        protected readonly AacConference targetConference;
        protected readonly TwoPartySession p2pToPromote;

        internal MergeP2PToConferenceMementoReverter(SessionService service, FlowMessage command, AacConference targetConference, TwoPartySession p2pToPromote)
            : base(service, command)
        {
            this.targetConference = targetConference;
            this.p2pToPromote = p2pToPromote;
        }

        public override void Execute()
        {
            base.Execute();
        }
    }
}
