using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using DalteRix.Tests.Session;
using EngineStandIn;
using IxleRa.Core;
using IxleRa.Plugins.OneXPlugin;
using Microsoft.Practices.ServiceLocation;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Plugin
{
    /// <summary>
    /// The headset plug-in as its host loads it: the host hands it a context and a session, sets no
    /// service locator, and the plug-in talks to the engine (here the stand-in on 127.0.0.1) through
    /// APIInterface.
    /// </summary>
    [Collection("ServiceLocator")]
    public class OnexPluginTests
    {
        [Fact]
        public void PluginWithNoLocatorRegistersWithTheEngineAndReceivesItsPresence()
        {
            // The host sets no service locator, so APIInterface makes its own engine at the
            // address and port of the host's settings (here the tests' App.config).
            StandIn standIn = new StandIn(AppDomain.CurrentDomain.BaseDirectory);
            standIn.Start(int.Parse(ConfigurationManager.AppSettings["EnginePort"]));
            IServiceLocator locator = ServiceLocator.IsLocationProviderSet ? ServiceLocator.Current : null;
            ServiceLocator.SetLocatorProvider(null);
            List<object> received = new List<object>();
            APIInterface.MessageReceivedEventManager listener = received.Add;
            OnexPlugin plugin = new OnexPlugin();
            PluginContext context = new PluginContext();
            context.Set("GaldeviaSoftphones", new StringCollection());
            try
            {
                plugin.Initialize(context);
                plugin.InitializeSparkManager();
                APIInterface.MessageReceived += listener;

                Assert.True(SessionHarness.PumpUntil(() => received.OfType<RegisterLoggerResponse>().Any()));
                Assert.IsType<RegisterApplicationResponse>(received.First(m => m is BaseResponse));

                // The user sets Busy at the engine (as the softphone does); the engine reports the presence.
                APIInterface.SendMessage(new SetLocalUserPresenceRequest { presence = new PresenceData { personData = new PresenceElement { state = PresenceState.TYPE.BUSY } } });
                Assert.True(SessionHarness.PumpUntil(() => SessionManager.Instance.OpenSession(plugin).UserState == UserState.In_A_Call));
            }
            finally
            {
                APIInterface.MessageReceived -= listener;
                plugin.StopSparkManager();
                standIn.Stop();
                ServiceLocator.SetLocatorProvider(locator == null ? null : (ServiceLocatorProvider)(() => locator));
            }
        }

        [Fact]
        public void EnginePresenceReachesTheDeviceAsMapped()
        {
            OnexPlugin plugin = new OnexPlugin();
            PluginContext context = new PluginContext();
            context.Set("GaldeviaSoftphones", new StringCollection());
            plugin.Initialize(context);
            IxleRa.Core.Session session = SessionManager.Instance.OpenSession(plugin);

            plugin.OneX_MessageReceived(Presence(PresenceState.TYPE.BUSY));
            Assert.Equal(UserState.In_A_Call, session.UserState);

            plugin.OneX_MessageReceived(Presence(PresenceState.TYPE.ONLINE));
            Assert.Equal(UserState.Available, session.UserState);

            plugin.OneX_MessageReceived(Presence(PresenceState.TYPE.AWAY));
            Assert.Equal(UserState.Closed, session.UserState);

            plugin.OneX_MessageReceived(Presence(PresenceState.TYPE.OFFLINE));
            Assert.Equal(UserState.Closed, session.UserState);
        }

        private static LocalUserPresenceEvent Presence(PresenceState.TYPE state)
        {
            return new LocalUserPresenceEvent { presence = new PresenceData { personData = new PresenceElement { state = state } } };
        }
    }
}
