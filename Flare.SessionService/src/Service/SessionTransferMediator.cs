/*
 * Holds the source and target FlareSession of a transfer, together with two flags fixed at
 * construction, and tells whether a connection ID belongs to either side. Creating a mediator also
 * sets ShouldHandleSessionChangedEvent on the target session to true.
 */
using Flare.SessionService.Interfaces;

namespace Flare.SessionService.Service
{
    internal class SessionTransferMediator
    {
        /// <summary>
        /// The fields are readonly, so a mediator keeps the same pair of sessions for its lifetime.
        /// </summary>
        private readonly FlareSession sourceSession;
        private readonly FlareSession targetSession;
        private readonly bool isRequestConferenceRelated;
        private readonly bool isTransferee;

        internal SessionTransferMediator(FlareSession sourceSession, FlareSession targetSession, bool isRequestConferenceRelated, bool isTransferee)
        {
            this.sourceSession = sourceSession;
            this.targetSession = targetSession;
            // This dereferences targetSession, so a null target throws here, while a null source
            // only fails later in IsTransferSourceSession.
            this.targetSession.ShouldHandleSessionChangedEvent = true;
            this.isRequestConferenceRelated = isRequestConferenceRelated;
            this.isTransferee = isTransferee;
        }

        internal FlareSession SourceSession
        {
            get { return this.sourceSession; }
        }
        internal FlareSession TargetSession
        {
            get { return this.targetSession; }
        }
        internal bool IsRequestConferenceRelated
        {
            get { return this.isRequestConferenceRelated; }
        }
        internal bool IsTransferee
        {
            get { return this.isTransferee; }
        }
        /// <summary>
        /// ConnectionId is read from the session on every call, so a later change to it is seen;
        /// for example, a source ConnectionId of 7 and an argument of 7 gives true.
        /// </summary>
        internal bool IsTransferSourceSession(int connectionId)
        {
            return (this.SourceSession.ConnectionId == connectionId);
        }
        internal bool IsTransferTargetSession(int connectionId)
        {
            return (this.TargetSession.ConnectionId == connectionId);
        }
    }
}
