using System.Collections.Generic;
using CommonServiceLocator;
using DalteRix.Client.Library.Events;
using DalteRix.Client.Library.Module;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.ServiceLocation;
using Unity;
using Xunit;

namespace DalteRix.Tests.ClientLibrary
{
    /// <summary>
    /// A module finds its own entry in the catalogue by its type name and opens or closes only on
    /// the events that carry its catalogue name.
    /// </summary>
    // Test classes that set the global service locator share this collection, so they never run at once.
    [Collection("ServiceLocator")]
    public class ModuleOpenCloseTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own aggregator and
        /// catalogue.
        /// </summary>
        private readonly EventAggregator eventAggregator = new EventAggregator();
        private readonly ModuleCatalog catalog = new ModuleCatalog();

        /// <summary>
        /// Each test points the global service locator at a new, empty container.
        /// </summary>
        public ModuleOpenCloseTests()
        {
            IUnityContainer container = new UnityContainer();
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            // The catalogue name differs from the type name, so FanModule must find
            // "CallHistoryModule" through its type name.
            this.catalog.AddModule(new ModuleInfo("CallHistoryModule", typeof(FanModule).AssemblyQualifiedName));
            this.catalog.AddModule(new ModuleInfo("PolicyModule", typeof(PlainServiceModule).AssemblyQualifiedName));
        }

        [Fact]
        public void LaunchableModuleOpensAndClosesOnlyForItsOwnName()
        {
            FanModule module = new FanModule(this.eventAggregator, this.catalog);

            // Only the second and fourth events carry this module's catalogue name. The others
            // name a module not in the catalogue or another module, and are ignored.
            this.eventAggregator.GetEvent<OpenModuleEvent>().Publish(new OpenModulePayload { ModuleName = "InstantMessageFanModule" });
            this.eventAggregator.GetEvent<OpenModuleEvent>().Publish(new OpenModulePayload { ModuleName = "CallHistoryModule", ShouldReset = true });
            this.eventAggregator.GetEvent<CloseModuleEvent>().Publish(new CloseModulePayload { ModuleName = "PolicyModule" });
            this.eventAggregator.GetEvent<CloseModuleEvent>().Publish(new CloseModulePayload { ModuleName = "CallHistoryModule" });

            // ShouldReset reaches OnOpen unchanged.
            Assert.Equal(new[] { "open CallHistoryModule reset=True", "close CallHistoryModule" }, module.Calls);
            Assert.Equal("CallHistoryModule", module.ExtendedModuleInfo.ModuleInfo.ModuleName);
            Assert.True(module.ExtendedModuleInfo.IsLaunchable);
        }

        [Fact]
        public void ModuleMissingFromTheCatalogueOpensForNoName()
        {
            // With an empty catalogue the module finds no entry, so it has no catalogue name to
            // answer to.
            FanModule module = new FanModule(this.eventAggregator, new ModuleCatalog());

            this.eventAggregator.GetEvent<OpenModuleEvent>().Publish(new OpenModulePayload { ModuleName = "CallHistoryModule" });
            // A null name does not match the missing entry either.
            this.eventAggregator.GetEvent<OpenModuleEvent>().Publish(new OpenModulePayload { ModuleName = null });

            Assert.Null(module.ExtendedModuleInfo.ModuleInfo);
            Assert.Empty(module.Calls);
        }

        [Fact]
        public void ServiceModuleRegistersThenAnnouncesItselfAndReactsToItsServiceEvents()
        {
            PlainServiceModule module = new PlainServiceModule(this.eventAggregator, this.catalog);
            List<string> announced = new List<string>();
            // The announcement records the calls made so far, which shows whether registration
            // came before it.
            this.eventAggregator.GetEvent<ModuleLoadedEvent>().Subscribe(info => announced.Add(info.ModuleInfo.ModuleName + " launchable=" + info.IsLaunchable + " after " + string.Join(",", module.Calls)));

            module.Initialize();
            // Events for another module's name are ignored, so only the second one reaches
            // OnServicesChanged.
            this.eventAggregator.GetEvent<ServicesChangedEvent>().Publish(new ConfigurationChangedPayload { ModuleName = "CallHistoryModule" });
            this.eventAggregator.GetEvent<ServicesChangedEvent>().Publish(new ConfigurationChangedPayload { ModuleName = "PolicyModule", ShouldReset = true });
            this.eventAggregator.GetEvent<CloseModuleEvent>().Publish(new CloseModulePayload { ModuleName = "PolicyModule" });

            // A service module is announced as not launchable, and only after RegisterServices has
            // run.
            Assert.Equal(new[] { "PolicyModule launchable=False after register" }, announced);
            Assert.Equal(new[] { "register", "services changed reset=True", "close PolicyModule" }, module.Calls);
        }

        /// <summary>
        /// Records each open and close it receives, with the payload's name and reset flag.
        /// </summary>
        public class FanModule : LaunchableModule
        {
            public FanModule(IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
                : base(null, eventAggregator, moduleCatalog)
            {
            }

            public List<string> Calls { get; } = new List<string>();

            protected override void OnOpen(OpenModulePayload payload)
            {
                this.Calls.Add("open " + payload.ModuleName + " reset=" + payload.ShouldReset);
            }

            protected override void OnClose(CloseModulePayload payload)
            {
                this.Calls.Add("close " + payload.ModuleName);
            }
        }

        /// <summary>
        /// Records registration, service changes and closes in the order they happen.
        /// </summary>
        public class PlainServiceModule : ServiceModule
        {
            public PlainServiceModule(IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
                : base(null, eventAggregator, moduleCatalog)
            {
            }

            public List<string> Calls { get; } = new List<string>();

            protected override void RegisterServices()
            {
                this.Calls.Add("register");
            }

            protected override void OnServicesChanged(ConfigurationChangedPayload payload)
            {
                this.Calls.Add("services changed reset=" + payload.ShouldReset);
            }

            protected override void OnClose(CloseModulePayload payload)
            {
                this.Calls.Add("close " + payload.ModuleName);
            }
        }
    }
}
