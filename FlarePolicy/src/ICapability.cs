/*
 * Describes one capability: its identifier, an enabled flag and attached data.
 */
using System;
using DalteRix.Client.Library;

namespace FlarePolicy
{
    public interface ICapability
    {
        FlareCapabilityIdentifier CapabilityId { get;}
        bool IsEnabled { get; set; }
        Object Data { get; set; }
    }
}
