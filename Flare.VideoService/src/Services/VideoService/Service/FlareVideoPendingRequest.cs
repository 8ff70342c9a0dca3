using Flare.SessionService.Interfaces;
using Flare.VideoService.Interfaces;

namespace Flare.Services.VideoService.Service
{
    /// <summary>
    /// A change-video request sent to the engine and not yet answered: the session it is for and
    /// what it asked.
    /// </summary>
    public class FlareVideoPendingRequest
    {
        public FlareVideoPendingRequest(IFlareSession pendingFlareSession, VideoRequestType pendingRequestType)
        {
            this.PendingFlareSession = pendingFlareSession;
            this.PendingRequestType = pendingRequestType;
        }

        public IFlareSession PendingFlareSession { get; private set; }

        public VideoRequestType PendingRequestType { get; private set; }
    }
}
