using DalteRix.Client.Library.Events;
using DalteRix.Client.Library.Module;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Flare.CallHistoryService.Interfaces;

namespace Flare.CallHistoryService
{
    /// <summary>
    /// Registers the phone system's call history service (FlareModuleIdentifier.IPOfficeCallHistoryServiceModule) in the container
    /// when IPOfficePolicy names this module in a services change.
    /// </summary>
    public class IPOfficeCallHistoryServiceModule : ServiceModule
    {
        public IPOfficeCallHistoryServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        protected override void OnServicesChanged(ConfigurationChangedPayload payload)
        {
            // One shared instance for the life of the container.
            Container.RegisterType<ICallHistoryService, IPOfficeCallHistoryService>(new ContainerControlledLifetimeManager());
        }
    }
}
