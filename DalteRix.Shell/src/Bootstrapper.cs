using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using DalteRix.Modules.Management.VersionChecker;
using DalteRix.Modules.Views.Common.Api;
using DalteRix.Modules.WidgetModules.DialogWidget;
using DalteRix.Shell.ViewModels;
using DalteRix.Shell.Views;
using Flare.FlarePolicy;
using Flare.FlarePolicy.Enums;
using Flare.InstantMessage.Interfaces;
using Flare.InstantMessageView;
using Flare.Framework.Interfaces;
using Flare.SessionService.Service.Factory;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using SparkManager;

namespace DalteRix.Shell
{
    /// <summary>
    /// Sets the program up: the Unity container and the ServiceLocator over it, the services
    /// every part resolves, the module catalogue from App.config, the shell window and the
    /// modules in the order the code needs them.
    /// </summary>
    public class Bootstrapper
    {
        /// <summary>
        /// Registry root of this variant's settings, as the shell gives it to ProcessController.
        /// </summary>
        public const string RegistryLocation = "SOFTWARE\\Galdevia\\NorviTra\\Settings";

        private readonly IUnityContainer container = new UnityContainer();
        private readonly ModuleCatalog moduleCatalog = new ModuleCatalog();
        private readonly List<IModule> modules = new List<IModule>();

        public IUnityContainer Container
        {
            get { return container; }
        }

        public IModuleCatalog ModuleCatalog
        {
            get { return moduleCatalog; }
        }

        /// <summary>
        /// The modules initialised so far, in their order.
        /// </summary>
        public IList<IModule> Modules
        {
            get { return modules; }
        }

        /// <summary>
        /// Reads the module catalogue from App.config.
        /// </summary>
        public static IEnumerable<ModuleInfo> ReadModuleCatalog()
        {
            return (IEnumerable<ModuleInfo>)ConfigurationManager.GetSection(ModulesConfigurationSectionHandler.SectionName) ?? new List<ModuleInfo>();
        }

        /// <summary>
        /// Registers the services and fills the catalogue; opens no window. Runs on the UI thread,
        /// where the engine is created.
        /// </summary>
        public void ConfigureContainer(IEnumerable<ModuleInfo> catalogue)
        {
            // Several classes resolve services in field initialisers and constructors, so the
            // locator is in place before anything is resolved.
            var serviceLocator = new UnityServiceLocator(container);
            ServiceLocator.SetLocatorProvider(() => serviceLocator);
            container.RegisterInstance<IUnityContainer>(container);

            foreach (var moduleInfo in catalogue)
            {
                moduleCatalog.AddModule(moduleInfo);
            }
            container.RegisterInstance<IModuleCatalog>(moduleCatalog);

            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
            container.RegisterType<ILogger, Flare.Framework.Logger>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IEngine>(new SparkEngine());
            // FlareCapabilityManager reads IEventAggregator from the locator in its constructor.
            container.RegisterType<IFlareCapabilityManager, FlareCapabilityManager>(new ContainerControlledLifetimeManager());
            // Made now, so that it hears the ModuleLoadedEvents of every module that follows.
            container.Resolve<IFlareCapabilityManager>();
            container.RegisterInstance<Flare.Framework.Interfaces.IFlarePolicy>(new VariantFlarePolicy(ApplicationVariant.Fan, "Galdevia Communicator", RegistryLocation));
            container.RegisterType<IDialogManager, DialogManager>(new ContainerControlledLifetimeManager());
            container.RegisterType<VersionChecker>(new ContainerControlledLifetimeManager());
            container.RegisterType<IApplicationSettings, Flare.SettingsView.ViewModels.ApplicationSettings>(new ContainerControlledLifetimeManager());
            container.RegisterType<Flare.SettingsView.ViewModels.IChangePasswordSettingsViewModel, Flare.SettingsView.ViewModels.ChangePasswordSettingsViewModel>();
            container.RegisterType<IReflectionUtility, Flare.Framework.Utility.ReflectionUtility>(new ContainerControlledLifetimeManager());
            container.RegisterType<SessionOperationalCapabilityCollectionFactory>(new ContainerControlledLifetimeManager());
            container.RegisterType<SessionOperationalCapabilityUpdatorFactory>(new ContainerControlledLifetimeManager());
            container.RegisterType<IEmailSender, EmailSender>(new ContainerControlledLifetimeManager());
            // One window manager for the instant-message windows of every fan.
            container.RegisterType<IInstantMessageWindowManager, InstantMessageWindowManager>(new ContainerControlledLifetimeManager());
            container.RegisterType<IApplicationShellViewModel, ApplicationShellViewModel>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Builds and initialises the given catalogue entries in order. An entry whose type is
        /// not found beside the program is logged and left out.
        /// </summary>
        public void InitializeModules(IEnumerable<ModuleInfo> entries)
        {
            foreach (var moduleInfo in entries)
            {
                Type moduleType = Type.GetType(moduleInfo.ModuleType, false);
                if (moduleType == null)
                {
                    container.Resolve<ILogger>().Write(TraceEventType.Error, "APP: module {0} ({1}) was not found.", moduleInfo.ModuleName, moduleInfo.ModuleType);
                    continue;
                }

                var module = (IModule)container.Resolve(moduleType);
                module.Initialize();
                modules.Add(module);
            }
        }

        /// <summary>
        /// Initialises the catalogue entries before the main module: the policy and the service
        /// modules. The shell resolves the configuration service and the version checker in its
        /// field initialisers, so these come before the shell.
        /// </summary>
        public void InitializeServiceModules()
        {
            InitializeModules(moduleCatalog.Modules.Take(MainModuleIndex()));
        }

        /// <summary>
        /// Initialises the main module and the launchable modules after it. ImmersiveView takes
        /// the main window in its field initialiser, so the shell exists before these.
        /// </summary>
        public void InitializeViewModules()
        {
            InitializeModules(moduleCatalog.Modules.Skip(MainModuleIndex()));
        }

        /// <summary>
        /// Position of the main module in the catalogue; without one every entry is a service module.
        /// </summary>
        private int MainModuleIndex()
        {
            int index = moduleCatalog.Modules.ToList().FindIndex(m => m.ModuleName == FlareModuleIdentifier.MainModule);
            return index < 0 ? moduleCatalog.Modules.Count() : index;
        }

        /// <summary>
        /// Starts the program: container, service modules, the shell as the main window with its
        /// view model, then the main view in the shell's content row and the launchable modules.
        /// </summary>
        public void Run()
        {
            ConfigureContainer(ReadModuleCatalog());
            InitializeServiceModules();

            // The view model is injected through the shell's [Dependency] property.
            var shell = container.Resolve<ApplicationShell>();
            RegionManager.SetRegionManager(shell, container.Resolve<IRegionManager>());
            Application.Current.MainWindow = shell;

            InitializeViewModules();
            if (container.IsRegistered<ICompositeView>("Immersive"))
                shell.ImmersiveHost.Content = container.Resolve<ICompositeView>("Immersive");
        }
    }
}
