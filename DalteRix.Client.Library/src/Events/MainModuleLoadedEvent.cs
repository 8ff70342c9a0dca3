using DalteRix.Client.Library.Module;
using Microsoft.Practices.Prism.Events;

namespace DalteRix.Client.Library.Events
{
    /// <summary>
    /// Published by the main view once it is loaded.
    /// </summary>
    public class MainModuleLoadedEvent : CompositePresentationEvent<ExtendedModuleInfo>
    {
    }
}
