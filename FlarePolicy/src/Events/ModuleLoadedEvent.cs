/*
 * Prism event whose payload is this namespace's ExtendedModuleInfo, not the library type.
 */
using Microsoft.Practices.Prism.Events;
using FlarePolicy.Configuration;

namespace FlarePolicy.Events
{
    public class ModuleLoadedEvent : CompositePresentationEvent<ExtendedModuleInfo>
    {
    }
}
