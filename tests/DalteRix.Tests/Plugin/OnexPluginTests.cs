using System;
using System.Collections.Generic;
using System.Collections.Specialized;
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
    /// The headset plug-in as its host loads it: the host hands it a context and a session, and the
    /// plug-in talks to the engine (here the stand-in on 127.0.0.1) through APIInterface.
    /// </summary>
    [Collection("ServiceLocator")]
    public class OnexPluginTests
    {
        [Fact]
        public void PluginRegistersWithTheEngineAndItsLoggerOnceTheEngineAnswersPass()
        {
            StandIn standIn = new StandIn(AppDomain.CurrentDomain.BaseDirectory);
            standIn.Start(0);
            UnityContainer container = new UnityContainer();
            container.RegisterInstance<IEngine>(new SparkEngine { Address = "127.0.0.1", Port = standIn.Port });
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            List<object> received = new List<object>();
            APIInterface.MessageReceivedEventManager listener = received.Add;
            APIInterface.MessageReceived += listener;
            OnexPlugin plugin = new OnexPlugin();
            PluginContext context = new PluginContext();
            context.Set("GaldeviaSoftphones", new StringCollection());
            try
            {
                plugin.Initialize(context);
                plugin.InitializeSparkManager();

                Assert.True(SessionHarness.PumpUntil(() => received.OfType<RegisterLoggerResponse>().Any()));
                Assert.IsType<RegisterApplicationResponse>(received.First(m => m is BaseResponse));
            }
            finally
            {
                APIInterface.MessageReceived -= listener;
                plugin.StopSparkManager();
                standIn.Stop();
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

            plugin.OneX_MessageReceived(Presence(PresenceState.TYPE.AWAY));
            Assert.Equal(UserState.Available, session.UserState);

            plugin.OneX_MessageReceived(Presence(PresenceState.TYPE.OFFLINE));
            Assert.Equal(UserState.Closed, session.UserState);
        }

        private static LocalUserPresenceEvent Presence(PresenceState.TYPE state)
        {
            return new LocalUserPresenceEvent { presence = new PresenceData { personData = new PresenceElement { state = state } } };
        }
    }
}
