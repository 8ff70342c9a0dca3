/*
 * Prism event that carries the library's OpenModulePayload under the FlarePolicy.Events namespace.
 */
using DalteRix.Client.Library.Events;
using Microsoft.Practices.Prism.Events;

namespace FlarePolicy.Events
{
    public class OpenModuleEvent : CompositePresentationEvent<OpenModulePayload>
    {
    }
}
