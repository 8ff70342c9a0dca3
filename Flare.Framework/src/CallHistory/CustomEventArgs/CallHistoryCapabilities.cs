/*
 * A class, not a struct, so every holder shares one flag object.
 */
namespace Flare.CallHistory.CustomEventArgs
{
    public class CallHistoryCapabilities
    {
        public bool CanShowNumberOfCalls;
    }
}
