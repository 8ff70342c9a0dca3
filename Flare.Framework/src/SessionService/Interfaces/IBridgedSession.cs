/*
 * Two-party session extended with an off-hook flag and an accept-response callback.
 */
using Flare.Framework.Base;

namespace Flare.SessionService.Interfaces
{
    public interface IBridgedSession : ITwoPartySession
    {
        bool IsOffHook { get; set; }
        void AcceptSessionResponseReceived();
    }
}
