/*
 * Runs the policy module against a real event aggregator, a SparkEngine that only receives
 * messages injected into it, and a capability manager. All three sit in a container set as the
 * global service locator. Tests publish module-loaded events and inject CustomEvent messages. They
 * then read which module names were asked to open through OpenModuleEvent and what CanDo reports.
 */
using System.Collections.Generic;
using CommonServiceLocator;
using DalteRix.Client.Library.Events;
using DalteRix.Client.Library.Module;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.ServiceLocation;
using SparkManager;
using Unity;
using Xunit;

namespace DalteRix.Tests.Policy
{
    /// <summary>
    /// The policy module applies the base and AuraPolicy policies once the main module reports loaded,
    /// and switches to IPOfficePolicy on the engine's custom event.
    /// </summary>
    // Test classes that set the global service locator share this collection, so they never run at once.
    [Collection("ServiceLocator")]
    public class PolicySwitchTests
    {
        private readonly EventAggregator eventAggregator = new EventAggregator();
        private readonly SparkEngine engine = new SparkEngine();
        private readonly FlareCapabilityManager capabilityManager;
        /// <summary>
        /// Module names in the order the module publishes them, so the assertions can check order
        /// as well as content.
        /// </summary>
        private readonly List<string> opened = new List<string>();

        public PolicySwitchTests()
        {
            IUnityContainer container = new UnityContainer();
            // The locator is set before the module initializes, so anything resolved through
            // ServiceLocator.Current, including the requirement handler in the CanDo test, comes
            // from this container.
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            container.RegisterInstance<IEventAggregator>(this.eventAggregator);
            container.RegisterInstance<IEngine>(this.engine);
            this.capabilityManager = new FlareCapabilityManager();
            container.RegisterInstance<IFlareCapabilityManager>(this.capabilityManager);

            ModuleCatalog catalog = new ModuleCatalog();
            // The catalogue holds only the policy module.
            catalog.AddModule(new ModuleInfo(FlareModuleIdentifier.PolicyModule, typeof(PolicyModule).AssemblyQualifiedName));
            new PolicyModule(null, this.eventAggregator, catalog).Initialize();
            // The subscription comes after Initialize, so only opens caused by the tests' own
            // events are recorded.
            this.eventAggregator.GetEvent<OpenModuleEvent>().Subscribe(payload => this.opened.Add(payload.ModuleName));
        }

        [Fact]
        public void MainModuleLoadedAppliesBaseThenAuraPolicy()
        {
            // The base policy and AuraPolicy together open these four views, in this order.
            this.PublishMainModuleLoaded(FlareModuleIdentifier.MainModule);

            Assert.Equal(
                new[] { FlareModuleIdentifier.ContactsModule, FlareModuleIdentifier.CallHistoryModule, FlareModuleIdentifier.InstantMessageFanModule, FlareModuleIdentifier.ConferenceRosterViewModule },
                this.opened);
            Assert.True(this.capabilityManager.CanDo(FlareCapabilityIdentifier.OutlookContacts));
            Assert.True(this.capabilityManager.CanDo(FlareCapabilityIdentifier.PPMContacts));
            // The IPOffice-only capability stays unavailable under AuraPolicy.
            Assert.False(this.capabilityManager.CanDo(FlareCapabilityIdentifier.IPOAuthCode));
        }

        [Fact]
        public void OtherModuleLoadedAppliesNoPolicy()
        {
            // The loaded event names a module other than the main module, so no policy is applied
            // and no capability becomes available.
            this.PublishMainModuleLoaded("CallHistoryModule");

            Assert.Empty(this.opened);
            Assert.False(this.capabilityManager.CanDo(FlareCapabilityIdentifier.OutlookContacts));
        }

        [Fact]
        public void CustomEventWithSeveralDataItemsSwitchesToIPOfficeOnce()
        {
            this.PublishMainModuleLoaded(FlareModuleIdentifier.MainModule);
            this.opened.Clear();

            // A custom event with a single data item does not switch policies.
            this.RaiseCustomEvent(1);
            Assert.Empty(this.opened);

            // Two data items trigger the switch. The first three opens are checked in order; later
            // opens are checked only for presence.
            this.RaiseCustomEvent(2);
            // AuraPolicy's views are reset, then IPOfficePolicy's views open.
            Assert.Equal(new[] { FlareModuleIdentifier.CallHistoryModule, FlareModuleIdentifier.InstantMessageFanModule, FlareModuleIdentifier.IPOContactsModule }, this.opened.GetRange(0, 3));
            // The conversation view's position among the opens is not fixed by this test, so only
            // its presence is checked.
            Assert.Contains(FlareModuleIdentifier.IpoConversationModule, this.opened);
            Assert.True(this.capabilityManager.CanDo(FlareCapabilityIdentifier.IPOAuthCode));
            Assert.True(this.capabilityManager.CanDo(FlareCapabilityIdentifier.CallHistory));
            Assert.True(this.capabilityManager.CanDo(FlareCapabilityIdentifier.OutlookContacts));
            Assert.False(this.capabilityManager.CanDo(FlareCapabilityIdentifier.PPMContacts));

            int count = this.opened.Count;
            // A second qualifying event opens nothing more, because the switch happens once.
            this.RaiseCustomEvent(2);
            Assert.Equal(count, this.opened.Count);
        }

        [Fact]
        public void CapabilityChangeOpensTheLaunchableModulesThatReportedLoaded()
        {
            this.PublishMainModuleLoaded(FlareModuleIdentifier.MainModule);
            // A module reporting loaded with IsLaunchable true is remembered, so a later
            // capability change opens it again.
            this.eventAggregator.GetEvent<ModuleLoadedEvent>().Publish(new ExtendedModuleInfo { ModuleInfo = new ModuleInfo("SomeFanModule", "Some.Fan"), IsLaunchable = true });
            this.opened.Clear();

            this.RaiseCustomEvent(2);

            Assert.Contains("SomeFanModule", this.opened);
        }

        [Fact]
        public void CanDoIsTrueOnlyForAHeldAndEnabledCapability()
        {
            this.PublishMainModuleLoaded(FlareModuleIdentifier.MainModule);
            Assert.True(this.capabilityManager.CanDo(FlareCapabilityIdentifier.AdhocConferences));
            // A name that means an existing capability reads the same entry.
            Assert.True(this.capabilityManager.CanDo(FlareCapabilityIdentifier.CreateAdHocConference));

            // Without a conference factory the AuraPolicy handler disables ad hoc conferences and merging.
            AuraPolicyRequirementHandler handler = (AuraPolicyRequirementHandler)ServiceLocator.Current.GetInstance<IFlarePolicyRequirementHandler>(typeof(AuraPolicyRequirementHandler).FullName);
            // A blank conference factory address counts as having no factory.
            handler.OnConferenceFactoryUriUpdated(" ");
            Assert.False(this.capabilityManager.CanDo(FlareCapabilityIdentifier.AdhocConferences));
            Assert.False(this.capabilityManager.CanDo(FlareCapabilityIdentifier.MergeCalls));
            // The capability is disabled but still held: CanDo reads false while HasCapability
            // reads true.
            Assert.True(this.capabilityManager.HasCapability(FlareCapabilityIdentifier.MergeCalls));

            // SetEnabled does not add an identifier the manager lacks.
            Assert.False(this.capabilityManager.SetEnabled(FlareCapabilityIdentifier.IPOAuthCode, true));
            Assert.False(this.capabilityManager.CanDo(FlareCapabilityIdentifier.IPOAuthCode));
        }

        private void PublishMainModuleLoaded(string moduleName)
        {
            // The module name doubles as the type name, since only the name is read when choosing
            // a policy.
            this.eventAggregator.GetEvent<MainModuleLoadedEvent>().Publish(new ExtendedModuleInfo { ModuleInfo = new ModuleInfo(moduleName, moduleName) });
        }

        private void RaiseCustomEvent(int dataItems)
        {
            // Each item gets a distinct name and the same value; the tests vary only the number of
            // items.
            Property[] data = new Property[dataItems];
            for (int i = 0; i < dataItems; i++)
            {
                data[i] = new Property { name = "n" + i, value = "v" };
            }

            // OnReceivedMessage feeds the message in as if the engine had received it, so the
            // module's subscribers run at once.
            this.engine.OnReceivedMessage(this.engine, new ReceivedEventArgs(new CustomEvent { eventName = "IPO", eventData = data }));
        }
    }
}
