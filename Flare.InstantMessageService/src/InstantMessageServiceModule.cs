using DalteRix.Client.Library.Module;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Flare.InstantMessage.Interfaces;

namespace Flare.InstantMessageService
{
    /// <summary>
    /// Registers the instant message service in the container.
    /// </summary>
    public class InstantMessageServiceModule : ServiceModule
    {
        public InstantMessageServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        protected override void RegisterServices()
        {
            // One shared instance for the life of the container.
            Container.RegisterType<IInstantMessageService, InstantMessageService>(new ContainerControlledLifetimeManager());
        }
    }
}
