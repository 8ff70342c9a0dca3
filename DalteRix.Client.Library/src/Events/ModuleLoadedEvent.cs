using DalteRix.Client.Library.Module;
using Microsoft.Practices.Prism.Events;

namespace DalteRix.Client.Library.Events
{
    /// <summary>
    /// Published by a module once it has registered its types.
    /// </summary>
    public class ModuleLoadedEvent : CompositePresentationEvent<ExtendedModuleInfo>
    {
    }
}
