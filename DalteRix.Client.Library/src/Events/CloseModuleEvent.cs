using Microsoft.Practices.Prism.Events;

namespace DalteRix.Client.Library.Events
{
    /// <summary>
    /// Closes the module the payload names.
    /// </summary>
    public class CloseModuleEvent : CompositePresentationEvent<CloseModulePayload>
    {
    }
}
