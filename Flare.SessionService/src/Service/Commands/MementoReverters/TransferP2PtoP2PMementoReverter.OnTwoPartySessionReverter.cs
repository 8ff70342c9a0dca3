/*
 * Builds the undo step for a two-party transfer: the base reverter is given the transferee
 * session, both sessions are snapshotted when the reverter is constructed, and the session to
 * revert is looked up through the transferee's proxy each time it is read.
 */
using System.Diagnostics.CodeAnalysis;
using Flare.Framework.Interfaces.Memento;
using Flare.SessionService.Service.Mementos;
using RequestCollection = System.Collections.Generic.IEnumerable<Flare.Framework.Interfaces.Memento.IRequestMemento>;

namespace Flare.SessionService.Service.Commands.MementoReverters
{
    [ExcludeFromCodeCoverage]
    public class TransferP2PtoP2PMementoReverter : TwoPartySessionMementoReverter
    {
        private TwoPartySessionMemento transfereeMemento;
        private TwoPartySessionMemento transfereeTargetMemento;

        public TransferP2PtoP2PMementoReverter(ISessionService sessionService, TransferP2PtoP2PCommand transferFlow, TwoPartySession transfereeSession, TwoPartySession transferTargetSession)
            : base(sessionService, transferFlow, transfereeSession)
        {
            // The casts throw InvalidCastException if CreateMemento returns any other memento
            // type.
            this.transfereeMemento = (TwoPartySessionMemento)TwoPartySession.CreateMemento(transfereeSession);
            this.transfereeTargetMemento = (TwoPartySessionMemento)TwoPartySession.CreateMemento(transferTargetSession);
        }

        internal override RequestCollection GetRequestsForExecution()
        {
            // Returns whatever participant-update requests the inherited image yields; no other
            // kind of request is added here.
            return image.GetRequestsForParticipantUpdates();
        }

        protected override TwoPartySession CurrentSession
        {
            get
            {
                //transferFlow is always initiated for source session
                return (TwoPartySession)sessionService.GetCurrentSession(transferFlow.TransfereeSession.Proxy);
            }
        }
    }
}
