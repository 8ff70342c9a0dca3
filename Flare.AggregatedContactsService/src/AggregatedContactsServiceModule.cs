namespace Flare.AggregatedContactsService
{
    using DalteRix.Client.Library.Events;
    using DalteRix.Client.Library.Module;
    using Flare.AggregatedContactsService.Interfaces;
    using Flare.AggregatedContactsService.Service;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// Registers the contacts cache, the contact retrieval coordinator and the contacts service, one shared
    /// instance each. A services change naming this module (back from IPOfficePolicy) puts a new
    /// contacts service of this kind in place.
    /// </summary>
    public class AggregatedContactsServiceModule : ServiceModule
    {
        public AggregatedContactsServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        protected override void RegisterServices()
        {
            this.Container.RegisterType<IContactsCache, ContactsCache>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<IContactRetrievalCoordinator, ContactRetrievalCoordinator>(new ContainerControlledLifetimeManager());
            this.Container.RegisterType<IAggregatedContactsService, AggregatedContactsService>(new ContainerControlledLifetimeManager());
        }

        protected override void OnServicesChanged(ConfigurationChangedPayload payload)
        {
            this.Container.RegisterType<IAggregatedContactsService, AggregatedContactsService>(new ContainerControlledLifetimeManager());
        }
    }
}
