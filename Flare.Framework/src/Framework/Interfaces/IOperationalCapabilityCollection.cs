using System.Collections.Generic;
using FlarePolicy;

namespace Flare.Framework.Interfaces
{
    /// <summary>
    /// Provides a way to retrieve a collection of indivdual IOperationalCapabilities.
    /// Essentially this class acts as a lookup table for the current IOperationalCapabilities 
    /// that are assiciated with the given client.
    /// </summary>
    public interface IOperationalCapabilityCollection
    {
        /// <summary>
        /// Same lookups as IOperationalCapabilityAccessor, plus the list of identifiers this
        /// collection manages.
        /// </summary>
        bool IsEnabled(FlareCapabilityIdentifier capabilityType);
        object GetData(FlareCapabilityIdentifier capabilityType);
        ICapability GetCapability(FlareCapabilityIdentifier capabilityType);
        /// <summary>
        /// Lists every capability identifier held here, for callers that must visit all of them.
        /// </summary>
        IList<FlareCapabilityIdentifier> GetAllManagedCapabilityTypes();
    }
}
