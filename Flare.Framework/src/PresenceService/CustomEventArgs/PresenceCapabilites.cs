/*
 * Value type of six flags, each saying whether one presence state should be shown.
 */
namespace Flare.PresenceService.CustomEventArgs
{
    public struct PresenceCapabilites
    {
        public bool ShowAvailableState;
        public bool ShowBusyState;
        public bool ShowAutomaticState;
        public bool ShowOfflineState;
        public bool ShowUnavailableState;
        public bool ShowOutOfOfficeState;
    }
}
