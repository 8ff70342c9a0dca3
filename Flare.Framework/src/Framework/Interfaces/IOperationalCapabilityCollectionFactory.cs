/*
 * Returns the IOperationalCapabilityCollection for a given capability owner object.
 */
namespace Flare.Framework.Interfaces
{
    public interface IOperationalCapabilityCollectionFactory
    {
        IOperationalCapabilityCollection GetCollection(object capabilityOwner);
    }
}
