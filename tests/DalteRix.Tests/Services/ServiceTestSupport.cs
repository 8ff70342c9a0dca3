using System;
using System.Collections.Generic;
using CommonServiceLocator;
using EngineStandIn;
using Flare.Framework.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using SparkManager;
using Unity;

namespace DalteRix.Tests.Services
{
    /// <summary>
    /// The container the services resolve their engine, logger and event aggregator from, the
    /// engine class against the engine stand-in, and an engine double for the error paths the engine stand-in does not produce: it keeps what is
    /// sent (numbering requests like the engine class) and delivers the messages a test raises.
    /// </summary>
    internal sealed class ServiceTestSupport
    {
        private EventHandler<ReceivedEventArgs> received;
        private int lastRequestId;

        public ServiceTestSupport()
        {
            this.Sent = new List<BaseMessage>();
            this.ScriptedEngine = Fake.Of<IEngine>(new Dictionary<string, Func<object[], object>>
            {
                { "add_MessageReceived", args => { this.received += (EventHandler<ReceivedEventArgs>)args[0]; return null; } },
                { "remove_MessageReceived", args => { this.received -= (EventHandler<ReceivedEventArgs>)args[0]; return null; } },
                { "SendMessage", args => { this.Send((BaseMessage)args[0]); return null; } },
                { "RequestLogin", args => { this.Send(new LoginRequest { username = (string)args[0], password = (string)args[1], forceLogin = (bool)args[2] }); return null; } },
                { "RequestLogoff", args => { this.Send(new LogoffRequest()); return null; } },
            });
        }

        public IEngine ScriptedEngine { get; private set; }

        public List<BaseMessage> Sent { get; private set; }

        public static IUnityContainer Container(IEngine engine)
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IEngine>(engine);
            container.RegisterInstance<ILogger>(Fake.Of<ILogger>());
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            return container;
        }

        /// <summary>
        /// Runs the job against the engine class connected to a fresh engine stand-in on 127.0.0.1,
        /// in the container above (or the one the test makes), started as SparkService starts it
        /// once the engine runs; both are stopped afterwards.
        /// </summary>
        public static void WithStandIn(Action<SparkEngine, StandIn, IUnityContainer> job, Func<IEngine, IUnityContainer> makeContainer = null)
        {
            StandIn standIn = new StandIn(AppDomain.CurrentDomain.BaseDirectory);
            standIn.Start(0);
            SparkEngine engine = new SparkEngine { Address = "127.0.0.1", Port = standIn.Port };
            IUnityContainer container = (makeContainer ?? Container)(engine);
            try
            {
                engine.Start(new RegisterApplicationRequest { applicationName = "Galdevia Communicator" });
                job(engine, standIn, container);
            }
            finally
            {
                engine.Stop();
                standIn.Stop();
            }
        }

        public void Raise(BaseMessage message)
        {
            this.received(this.ScriptedEngine, new ReceivedEventArgs(message));
        }

        private void Send(BaseMessage message)
        {
            BaseRequest request = message as BaseRequest;
            if (request != null && request.requestId == -1)
            {
                request.requestId = ++this.lastRequestId;
            }

            this.Sent.Add(message);
        }
    }
}
