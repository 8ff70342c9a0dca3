/*
 * Registers the call history fan view and its view model with the Unity container, then announces
 * the module through a ModuleLoadedEvent carrying its title and icon path. When opened, it keeps a
 * single fan view in the "FanTabRegion": the first open resolves and adds it, and later opens with
 * a reset request give that same view a fresh view model.
 */
using DalteRix.Client.Library.Events;
using DalteRix.Client.Library.Module;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using CallHistoryView.Views;
using CallHistoryView.ViewModels;
using Microsoft.Practices.Unity;

namespace CallHistoryView
{
    class CallHistoryModule :LaunchableModule, IModule
    {
        public CallHistoryModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        { }

        #region IModule Members

        public void Initialize()
        {
            // Types are registered before the loaded event is published, so anything reacting to
            // that event can already resolve them.
            RegisterViewsAndServices();
            PublishModuleLoadedEvent();
        }

        protected override void RegisterViewsAndServices()
        {
            Container.RegisterType<ICallHistoryFan, CallHistoryFan>();
            Container.RegisterType<ICallHistoryFanViewModel, CallHistoryFanViewModel>();
        }
        #endregion

        #region Overrides of LaunchableModule
        protected override void PublishModuleLoadedEvent()
        {
            ExtendedModuleInfo.Title = "Call History Module";
            ExtendedModuleInfo.IconPath = string.Empty;
            EventAggregator.GetEvent<ModuleLoadedEvent>().Publish(ExtendedModuleInfo);
        }
        #endregion

        #region Overrides of LaunchableModule

        /// <summary>
        /// Null until the first open; after that it holds the one fan placed in the region, so
        /// repeated opens never add a second view.
        /// </summary>
        private CallHistoryFan fan = null;

        protected override void OnOpen(OpenModulePayload parameter)
        {
            var fanRegion = RegionManager.Regions["FanTabRegion"];
            if (null == fan)
            {
                fan = Container.Resolve<CallHistoryFan>();
                fanRegion.Add(fan);
            }
            else if (parameter.ShouldReset)
            {
                // The view keeps its place in the region; its current model is reset, then
                // replaced by a newly resolved view model.
                fan.Model.Reset();
                var fanModel = Container.Resolve<ICallHistoryFanViewModel>();
                fan.Model = fanModel;
            }
        }
        #endregion
    }
}
