namespace Flare.AggregatedContactsService
{
    using DalteRix.Client.Library.Events;
    using DalteRix.Client.Library.Module;
    using Flare.AggregatedContactsService.Interfaces;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Prism.Regions;

    /// <summary>
    /// Puts the IPOfficeAggregatedContactService in place of the contacts service when IPOfficePolicy
    /// names this module in a services change.
    /// </summary>
    public class IPOfficeAggregatedContactsServiceModule : ServiceModule
    {
        public IPOfficeAggregatedContactsServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        protected override void OnServicesChanged(ConfigurationChangedPayload payload)
        {
            this.Container.RegisterType<IAggregatedContactsService, IPOfficeAggregatedContactService>(new ContainerControlledLifetimeManager());
        }
    }
}
