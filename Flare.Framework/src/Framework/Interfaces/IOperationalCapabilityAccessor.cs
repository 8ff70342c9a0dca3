using FlarePolicy;

namespace Flare.Framework.Interfaces
{
    //use this interface to grant access to the operational capabilities protected object container
    /// <summary>
    /// An object which exposes the operational capabilities for use when enforcing / querying the respective 
    /// operational capabilities that are encapsulated in the object.
    /// </summary>
    public interface IOperationalCapabilityAccessor
    {
        /// <summary>
        /// Enabled state, attached data and the full capability object are separate queries on the
        /// same identifier.
        /// </summary>
        bool IsEnabled(FlareCapabilityIdentifier capabilityType);
        object GetData(FlareCapabilityIdentifier capabilityType);
        ICapability GetCapability(FlareCapabilityIdentifier capabilityType);
    }
}
