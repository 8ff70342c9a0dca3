using DalteRix.Client.Library.Events;
using DalteRix.Client.Library.Module;
using DalteRix.Client.Modules.Contacts.ViewModels;
using DalteRix.Client.Modules.Contacts.Views;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;

namespace DalteRix.Client.Modules.Contacts
{
    /// <summary>
    /// The contacts fan as a launchable module (FlareModuleIdentifier.ContactsModule). Initialize
    /// registers the types before the loaded event is published; the first open adds the fan to
    /// "FanTabRegion", later opens reuse it.
    /// </summary>
    public class ContactsModule : LaunchableModule, IModule
    {
        private ContactFanView fan;

        public ContactsModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        public void Initialize()
        {
            this.RegisterViewsAndServices();
            this.PublishModuleLoadedEvent();
        }

        protected override void RegisterViewsAndServices()
        {
            this.Container.RegisterType<IContactFanViewModel, ContactFanViewModel>();
        }

        protected override void PublishModuleLoadedEvent()
        {
            this.ExtendedModuleInfo.Title = "Contacts Module";
            this.ExtendedModuleInfo.IconPath = string.Empty;
            this.EventAggregator.GetEvent<ModuleLoadedEvent>().Publish(this.ExtendedModuleInfo);
        }

        /// <summary>
        /// A reset detaches the old view model from the services and gives the fan a freshly
        /// resolved one, which attaches to the services current at that time.
        /// </summary>
        protected override void OnOpen(OpenModulePayload payload)
        {
            var region = this.RegionManager.Regions["FanTabRegion"];
            if (this.fan == null)
            {
                this.fan = this.Container.Resolve<ContactFanView>();
                region.Add(this.fan);
            }
            else if (payload.ShouldReset)
            {
                this.fan.ContactFanViewModel.Reset();
                this.fan.UnRegisteredEvents();
                this.fan.ContactFanViewModel = this.Container.Resolve<IContactFanViewModel>();
                this.fan.RegisteredEvents();
            }
        }
    }
}
