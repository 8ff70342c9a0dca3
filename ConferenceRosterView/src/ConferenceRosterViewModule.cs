/*
 * Registers the conference roster fan view and its view model with the Unity container and
 * announces the module as loaded. In the Fan application variant, it also places the fan view into
 * the "FanTabRegion". Initialize registers the types first and publishes second, so the types are
 * already in the container when subscribers receive ModuleLoadedEvent. The region registration
 * comes last and depends on the application variant resolved from the container.
 */
using System.Windows;
namespace ConferenceRosterView
{
    using DalteRix.Client.Library.Module;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;
    using ConferenceRosterView.Views;
    using ConferenceRosterView.ViewModels;
    using DalteRix.Client.Library.Events;
    using DalteRix.Client.Library;
    using Flare.Framework.Interfaces;
    using Flare.FlarePolicy.Enums;

    internal class ConferenceRosterViewModule : LaunchableModule, IModule
    {
        public ConferenceRosterViewModule(
            IUnityContainer container, 
            IRegionManager regionManager, 
            IEventAggregator eventAggregator, 
            IModuleCatalog moduleCatalog)
            : base(
                   container, 
                   regionManager, 
                   eventAggregator,
                   moduleCatalog)
        {
        }

        public void Initialize()
        {
            this.RegisterViewsAndServices();
            this.PublishModuleLoadedEvent();

            // The policy is resolved from the same container the module was built with. Any
            // variant other than Fan leaves the region without this view, although the types are
            // still registered.
            var flarePolicy = this.Container.Resolve<IFlarePolicy>();
            if (flarePolicy.ApplicationVariant == ApplicationVariant.Fan)
            {
                // The concrete view type is passed here, not the IConferenceRosterViewFan mapping
                // registered above.
                this.RegionManager.RegisterViewWithRegion("FanTabRegion", typeof(ConferenceRosterViewFan));
            }
        }

        protected override void RegisterViewsAndServices()
        {
            this.Container.RegisterType<IConferenceRosterViewFan, ConferenceRosterViewFan>();
            this.Container.RegisterType<IConferenceRosterViewModel, ConferenceRosterViewModel>();
        }

        protected override void PublishModuleLoadedEvent()
        {
            // Title and icon path are filled in on the shared module info before publishing, so
            // subscribers see them in the payload.
            base.ExtendedModuleInfo.Title = "Conference Roster Module";
            base.ExtendedModuleInfo.IconPath = string.Empty;
            this.EventAggregator.GetEvent<ModuleLoadedEvent>().Publish(base.ExtendedModuleInfo);
        }
    }
}
