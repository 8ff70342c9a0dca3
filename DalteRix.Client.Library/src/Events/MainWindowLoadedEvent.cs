using DalteRix.Client.Library.Module;
using Microsoft.Practices.Prism.Events;

namespace DalteRix.Client.Library.Events
{
    /// <summary>
    /// Published by the main window once it is loaded.
    /// </summary>
    public class MainWindowLoadedEvent : CompositePresentationEvent<ExtendedModuleInfo>
    {
    }
}
