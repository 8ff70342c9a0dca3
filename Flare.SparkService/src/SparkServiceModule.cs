using DalteRix.Client.Library.Module;
using Flare.SparkService.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace Flare.SparkService
{
    /// <summary>
    /// Registers the Spark service, one shared instance for the container. The engine (IEngine) must be
    /// registered before the service is first resolved.
    /// </summary>
    public class SparkServiceModule : ServiceModule
    {
        public SparkServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        protected override void RegisterServices()
        {
            this.Container.RegisterType<ISparkService, Service.SparkService>(new ContainerControlledLifetimeManager());
        }
    }
}
