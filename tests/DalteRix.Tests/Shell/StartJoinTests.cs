using System;
using System.Collections.Generic;
using System.Linq;
using DalteRix.Client.Library.Events;
using DalteRix.Shell;
using DalteRix.Tests.Session;
using Flare.CallHistoryService.Interfaces;
using DalteRix.Tests.Services;
using Flare.ConfigurationService.CustomEventArgs;
using Flare.ConfigurationService.Constants;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.LoginService.CustomEventArgs;
using Flare.LoginService.Enums;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Xunit;
using LoginService = Flare.LoginService.LoginService;

namespace DalteRix.Tests.Shell
{
    /// <summary>
    /// The start (jobs 1-2, 33): the login service's first state change, read under the names of the
    /// main view (it completes the start and checks the version on leaving Loading) and of the
    /// login drop-down and network monitor (they allow a login in Ready / LoginReady); and the call
    /// history service the catalogue's service modules leave in the container.
    /// </summary>
    [Collection("ServiceLocator")]
    public class StartJoinTests
    {
        [Fact]
        public void FirstLoginStateLeavesLoadingAndIsReadyForLogin()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            IUnityContainer container = ServiceTestSupport.Container(support.ScriptedEngine);
            container.RegisterInstance<IPolicyModule>(typeof(IPolicyModule).FullName, Fake.Of<IPolicyModule>());
            EventHandler<ConfigSvcStateChangedEventArgs> configStateChanged = null;
            IConfigurationService config = Fake.Of<IConfigurationService>(new Dictionary<string, Func<object[], object>>
            {
                { "add_ConfigSvcStateChanged", args => configStateChanged = (EventHandler<ConfigSvcStateChangedEventArgs>)args[0] },
            });
            LoginService login = new LoginService(config, container.Resolve<IEventAggregator>(), Fake.Of<ILogger>());
            LoginStatusEventArgs first = null;
            login.LoginStatusChanged += (sender, e) => first = first ?? e;

            configStateChanged(config, new ConfigSvcStateChangedEventArgs { State = ConfigServiceState.DATA_AVAILABLE });

            Assert.Equal(LoginState.Loading, first.PreviousState);
            Assert.Equal(LoginState.Ready, first.CurrentState);
            Assert.Equal(LoginState.LoginReady, login.CurrentState);
        }

        [Fact]
        public void TheStartKeepsTheEngineCallHistoryUntilTheIPOfficePolicyNamesItsModule()
        {
            Bootstrapper bootstrapper = new Bootstrapper();
            bootstrapper.ConfigureContainer(BootstrapperTests.ShellCatalogue());
            bootstrapper.Container.RegisterInstance<IRegionManager>(Fake.Of<IRegionManager>());
            bootstrapper.InitializeServiceModules();
            // By name: IPOfficeCallHistoryService's base class holds a WPF field, which Mono cannot load.
            Func<string> callHistory = () => bootstrapper.Container.Registrations.Last(r => r.RegisteredType == typeof(ICallHistoryService)).MappedToType.FullName;

            Assert.Equal("Flare.CallHistoryService.CallHistoryService", callHistory());

            bootstrapper.Container.Resolve<IEventAggregator>().GetEvent<ServicesChangedEvent>().Publish(new ConfigurationChangedPayload { ModuleName = FlareModuleIdentifier.IPOfficeCallHistoryServiceModule });
            Assert.True(SessionHarness.PumpUntil(() => callHistory() == "Flare.CallHistoryService.IPOfficeCallHistoryService"));
        }
    }
}
