using Microsoft.Practices.Prism.Events;

namespace DalteRix.Client.Library.Events
{
    /// <summary>
    /// Opens the module the payload names.
    /// </summary>
    public class OpenModuleEvent : CompositePresentationEvent<OpenModulePayload>
    {
    }
}
