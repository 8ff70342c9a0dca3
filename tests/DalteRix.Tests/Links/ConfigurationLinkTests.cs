using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Json;
using System.Reflection;
using DalteRix.Modules.Management.UriConfigurator;
using DalteRix.Shell;
using DalteRix.Tests.Services;
using DalteRix.Tests.Session;
using Flare.ConfigurationService.Interfaces;
using SearchDirectorySettings = Flare.ConfigurationService.Service.SearchDirectorySettings;
using Flare.Framework.Interfaces;
using Flare.LoginService.Enums;
using Flare.LoginService.Interfaces;
using MainFlareView;
using Microsoft.Practices.Prism.Regions;
using SparkManager;
using Unity;
using Xunit;
using ConfigurationService = Flare.ConfigurationService.Service.ConfigurationService;

namespace DalteRix.Tests.Links
{
    /// <summary>
    /// A dalterix:config link's JSON, read as URIHandler.ConfigFlare reads it and handed to the
    /// configuration service as ImmersiveView joins them (through UriConfigurationUtility), against the
    /// engine stand-in (the download and the confirmation box need WPF, which Mono lacks; the readers
    /// and the hand-over don't).
    /// </summary>
    [Collection("ServiceLocator")]
    public class ConfigurationLinkTests
    {
        [Fact]
        public void ALinkWithoutADirectoryAppliesItsUserIdAndSipControllerAsText()
        {
            ServiceTestSupport.WithStandIn((engine, standIn, container) =>
            {
                IConfigurationService config = container.Resolve<IConfigurationService>();
                ILoginService login = container.Resolve<ILoginService>();
                // The views that follow the settings (ImmersiveView's, not loaded here) listen to these.
                config.SettingAdded += (sender, e) => { };
                config.SettingUpdated += (sender, e) => { };
                config.Start("en");
                Assert.True(SessionHarness.PumpUntil(() => login.CurrentState == LoginState.Ready));
                URIHandler handler = new URIHandler(null, container.Resolve<ILogger>(), login, null, config);
                Activator.CreateInstance(typeof(UriConfigurationUtility), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { config, login, handler, container.Resolve<ILogger>() }, null);
                JsonValue response = JsonValue.Parse("{ \"accounts\": [ { \"userid\": \"2044\", \"signaling\": { \"address\": \"sip.example.test\", \"port\": 5061, \"domain\": \"example.test\", \"protocol\": \"tls\" } } ] }");
                var baseAccount = (JsonObject)((JsonArray)response["accounts"])[0];
                var parameters = new Dictionary<string, string>();

                Read(null, "GetUserIdConfig", parameters, baseAccount);
                Read(null, "GetSipConfiguration", parameters, baseAccount);
                SearchDirectorySettings directory = (SearchDirectorySettings)Read(handler, "GetLDAPConfiguration", parameters, baseAccount);
                ((Action<Dictionary<string, string>, SearchDirectorySettings>)typeof(URIHandler).GetField("ConfigurationRequestFromURI", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(handler))(parameters, directory);

                Assert.Equal("2044", parameters["SipUserAccount"]);
                Assert.Equal("sip.example.test:5061;transport=tls", parameters["SipControllerList"]);
                Assert.Equal("example.test", parameters["SipDomain"]);
                // The engine keeps them: the configuration read at the next start shows them.
                ConfigurationService next = Started();
                Assert.True(SessionHarness.PumpUntil(() => next.GetSettingByName("SipControllerList") != null && next.GetSettingByName("SipControllerList").stringValue == "sip.example.test:5061;transport=tls"));
                Assert.Equal("2044", next.GetSettingByName("SipUserAccount").stringValue);
            }, engine =>
            {
                // The shell's start (ImmersiveView makes the UriConfigurationUtility), with the engine at the stand-in.
                Bootstrapper bootstrapper = new Bootstrapper();
                bootstrapper.ConfigureContainer(DalteRix.Tests.Shell.BootstrapperTests.ShellCatalogue());
                bootstrapper.Container.RegisterInstance<IEngine>(engine);
                bootstrapper.Container.RegisterInstance<IRegionManager>(Fake.Of<IRegionManager>());
                bootstrapper.InitializeServiceModules();
                return bootstrapper.Container;
            });
        }

        [Fact]
        public void ASecondInstanceLeavesThePipeToTheFirst()
        {
            // The first instance's handler already listens on the pipe.
            using (var first = new NamedPipeServerStream(URIHandler.URLHandlerName, PipeDirection.InOut))
            {
                URIHandler second = new URIHandler(null, Fake.Of<ILogger>(), Fake.Of<ILoginService>(), null, null);

                // The second instance's pipe thread ends without throwing (thrown there, it ends the process).
                typeof(URIHandler).GetMethod("URLHandlerServer", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(second, new object[] { null });
            }
        }

        [Fact]
        public void ClosingWithoutAStartedHandlerDoesNotThrow()
        {
            // ImmersiveView starts the handler only when the install path is registered, but stops it on every close.
            new URIHandler(null, Fake.Of<ILogger>(), Fake.Of<ILoginService>(), null, null).ShutDown();
        }

        [Fact]
        public void ALinkNoInstanceTakesIsLoggedWithoutThrowing()
        {
            // The running instance's pipe is busy or gone: the connect times out.
            URIHandler second = new URIHandler(null, Fake.Of<ILogger>(), Fake.Of<ILoginService>(), null, null);

            typeof(URIHandler).GetMethod("WriteArgsToLocalPipe", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(second, new object[] { new List<string> { "dalterix:call?2002" } });
        }

        private static ConfigurationService Started()
        {
            ConfigurationService config = new ConfigurationService();
            config.SettingAdded += (sender, e) => { };
            config.SettingUpdated += (sender, e) => { };
            config.ConfigSvcStateChanged += (sender, e) => { };
            config.Start("en");
            return config;
        }

        private static object Read(URIHandler handler, string reader, Dictionary<string, string> parameters, JsonObject baseAccount)
        {
            return typeof(URIHandler).GetMethod(reader, BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic).Invoke(handler, new object[] { parameters, baseAccount });
        }
    }
}
