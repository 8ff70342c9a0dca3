/*
 * Value type carrying a single instant-messaging flag, ShowUpdateIMDate.
 */
namespace Flare.InstantMessage.CustomEventArgs
{
    public struct InstantMessageCapabilities
    {
        public bool ShowUpdateIMDate;
    }
}
