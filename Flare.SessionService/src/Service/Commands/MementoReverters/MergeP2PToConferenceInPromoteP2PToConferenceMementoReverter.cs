/*
 * Rolls back the move of a point-to-point session into its conference during a promote flow. If
 * HasP2PSessionEnded is set, the service handles the session as ended during the merge. Otherwise
 * it restores the session and ends the cached conference, passing doGenerateFailureNotify along.
 * Either way a SESSION_MERGED_BUT_FAILED_TO_RESUME response follows, and then the base chain
 * destroys the command.
 */
namespace Flare.SessionService.Service.Commands.MementoReverters
{
    using System.Collections.Generic;
    using Flare.Framework.Base;
    using Flare.Framework.Enums;
    using Flare.SessionService.Enums;
    using Flare.SessionService.Interfaces;
    using Flare.SessionService.Service.Commands;
    using Flare.SessionService.Service.Requests;
    using Flare.SessionService.Service.Response;

    internal class MergeP2PToConferenceInPromoteP2PToConferenceMementoReverter : MergeP2PToConferenceMementoReverter
    {
        /// <summary>
        /// Forwarded only to the restore call; it is not consulted when the session has already
        /// ended.
        /// </summary>
        private readonly bool doGenerateFailureNotify;

        internal bool HasP2PSessionEnded { get; set; }

        internal MergeP2PToConferenceInPromoteP2PToConferenceMementoReverter(SessionService service, FlowMessage command, AacConference targetConference, TwoPartySession p2pToPromote, bool doGenerateFailureNotify)
            : base(service, command, targetConference, p2pToPromote)
        {
            this.doGenerateFailureNotify = doGenerateFailureNotify;
        }

        public override void Execute()
        {
            NotifyFailure();
            base.Execute();
        }

        private void NotifyFailure()
        {
            if (HasP2PSessionEnded)
            {
                service.ProcessSessionEndedDuringMerge(targetConference, p2pToPromote, true);
            }
            else
            {
                service.RestoreP2PFromMoveToConferenceAndEndCachedConference(targetConference, p2pToPromote, doGenerateFailureNotify);
            }

            Dictionary<object, SparkResponseStatusType> responseObject = new Dictionary<object, SparkResponseStatusType>();
            service.SparkResponseReceived(p2pToPromote, SparkResponseStatusType.SESSION_MERGED_BUT_FAILED_TO_RESUME, responseObject);
        }
    }
}
