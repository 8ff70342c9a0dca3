/*
 * Prism module that builds the three policies, the router and the coordinator, and starts the
 * default policies once the main UI is ready. Initialize first registers the module as
 * IPolicyModule and registers one IServiceManager per policy class, keyed by that class's full
 * name. Those keys are how the coordinator finds each policy's service manager. Initialize then
 * creates the router and the coordinator and subscribes to MainModuleLoadedEvent and
 * MainWindowLoadedEvent; either event calls SetDefaultPolicy. Logout is passed on to the router.
 */
using System;
using DalteRix.Client.Library.Module;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;
using DalteRix.Client.Library;
using DalteRix.Client.Library.Events;

namespace FlarePolicy
{
    public class PolicyModule:ServiceModule,IModule,IPolicyModule
    {
         IFlarePolicyRouter policyRouter;
         FlarePolicyCoordinator policyCoordinator;
         SubscriptionToken mainModuleLoadedToken;
         IEventAggregator eventAggregator;

         IFlarePolicy[] flarePolicies;

        public PolicyModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
            // The policies are built here in the constructor, so AuraPolicy registers its
            // requirement handler in the container before Initialize runs. The array order is the
            // order the coordinator adds them, and the first policy added for an identifier is the
            // one kept.
            flarePolicies = new IFlarePolicy[]
                {
                    new BaseFlarePolicy()
                    , new AuraPolicy()
                    , new IPOfficePolicy()
                };
            this.eventAggregator = eventAggregator;
        }

        public void Initialize()
        {
            // Must run before the coordinator handles any event, because each switch resolves a
            // service manager by policy type name.
            RegisterServices();

            policyRouter = new FlarePolicyRouter(EventAggregator);
            // Kept in a field because the coordinator's event subscription holds only a weak
            // reference. Without this field the coordinator could be collected and stop switching
            // policies.
            policyCoordinator = new FlarePolicyCoordinator(EventAggregator, flarePolicies, policyRouter);

            // Fires for every module, but OnMainModuleLoaded acts only on the main module.
            mainModuleLoadedToken = eventAggregator
                                                .GetEvent<MainModuleLoadedEvent>()
                                                .Subscribe(new Action<ExtendedModuleInfo>(OnMainModuleLoaded), ThreadOption.UIThread);
            // The other variant's main window (MainFlareView.MainWindow) reports the same under its
            // own event and type name; only it publishes that event, so no name is checked.
            eventAggregator.GetEvent<MainWindowLoadedEvent>().Subscribe(info => policyRouter.SetDefaultPolicy(), ThreadOption.UIThread);
           
        }

        public void HandleLogout()
        {
            policyRouter.HandleLogout();
        }

        protected override void PublishModuleLoadedEvent()
        {
            EventAggregator.GetEvent<DalteRix.Client.Library.Events.ModuleLoadedEvent>()
                     .Publish(ExtendedModuleInfo);
        }

        protected override void RegisterServices()
        {
            // The extension checks for an IPolicyModule registration whose mapped type's simple
            // name is "IPolicyModule". The instance itself is registered under the interface's
            // full name with container-controlled lifetime, so resolves return this object.
            if (!Container.IsRegisteredWithMappedType(typeof(IPolicyModule), typeof(IPolicyModule).Name))
            {
                Container.RegisterInstance<IPolicyModule>(typeof(IPolicyModule).FullName, this, new ContainerControlledLifetimeManager());
            }

            RegisterServiceManagers();

        }

        private void RegisterServiceManagers()
        {
                // These names must equal the policy classes' full names, because the coordinator
                // resolves by GetType().FullName. A subclass of one of these policies would have a
                // different name and find no manager.
                Container.RegisterType<IServiceManager, BaseFlareServiceManager>(typeof(BaseFlarePolicy).FullName, new ContainerControlledLifetimeManager());
                Container.RegisterType<IServiceManager, AuraServiceManager>(typeof(AuraPolicy).FullName, new ContainerControlledLifetimeManager());
                Container.RegisterType<IServiceManager, IPOfficeServiceManager>(typeof(IPOfficePolicy).FullName, new ContainerControlledLifetimeManager());
        }

        private void OnMainModuleLoaded(ExtendedModuleInfo info)
        {
            // Only a match with FlareModuleIdentifier.MainModule triggers the defaults.
            if (info.ModuleInfo.ModuleName == FlareModuleIdentifier.MainModule)
            {
                this.policyRouter.SetDefaultPolicy();
            }
        }
    }
}
