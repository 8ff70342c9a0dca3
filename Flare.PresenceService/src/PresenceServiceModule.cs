using DalteRix.Client.Library.Module;
using Flare.PresenceService.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace Flare.PresenceService
{
    /// <summary>
    /// Registers the presence service, one shared instance for the container. The engine (IEngine) must be
    /// registered before the service is first resolved.
    /// </summary>
    public class PresenceServiceModule : ServiceModule
    {
        public PresenceServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        protected override void RegisterServices()
        {
            this.Container.RegisterType<IPresenceService, Service.PresenceService>(new ContainerControlledLifetimeManager());
        }
    }
}
