/*
 * Gives service modules a shared setup. The constructor stores the services, takes the container
 * from ServiceLocator.Current, finds the module's catalogue entry by runtime type, marks it not
 * launchable, and subscribes three handlers filtered to payloads that name that entry. Prism then
 * calls Initialize, which runs RegisterServices before announcing the module with
 * ModuleLoadedEvent.
 */
using DalteRix.Client.Library.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace DalteRix.Client.Library.Module
{
    /// <summary>
    /// Base of the modules that provide services. It finds its own catalogue entry and reacts to
    /// the open, services-changed and close events that name it.
    /// </summary>
    public class ServiceModule : IModule
    {
        public ServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
        {
            this.RegionManager = regionManager;
            this.EventAggregator = eventAggregator;
            this.ModuleCatalog = moduleCatalog;
            // The service locator must already be set up when any service module is constructed.
            this.Container = ServiceLocator.Current.GetInstance<IUnityContainer>();

            // GetType() gives the concrete module even inside this base constructor.
            this.ExtendedModuleInfo = new ExtendedModuleInfo();
            this.ExtendedModuleInfo.ModuleInfo = ModuleCatalogLookup.Find(moduleCatalog, this);
            // False marks this entry as a service module rather than a module with a view.
            this.ExtendedModuleInfo.IsLaunchable = false;

            eventAggregator.GetEvent<OpenModuleEvent>().Subscribe(this.OnOpen, ThreadOption.UIThread, true, payload => ModuleCatalogLookup.IsNamed(this.ExtendedModuleInfo, payload.ModuleName));
            // As with open and close, this handler runs on the UI thread, is held strongly, and
            // fires only when ModuleName equals this module's catalogue name; an uncatalogued
            // module never receives it.
            eventAggregator.GetEvent<ServicesChangedEvent>().Subscribe(this.OnServicesChanged, ThreadOption.UIThread, true, payload => ModuleCatalogLookup.IsNamed(this.ExtendedModuleInfo, payload.ModuleName));
            eventAggregator.GetEvent<CloseModuleEvent>().Subscribe(this.OnClose, ThreadOption.UIThread, true, payload => ModuleCatalogLookup.IsNamed(this.ExtendedModuleInfo, payload.ModuleName));
        }

        public IUnityContainer Container { get; private set; }

        public IEventAggregator EventAggregator { get; private set; }

        public IRegionManager RegionManager { get; private set; }

        public IModuleCatalog ModuleCatalog { get; private set; }

        public ExtendedModuleInfo ExtendedModuleInfo { get; private set; }

        /// <summary>
        /// Registers the services, then announces the module.
        /// </summary>
        public virtual void Initialize()
        {
            // Registering first lets ModuleLoadedEvent handlers resolve the services right away;
            // reversing the two calls would announce a module whose services are not yet
            // registered.
            this.RegisterServices();
            this.PublishModuleLoadedEvent();
        }

        protected virtual void RegisterServices()
        {
        }

        protected virtual void PublishModuleLoadedEvent()
        {
            this.EventAggregator.GetEvent<ModuleLoadedEvent>().Publish(this.ExtendedModuleInfo);
        }

        protected virtual void OnOpen(OpenModulePayload payload)
        {
        }

        protected virtual void OnServicesChanged(ConfigurationChangedPayload payload)
        {
        }

        protected virtual void OnClose(CloseModulePayload payload)
        {
        }
    }
}
