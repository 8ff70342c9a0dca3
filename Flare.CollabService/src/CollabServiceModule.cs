using DalteRix.Client.Library.Module;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Flare.Framework.Interfaces;

namespace Flare.Services.CollabService.Service
{
    /// <summary>
    /// Registers the collaboration service in the container.
    /// </summary>
    public class CollabServiceModule : ServiceModule
    {
        public CollabServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        protected override void RegisterServices()
        {
            // One shared instance for the life of the container.
            Container.RegisterType<ICollabService, CollabService>(new ContainerControlledLifetimeManager());
        }
    }
}
