/*
 * Prism event-aggregator event whose payload, OpenModulePayload, carries only a module name.
 */
using Microsoft.Practices.Prism.Events;

namespace Flare.Framework.Events
{
    public class OpenModuleEvent : CompositePresentationEvent<OpenModulePayload>
    {
    }
    public class OpenModulePayload
    {
        public string ModuleName { set; get; }
    }
}
