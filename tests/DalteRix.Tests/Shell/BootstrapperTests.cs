using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using CommonServiceLocator;
using DalteRix.Client.Library.Module;
using DalteRix.Modules.Management.VersionChecker;
using DalteRix.Shell;
using Flare.AggregatedContactsService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.LoginService.Interfaces;
using Flare.OnexPService.Interfaces;
using Flare.PresenceService.Interfaces;
using Flare.SessionService.Interfaces;
using Flare.SparkService.Interfaces;
using FlarePolicy;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using SparkManager;
using Unity;
using Xunit;

namespace DalteRix.Tests.Shell
{
    /// <summary>
    /// The program's container as the bootstrapper builds it from the shell's App.config: the
    /// services it registers and the policy and service modules it starts before the shell.
    /// The shell window, the main view and the regions' WPF side do not run under Mono; the
    /// region manager is therefore replaced by a plain one after the set-up.
    /// </summary>
    [Collection("ServiceLocator")]
    public class BootstrapperTests
    {
        [Fact]
        public void StartBuildsTheContainerAndStartsTheServiceModulesOfTheCatalogue()
        {
            List<ModuleInfo> catalogue = ShellCatalogue();
            Bootstrapper bootstrapper = new Bootstrapper();

            bootstrapper.ConfigureContainer(catalogue);
            bootstrapper.Container.RegisterInstance<IRegionManager>(new PlainRegionManager());
            bootstrapper.InitializeServiceModules();

            Assert.Same(bootstrapper.Container, ServiceLocator.Current.GetInstance<IUnityContainer>());
            Assert.Equal(FlareModuleIdentifier.PolicyModule, catalogue[0].ModuleName);
            int mainModule = catalogue.FindIndex(m => m.ModuleName == FlareModuleIdentifier.MainModule);
            Assert.InRange(mainModule, 1, catalogue.Count - 1);

            // Every service module was built from its assembly-qualified type and found its own entry.
            Assert.Equal(catalogue.Take(mainModule).Select(m => m.ModuleType), bootstrapper.Modules.Select(m => m.GetType().FullName + ", " + m.GetType().Assembly.GetName().Name));
            foreach (ServiceModule module in bootstrapper.Modules.OfType<ServiceModule>())
            {
                Assert.Equal(catalogue.Single(m => m.ModuleType.StartsWith(module.GetType().FullName + ",")).ModuleName, module.ExtendedModuleInfo.ModuleInfo.ModuleName);
            }

            Assert.IsType<PolicyModule>(ServiceLocator.Current.GetInstance<IPolicyModule>(typeof(IPolicyModule).FullName));
            Assert.IsType<SparkEngine>(ServiceLocator.Current.GetInstance<IEngine>());
            Assert.Same(ServiceLocator.Current.GetInstance<IFlareCapabilityManager>(), ServiceLocator.Current.GetInstance<IFlareCapabilityManager>());
            Assert.NotNull(ServiceLocator.Current.GetInstance<Flare.Framework.Interfaces.IFlarePolicy>());
            Assert.NotNull(ServiceLocator.Current.GetInstance<IConfigurationService>());
            Assert.NotNull(ServiceLocator.Current.GetInstance<VersionChecker>());
            Assert.NotNull(ServiceLocator.Current.GetInstance<ISparkService>());
            Assert.NotNull(ServiceLocator.Current.GetInstance<ILoginService>());
            Assert.NotNull(ServiceLocator.Current.GetInstance<IPresenceService>());
            Assert.NotNull(ServiceLocator.Current.GetInstance<IAdapterService>());
            Assert.Same(ServiceLocator.Current.GetInstance<IAggregatedContactsService>(), ServiceLocator.Current.GetInstance<IAggregatedContactsService>());
            Assert.Same(ServiceLocator.Current.GetInstance<ISessionService>(), ServiceLocator.Current.GetInstance<ISessionService>());

            // The main view and the launchable modules after it are found beside the program too;
            // they are built only with the shell, since their views are WPF, which Mono cannot load.
            foreach (ModuleInfo entry in catalogue.Skip(mainModule))
            {
                Assert.Equal(entry.ModuleType.Split(',')[0], Type.GetType(entry.ModuleType, true).FullName);
            }
        }

        [Fact]
        public void ServiceModulesStopAtTheMainModuleAndSkipTypesThatAreNotInstalled()
        {
            List<ModuleInfo> catalogue = ShellCatalogue();
            ModuleInfo policy = catalogue[0];
            ModuleInfo main = catalogue.Single(m => m.ModuleName == FlareModuleIdentifier.MainModule);
            Bootstrapper bootstrapper = new Bootstrapper();

            bootstrapper.ConfigureContainer(new[] { policy, new ModuleInfo("IPOContactsModule", "DalteRix.Missing.IPOContactsModule, DalteRix.Missing"), main, catalogue[1] });
            bootstrapper.Container.RegisterInstance<IRegionManager>(new PlainRegionManager());
            bootstrapper.InitializeServiceModules();

            Assert.IsType<PolicyModule>(Assert.Single(bootstrapper.Modules));
            Assert.False(bootstrapper.Container.IsRegistered<IConfigurationService>());
        }

        /// <summary>
        /// The &lt;modules&gt; catalogue of the shell's App.config (copied beside the tests as
        /// GaldeviaCommunicator.exe.config), read by the shell's own reader.
        /// </summary>
        internal static List<ModuleInfo> ShellCatalogue()
        {
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GaldeviaCommunicator.exe.config"));
            return ModulesConfigurationSectionHandler.ReadModules(config.SelectSingleNode("/configuration/" + ModulesConfigurationSectionHandler.SectionName));
        }

        /// <summary>
        /// A region manager without the WPF attached properties of the Prism stand-in's, which
        /// Mono cannot load; the service modules only keep it.
        /// </summary>
        private sealed class PlainRegionManager : IRegionManager
        {
            public IRegionCollection Regions
            {
                get { return null; }
            }
        }
    }
}
