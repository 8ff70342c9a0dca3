using Microsoft.Practices.Prism.Events;

namespace DalteRix.Client.Library.Events
{
    /// <summary>
    /// Tells the service module the payload names that its services have changed.
    /// </summary>
    public class ServicesChangedEvent : CompositePresentationEvent<ConfigurationChangedPayload>
    {
    }
}
