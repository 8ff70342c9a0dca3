/*
 * Registers the fan view and its view model with the container, then announces the module as
 * loaded. On open it adds one fan view to the "FanTabRegion" and reuses it on later opens. When
 * the open payload asks for a reset, it resets the fan's model and has both that model and the
 * window manager fetch the service again.
 */
namespace InstantMessageView
{
    using DalteRix.Client.Library.Module;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;
#pragma warning disable 1591

    public class InstantMessageFanModule : LaunchableModule, IModule
    {
        /// <summary>
        /// Stays null until the first OnOpen, which resolves the fan and adds it to the region;
        /// later opens skip that step, so the region never gets a second copy.
        /// </summary>
        private InstantMessageView.Views.IInstantMessageFan fan;

        public InstantMessageFanModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog) :
            base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        public void Initialize()
        {
            this.RegisterViewsAndServices();
            this.PublishModuleLoadedEvent();
        }

        protected override void RegisterViewsAndServices()
        {
            this.Container.RegisterType<InstantMessageView.Views.IInstantMessageFan, InstantMessageView.Views.InstantMessageFan>();
            this.Container.RegisterType<InstantMessageView.ViewModels.IInstantMessageFanViewModel, InstantMessageView.ViewModels.InstantMessageFanViewModel>();
        }

        protected override void OnClose(DalteRix.Client.Library.Events.CloseModulePayload payload)
        {
        }

        protected override void OnOpen(DalteRix.Client.Library.Events.OpenModulePayload payload)
        {
            // The region is looked up by name before the null check, so every open needs this
            // region to exist.
            var region = this.RegionManager.Regions["FanTabRegion"];

            if (fan == null)
            {
                this.fan = this.Container.Resolve<InstantMessageView.Views.IInstantMessageFan>();
                region.Add(this.fan);
            }

            if (payload.ShouldReset)
            {
                this.fan.Model.Reset();
                this.fan.Model.SetService();

                // Resolved from the container on each reset; its SetService drops its handlers
                // from the old service and subscribes them to the service the locator now returns.
                Flare.InstantMessage.Interfaces.IInstantMessageWindowManager imWindowManager = this.Container.Resolve<Flare.InstantMessage.Interfaces.IInstantMessageWindowManager>();
                imWindowManager.SetService();
            }
        }

        protected override void PublishModuleLoadedEvent()
        {
            this.ExtendedModuleInfo.Title = "Instant Message Module";
            this.ExtendedModuleInfo.IconPath = string.Empty;
            this.EventAggregator.GetEvent<DalteRix.Client.Library.Events.ModuleLoadedEvent>().Publish(this.ExtendedModuleInfo);
        }
    }
#pragma warning restore 1591
}
