using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Threading;
using DalteRix.Client.Library.Events;
using DalteRix.Client.Library.Module;
using EngineStandIn;
using Flare.AggregatedContactsService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.LoginService.Interfaces;
using Flare.OnexPService.Interfaces;
using Flare.SessionService;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service;
using Flare.VideoService.Interfaces;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.ServiceLocation;
using Moq;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Session
{
    /// <summary>
    /// The session service as the program sets it up (SipSessionServiceModule's registrations in
    /// the container behind the ServiceLocator), with the engine class talking to the engine
    /// stand-in on 127.0.0.1. The services around it (login, configuration, contacts, video) are
    /// mocks that answer with defaults.
    /// </summary>
    internal sealed class SessionHarness : IDisposable
    {
        private readonly StandIn standIn;

        internal SessionHarness()
        {
            // As in the WPF application, the pack: scheme of the images is known before sessions
            // are made (WindowsBase registers it).
            Assert.Equal("pack", System.IO.Packaging.PackUriHelper.UriSchemePack);

            this.standIn = new StandIn(AppDomain.CurrentDomain.BaseDirectory);
            this.standIn.Start(0);
            this.Engine = new SparkEngine { Address = "127.0.0.1", Port = this.standIn.Port };

            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IUnityContainer>(container);
            container.RegisterInstance<IEngine>(this.Engine);
            EventAggregator eventAggregator = new EventAggregator();
            container.RegisterInstance<IEventAggregator>(eventAggregator);
            container.RegisterInstance<ILogger>(new Mock<ILogger>().Object);
            container.RegisterInstance<ILoginService>(new Mock<ILoginService>().Object);
            container.RegisterInstance<IConfigurationService>(new Mock<IConfigurationService>().Object);
            container.RegisterInstance<IAggregatedContactsService>(new Mock<IAggregatedContactsService>().Object);
            container.RegisterInstance<IAdapterService>(new Mock<IAdapterService>().Object);
            container.RegisterInstance<IVideoService>(new Mock<IVideoService>().Object);
            container.RegisterInstance<IReflectionUtility>(new Flare.Framework.Utility.ReflectionUtility());
            container.RegisterType<ISessionProxyManager, SessionProxyManager>(new ContainerControlledLifetimeManager());
            container.RegisterType<ISessionService, SessionService>(new ContainerControlledLifetimeManager());
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));

            // The capabilities as the policies grant them: the policy module applies the base and
            // AuraPolicy policies once the main module reports loaded, as at the program's start.
            container.RegisterInstance<IFlareCapabilityManager>(new FlareCapabilityManager());
            ModuleCatalog catalog = new ModuleCatalog();
            catalog.AddModule(new ModuleInfo(FlareModuleIdentifier.PolicyModule, typeof(PolicyModule).AssemblyQualifiedName));
            new PolicyModule(null, eventAggregator, catalog).Initialize();
            eventAggregator.GetEvent<MainModuleLoadedEvent>().Publish(new ExtendedModuleInfo { ModuleInfo = new ModuleInfo(FlareModuleIdentifier.MainModule, FlareModuleIdentifier.MainModule) });

            this.Engine.Start(new RegisterApplicationRequest { applicationName = "DalteRix tests" });
            this.Service = (SessionService)ServiceLocator.Current.GetInstance<ISessionService>();
            this.ProxyManager = (SessionProxyManager)ServiceLocator.Current.GetInstance<ISessionProxyManager>();
            this.Service.SessionStateChanged += (sender, e) => this.States.Add(e);

            // A conference reads the user's language for its web collaboration address.
            Mock<IApplicationSettings> applicationSettings = new Mock<IApplicationSettings>();
            applicationSettings.Setup(s => s.GetActiveCultureName()).Returns("en-US");
            container.RegisterInstance<IApplicationSettings>(applicationSettings.Object);
        }

        internal SparkEngine Engine { get; private set; }

        /// <summary>
        /// The engine stand-in, for what the far end starts (FarEnd).
        /// </summary>
        internal StandIn StandIn
        {
            get { return this.standIn; }
        }

        internal SessionService Service { get; private set; }

        internal SessionProxyManager ProxyManager { get; private set; }

        /// <summary>
        /// Every SessionStateChanged the service raised, in order.
        /// </summary>
        internal List<SessionStatusEventArgs> States { get; } = new List<SessionStatusEventArgs>();

        /// <summary>
        /// Places an audio call to the address the way the contact views do.
        /// </summary>
        internal ITwoPartySession Call(string address)
        {
            // Outgoing sessions are refused for 1.5 s after the last one (and after the start).
            PumpUntil(() => false, 1600);
            ITwoPartySession session = this.Service.CreateOutgoingSession();
            this.Service.RequestAddParticipant(session, this.Service.CreateParticipant(address, string.Empty, string.Empty, null));
            this.Service.RequestStartSession(session, Flare.Framework.Enums.CallingMode.NormalAudio);
            return session;
        }

        internal bool Reached(IFlareSession session, SessionState state)
        {
            return PumpUntil(() => this.States.Exists(e => e.Session == session && e.CurrentState == state));
        }

        /// <summary>
        /// The engine raises what it receives on the dispatcher of the thread that made it.
        /// </summary>
        internal static bool PumpUntil(Func<bool> done, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            DispatcherFrame frame = new DispatcherFrame();
            DispatcherTimer timer = new DispatcherTimer(TimeSpan.FromMilliseconds(10), DispatcherPriority.Background, (sender, e) =>
            {
                if (done() || watch.ElapsedMilliseconds > milliseconds)
                {
                    frame.Continue = false;
                }
            }, Dispatcher.CurrentDispatcher);
            timer.Start();
            try
            {
                Dispatcher.PushFrame(frame);
            }
            finally
            {
                // A condition that throws fails its own test, not the later ones on this thread.
                timer.Stop();
            }

            return done();
        }

        public void Dispose()
        {
            this.Engine.Stop();
            this.standIn.Stop();
        }
    }
}
