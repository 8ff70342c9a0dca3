using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;

namespace Flare.Framework.Commands.Response
{
    /// <summary>
    /// The outcome of an operation on two sessions (e.g. a merge), with both sessions.
    /// </summary>
    public class MultiSessionOperationResponse : CommandBaseResponse
    {
        public MultiSessionOperationResponse(object responseContext, SparkResponseStatusType responseType, IFlareSession sourceSession, IFlareSession targetSession)
            : base(responseContext, responseType)
        {
            this.SourceSession = sourceSession;
            this.TargetSession = targetSession;
        }

        public IFlareSession SourceSession { get; private set; }

        public IFlareSession TargetSession { get; private set; }
    }
}
