using Framework.Configuration;
using Microsoft.Practices.Prism.Events;

namespace Flare.Framework.Events
{
    /// <summary>
    /// Upon loading a module, publish a ModuleLoadedEvent
    /// </summary>
    public class ModuleLoadedEvent : CompositePresentationEvent<ExtendedModuleInfo>
    {
    }
}
