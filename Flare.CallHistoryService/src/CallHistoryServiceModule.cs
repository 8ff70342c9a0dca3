using DalteRix.Client.Library.Module;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Flare.CallHistoryService.Interfaces;

namespace Flare.CallHistoryService
{
    /// <summary>
    /// Registers the call history service in the container.
    /// </summary>
    public class CallHistoryServiceModule : ServiceModule
    {
        public CallHistoryServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        protected override void RegisterServices()
        {
            // One shared instance for the life of the container.
            Container.RegisterType<ICallHistoryService, CallHistoryService>(new ContainerControlledLifetimeManager());
        }
    }
}
