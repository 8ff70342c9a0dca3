/*
 * Registers the configuration service when the module's services are registered, mapping
 * IConfigurationService to Service.ConfigurationService.
 */
using DalteRix.Client.Library.Module;
using Flare.ConfigurationService.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace Flare.ConfigurationService
{
    /// <summary>
    /// Registers the configuration service, one shared instance for the container.
    /// </summary>
    public class ConfigurationServiceModule : ServiceModule
    {
        public ConfigurationServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        protected override void RegisterServices()
        {
            // ContainerControlledLifetimeManager keeps the first instance the container builds and
            // returns it on every later resolve; without it each resolve would create a new one.
            this.Container.RegisterType<IConfigurationService, Service.ConfigurationService>(new ContainerControlledLifetimeManager());
        }
    }
}
