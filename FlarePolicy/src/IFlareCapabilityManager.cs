/*
 * Lets callers ask whether a capability is present or usable, and switch it on or off.
 */
using DalteRix.Client.Library;

namespace FlarePolicy
{
    public interface IFlareCapabilityManager
    {
        bool CanDo(FlareCapabilityIdentifier capabilityIdentifier);
        bool SetEnabled(FlareCapabilityIdentifier capabilityIdentifier ,bool capabilityEnabled);
        bool HasCapability(FlareCapabilityIdentifier capabilityIdentifier);
    }
}
