/*
 * Builds an IOperationalCapabilityUpdater from a capability owner, an event owner and an already
 * obtained capability collection.
 */
namespace Flare.Framework.Interfaces
{
    public interface IOperationalCapabilityUpdaterFactory
    {
        IOperationalCapabilityUpdater GetUpdator(object capabilityOwner, object capabilityEventOwner,
                                                 IOperationalCapabilityCollection operationalCapabilityCollection);
    }
}
