/*
 * Eight public bool flags in a value type. Because IContact exposes it as a property, assigning a
 * field directly on that property won't compile; assign back a whole modified copy.
 */
namespace Flare.AggregatedContactsService.CustomEventArgs
{
    public struct ContactCapabilities
    {
        public bool canEnableContactInformation;
        public bool canGetContactInformation;
        public bool canEnableAddContact;
        public bool canAddContact;
        public bool canEnableDeleteContact;
        public bool canDeleteContact;
        public bool CanDoVideo;
        public bool CanShowFederatedPresence;
    }
}
