using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using DalteRix.Client.Library.Events;
using DalteRix.Client.Library.Module;
using DalteRix.Experience;
using DalteRix.Shell;
using DalteRix.Tests.Services;
using Flare.AggregatedContactsService.Interfaces;
using Flare.CallHistoryService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.InstantMessage.Interfaces;
using Flare.LoginService.Interfaces;
using Flare.OnexPService.Interfaces;
using Flare.PresenceService.Interfaces;
using Flare.SessionService.Interfaces;
using Flare.SparkService.Interfaces;
using Flare.VideoService.Interfaces;
using FlarePolicy;
using MainFlareView;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Xunit;

namespace DalteRix.Tests.Experience
{
    /// <summary>
    /// The second program's start (DalteRix.Experience): the shell's bootstrapper over its own
    /// catalogue, with what MainFlareView.MainWindow takes; MainWindow itself is WPF, which Mono
    /// cannot load, so its constructor's arguments are resolved one by one.
    /// </summary>
    [Collection("ServiceLocator")]
    public class MainWindowStartTests
    {
        [Fact]
        public void TheStartResolvesWhatMainWindowTakes()
        {
            List<ModuleInfo> catalogue = Catalogue();
            Bootstrapper bootstrapper = Start(catalogue);
            IUnityContainer container = bootstrapper.Container;

            // Only the policy and service modules: no main module and no fan.
            Assert.Equal(catalogue.Count, bootstrapper.Modules.Count);
            Assert.DoesNotContain(catalogue, m => m.ModuleName == FlareModuleIdentifier.MainModule || m.ModuleName == FlareModuleIdentifier.ContactsModule);

            // MainWindow's constructor, in its order, but for the two controls (WPF types, registered by
            // Run) and three whose classes hold WPF fields, which are checked by their registration.
            foreach (Type argument in new[] { typeof(ISessionService), typeof(ICollabService), typeof(IAggregatedContactsService), typeof(ILoginService), typeof(ILogger), typeof(ISparkService), typeof(IConfigurationService), typeof(IVideoService), typeof(IPresenceService), typeof(IInstantMessageService), typeof(IUnityContainer), typeof(IEventAggregator), typeof(IAdapterService), typeof(IURIService) })
            {
                Assert.IsAssignableFrom(argument, container.Resolve(argument));
            }

            Func<Type, string> mapped = type => container.Registrations.Last(r => r.RegisteredType == type).MappedToType.FullName;
            Assert.Equal("Flare.CallHistoryService.CallHistoryService", mapped(typeof(ICallHistoryService)));
            Assert.Equal("Flare.InstantMessageView.InstantMessageWindowManager", mapped(typeof(IInstantMessageWindowManager)));
            // The view model's own arguments are among those above, but for the variant of this start.
            Assert.Equal("MainFlareView.ViewModels.MainWindowViewModel", mapped(typeof(IMainWindowViewModel)));
            Assert.Equal(Flare.FlarePolicy.Enums.ApplicationVariant.Experience, container.Resolve<Flare.Framework.Interfaces.IFlarePolicy>().ApplicationVariant);
        }

        [Fact]
        public void MainWindowLoadedAppliesTheDefaultPolicyOnce()
        {
            IUnityContainer container = Start(Catalogue()).Container;
            IEventAggregator events = container.Resolve<IEventAggregator>();
            List<string> policies = new List<string>();
            events.GetEvent<FlarePolicyChangedEvent>().Subscribe(info => policies.Add(info.PolicyName));

            // As MainWindow.Window_Loaded publishes it: under the window's own type name.
            events.GetEvent<MainWindowLoadedEvent>().Publish(new ExtendedModuleInfo { ModuleInfo = new ModuleInfo("MainFlareView.MainWindow", "MainFlareView.MainWindow") });

            Assert.Equal(new[] { "BaseFlarePolicy", "AuraPolicy" }, policies);
            IFlareCapabilityManager capabilities = container.Resolve<IFlareCapabilityManager>();
            Assert.True(capabilities.CanDo(FlareCapabilityIdentifier.OutlookContacts));
            Assert.True(capabilities.CanDo(FlareCapabilityIdentifier.AdhocConferences));
        }

        /// <summary>
        /// The container and modules as MainWindowStart.Run makes them, with a region manager
        /// without the WPF side (the service modules only keep it).
        /// </summary>
        internal static Bootstrapper Start(List<ModuleInfo> catalogue)
        {
            Bootstrapper bootstrapper = new Bootstrapper();
            MainWindowStart.ConfigureContainer(bootstrapper, catalogue);
            bootstrapper.Container.RegisterInstance<IRegionManager>(Fake.Of<IRegionManager>());
            bootstrapper.InitializeServiceModules();
            return bootstrapper;
        }

        /// <summary>
        /// The &lt;modules&gt; catalogue of the start's App.config, copied beside the tests.
        /// </summary>
        internal static List<ModuleInfo> Catalogue()
        {
            XmlDocument config = new XmlDocument();
            config.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DalteRix.Experience.exe.config"));
            return ModulesConfigurationSectionHandler.ReadModules(config.SelectSingleNode("/configuration/" + ModulesConfigurationSectionHandler.SectionName));
        }
    }
}
