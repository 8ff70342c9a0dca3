/*
 * Prism event-aggregator event whose payload is a plain string.
 */
using Microsoft.Practices.Prism.Events;

namespace Flare.Framework.Events
{
    public class CloseModuleEvent : CompositePresentationEvent<string>
    {
    }
}
