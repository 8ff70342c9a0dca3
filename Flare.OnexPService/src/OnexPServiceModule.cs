using DalteRix.Client.Library.Events;
using DalteRix.Client.Library.Module;
using Flare.OnexPService.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace Flare.OnexPService
{
    /// <summary>
    /// Registers the adapter service, one shared instance for the container, and starts it when
    /// IPOfficePolicy names this module in a services change.
    /// </summary>
    public class OnexPServiceModule : ServiceModule
    {
        public OnexPServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        protected override void RegisterServices()
        {
            this.Container.RegisterType<IAdapterService, Service.AdapterService>(new ContainerControlledLifetimeManager());
        }

        protected override void OnServicesChanged(ConfigurationChangedPayload payload)
        {
            this.Container.Resolve<IAdapterService>().Start();
        }
    }
}
