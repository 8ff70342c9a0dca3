using Flare.SessionService.Interfaces;

namespace Flare.Framework.Interfaces
{
    /// <summary>
    /// A conference hosted by the communication manager (not by the engine's own conference bridge).
    /// </summary>
    public interface ICMConference : IFlareSession
    {
    }
}
