/*
 * Gives view modules a shared setup. The constructor stores the injected services, finds the
 * module's own catalogue entry by its runtime type, marks it launchable, and subscribes OnOpen and
 * OnClose to the open and close events, filtered to payloads that name that entry. Derived modules
 * override the empty virtual hooks. This base fills only ModuleInfo and IsLaunchable of
 * ExtendedModuleInfo, and PublishModuleLoadedEvent sends it as it stands.
 */
using DalteRix.Client.Library.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace DalteRix.Client.Library.Module
{
    /// <summary>
    /// Base of the modules that show a view. The view is not shown on initialisation: the module
    /// opens and closes only on the open and close events that name it.
    /// </summary>
    public class LaunchableModule
    {
        /// <summary>
        /// Takes the container from ServiceLocator.Current, so the locator must be set up before a
        /// module is built with this constructor.
        /// </summary>
        public LaunchableModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : this(ServiceLocator.Current.GetInstance<IUnityContainer>(), regionManager, eventAggregator, moduleCatalog)
        {
        }

        public LaunchableModule(IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
        {
            this.Container = container;
            this.RegionManager = regionManager;
            this.EventAggregator = eventAggregator;
            this.ModuleCatalog = moduleCatalog;

            // GetType() gives the concrete module even inside this base constructor.
            this.ExtendedModuleInfo = new ExtendedModuleInfo();
            this.ExtendedModuleInfo.ModuleInfo = ModuleCatalogLookup.Find(moduleCatalog, this);
            this.ExtendedModuleInfo.IsLaunchable = true;

            // Handlers run on the UI thread, and the event keeps a strong reference to them, so
            // the module stays subscribed for the life of the aggregator. A module not found in
            // the catalogue matches no payload.
            eventAggregator.GetEvent<OpenModuleEvent>().Subscribe(this.OnOpen, ThreadOption.UIThread, true, payload => ModuleCatalogLookup.IsNamed(this.ExtendedModuleInfo, payload.ModuleName));
            eventAggregator.GetEvent<CloseModuleEvent>().Subscribe(this.OnClose, ThreadOption.UIThread, true, payload => ModuleCatalogLookup.IsNamed(this.ExtendedModuleInfo, payload.ModuleName));
        }

        public IUnityContainer Container { get; private set; }

        public IEventAggregator EventAggregator { get; private set; }

        public IRegionManager RegionManager { get; private set; }

        public IModuleCatalog ModuleCatalog { get; private set; }

        public ExtendedModuleInfo ExtendedModuleInfo { get; private set; }

        protected virtual void RegisterViewsAndServices()
        {
        }

        protected virtual void PublishModuleLoadedEvent()
        {
            this.EventAggregator.GetEvent<ModuleLoadedEvent>().Publish(this.ExtendedModuleInfo);
        }

        protected virtual void OnOpen(OpenModulePayload payload)
        {
        }

        protected virtual void OnClose(CloseModulePayload payload)
        {
        }
    }
}
