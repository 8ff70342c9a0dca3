/*
 * Checks the engine launch and stop through SparkService and LoginService's state sequence, using
 * two kinds of engine. One is a real SparkEngine connected to StandIn through
 * ServiceTestSupport.WithStandIn. The other is ServiceTestSupport's scripted engine, where a test
 * raises engine messages itself and reads back what was sent. Container builds each test's Unity
 * container and adds a policy-module fake whose HandleLogout sets policyLogoutHandled, so a test
 * can tell whether a logout reached the policy module. Login builds a LoginService over a fake
 * configuration service and fires the configuration's DATA_AVAILABLE itself. The shared
 * "ServiceLocator" collection keeps these tests from running in parallel with others that replace
 * the global ServiceLocator provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using DalteRix.Tests.Session;
using Flare.ConfigurationService.Constants;
using Flare.ConfigurationService.CustomEventArgs;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.LoginService.Enums;
using Flare.SparkService.Enums;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using SparkManager;
using Unity;
using Xunit;
using ConfigurationService = Flare.ConfigurationService.Service.ConfigurationService;
using LoginService = Flare.LoginService.LoginService;
using SparkService = Flare.SparkService.Service.SparkService;

namespace DalteRix.Tests.Services
{
    /// <summary>
    /// Start, login and logout (jobs 1-3): the engine's launch through SparkService, the
    /// configuration and login services against the engine stand-in through the engine class, and
    /// the login rules against engine replies.
    /// </summary>
    [Collection("ServiceLocator")]
    public class LoginTests
    {
        /// <summary>
        /// Set only by the policy-module fake registered in Container; xUnit makes a new class
        /// instance per test, so it starts false in each test.
        /// </summary>
        private bool policyLogoutHandled;

        [Fact]
        public void ConfigurationThenLoginAndLogoutGoThroughTheEngine()
        {
            // this.Container is passed as the container factory, so the real engine's container
            // also carries the policy-module fake that records HandleLogout.
            ServiceTestSupport.WithStandIn((engine, standIn, container) =>
            {
                ConfigurationService config = new ConfigurationService();
                config.SettingAdded += (sender, e) => { };
                config.SettingUpdated += (sender, e) => { };
                config.EnableDialingRulesUpdated += (sender, e) => { };
                // The login service runs over the real configuration service and leaves NONE only
                // once that service reports its data.
                LoginService login = new LoginService(config, container.Resolve<IEventAggregator>(), Fake.Of<ILogger>());
                List<LoginState> states = new List<LoginState>();
                // Records every state in order, for the sequence compared below.
                login.LoginStatusChanged += (sender, e) => states.Add(e.CurrentState);

                // Starting the configuration reads the settings through the engine; reaching
                // UNINIT shows the data arrived.
                config.Start("en");
                Assert.True(SessionHarness.PumpUntil(() => login.CurrentState == LoginState.UNINIT));
                Assert.Equal("example.com", config.GetSettingByName("SipDomain").stringValue);

                // Logging in and waiting for IsLoggedIn covers the LOGGING_IN and LOGGED_IN steps.
                login.StartLogin("2001", "pw");
                Assert.True(SessionHarness.PumpUntil(() => login.IsLoggedIn));
                login.StartLogout(true);
                // UNINIT alone was already the state before login, so the count of 6 makes the
                // wait cover the whole sequence checked below.
                Assert.True(SessionHarness.PumpUntil(() => login.CurrentState == LoginState.UNINIT && states.Count == 6));

                Assert.True(new[] { LoginState.UNINIT, LoginState.LOGGING_IN, LoginState.LOGGED_IN, LoginState.LOGGING_OUT, LoginState.NOT_LOGGED_IN, LoginState.UNINIT }.SequenceEqual(states));
                Assert.True(this.policyLogoutHandled);
                // The extension given to StartLogin ends up in the configuration's server client
                // settings.
                Assert.Equal("2001", config.OnexPServerClientConfig.Extension);
            }, this.Container);
        }

        [Fact]
        public void SparkStartLaunchesTheEngineAndStopEndsItWithTheStatesBothMainWindowsWaitFor()
        {
            // Binding to port 0 lets the OS pick a free port, which is read and released so the
            // launched engine can listen on it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int freePort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // SparkService takes only a logger; it gets its engine from the container registered
            // here.
            this.Container(new SparkEngine { Address = "127.0.0.1", Port = freePort });
            SparkService spark = new SparkService(Fake.Of<ILogger>());
            List<SparkState> states = new List<SparkState>();
            // Status changes can come from the launch worker as well as the test thread, so every
            // add and read of the list takes its lock.
            spark.StatusChanged += (sender, e) => { lock (states) { states.Add(e.CurrentState); } };

            // The engine stand-in is launched through the native library beside the tests
            // (libDalteRixEngineDll.so, which .ci/run builds), as the program launches the engine.
            spark.Start();
            bool connected = SessionHarness.PumpUntil(() => { lock (states) { return states.Contains(SparkState.Connected); } }, 15000);
            // ImmersiveView shows its shell on Connected; MainWindow's close (Window_Closing) stops the
            // engine while it runs (Started, Connecting or Connected) and closes the window on Terminated.
            SparkState whenClosed = spark.CurrentState;
            spark.Stop();
            // Stop must report both Terminated and Down; either one alone does not end the wait.
            bool down = SessionHarness.PumpUntil(() => { lock (states) { return states.Contains(SparkState.Terminated) && states.Contains(SparkState.Down); } }, 15000);

            Assert.True(connected);
            Assert.Equal(SparkState.Connected, whenClosed);
            Assert.True(down);
            // The native stop ended the engine stand-in: its port is closed.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", freePort));
        }

        [Fact]
        public void SparkStartThatFailsOnItsWorkerReportsCouldNotLaunchAndBlocksRestart()
        {
            // An engine whose port cannot be read: the launch fails on the worker before the native call.
            this.Container(Fake.Of<IEngine>(new Dictionary<string, Func<object[], object>> { { "get_Port", args => { throw new InvalidOperationException(); } } }));
            SparkService spark = new SparkService(Fake.Of<ILogger>());
            List<SparkServiceError> errors = new List<SparkServiceError>();
            spark.StatusChanged += (sender, e) => errors.Add(e.Error);

            spark.Start();

            Assert.True(SessionHarness.PumpUntil(() => errors.Contains(SparkServiceError.COULD_NOT_LAUNCH)));
            // After the failed launch the service stays in Starting rather than moving back to a
            // stopped state.
            Assert.Equal(SparkState.Starting, spark.CurrentState);
            // Assert.Throws needs the exact type, so the refused restart must throw Exception
            // itself, not a subclass.
            Assert.Throws<Exception>(() => spark.Start());
        }

        [Fact]
        public void LoginBeforeTheConfigurationIsReadySendsNothing()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            // With a null listener, Login never raises DATA_AVAILABLE, so the service stays at
            // NONE.
            LoginService login = this.Login(support, null);

            login.StartLogin("2001", "pw");

            Assert.Equal(LoginState.NONE, login.CurrentState);
            // Sent records every request given to the scripted engine, so an empty list means no
            // login request went out.
            Assert.Empty(support.Sent);
        }

        [Fact]
        public void WrongPasswordIsRefusedAndReturnsToUninitWithLoginInvalid()
        {
            ServiceTestSupport.WithStandIn((engine, standIn, container) =>
            {
                ConfigurationService config = new ConfigurationService();
                config.SettingAdded += (sender, e) => { };
                config.SettingUpdated += (sender, e) => { };
                LoginService login = new LoginService(config, container.Resolve<IEventAggregator>(), Fake.Of<ILogger>());
                Flare.LoginService.CustomEventArgs.LoginStatusEventArgs last = null;
                // Keeps only the latest event, whose error fields are checked below.
                login.LoginStatusChanged += (sender, e) => last = e;
                config.Start("en");
                Assert.True(SessionHarness.PumpUntil(() => login.CurrentState == LoginState.UNINIT));

                // The password "wrong" is refused by StandIn, unlike "pw" in the test above.
                login.StartLogin("2001", "wrong");

                Assert.True(SessionHarness.PumpUntil(() => last.Error == LoginError.LOGIN_INVALID));
                Assert.Equal(LoginState.UNINIT, login.CurrentState);
                // The engine's authorization failure code is passed on as the detailed error.
                Assert.Equal(ReturnCode.RC_FAILURE_AUTHORIZATION, last.DetailedError);
            }, this.Container);
        }

        [Fact]
        public void RegistrationLostWhileLoggedInRunsTheWholeLogout()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            List<LoginState> states = new List<LoginState>();
            // Login raises DATA_AVAILABLE before attaching the listener, so the recorded states
            // start at LOGGING_IN, not UNINIT.
            LoginService login = this.Login(support, e => states.Add(e.CurrentState));
            login.StartLogin("2001", "pw");
            // A registered status event from the engine moves the service to LOGGED_IN.
            support.Raise(new LoginStatusEvent { registered = true });

            // Losing the registration runs the same logout chain as a requested logout, down to
            // UNINIT, and calls the policy module.
            support.Raise(new LoginStatusEvent { registered = false });

            Assert.True(new[] { LoginState.LOGGING_IN, LoginState.LOGGED_IN, LoginState.LOGGING_OUT, LoginState.NOT_LOGGED_IN, LoginState.UNINIT }.SequenceEqual(states));
            Assert.True(this.policyLogoutHandled);
        }

        [Fact]
        public void LoginTheEngineAcceptsAtOnceOutlastsTheLoginTimeout()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            // The engine reports the registration before the login request has returned.
            LoginService login = this.Login(support, e => { if (e.CurrentState == LoginState.LOGGING_IN) support.Raise(new LoginStatusEvent { registered = true }); });

            login.StartLogin("2001", "pw");

            // No pumping is needed: the login completed synchronously inside StartLogin.
            Assert.True(login.IsLoggedIn);
            // LoginServiceTimeout is 10 s.
            Assert.False(SessionHarness.PumpUntil(() => !login.IsLoggedIn, 11000));
        }

        [Fact]
        public void StopWhileTheEngineIsStillLaunchingLeavesItStopped()
        {
            // Set when Shutdown is reported; it also releases the blocked Port read.
            ManualResetEvent stopped = new ManualResetEvent(false);
            // The launch reads the engine's port first; here that read waits until the stop is through (1 s at most).
            this.Container(Fake.Of<IEngine>(new Dictionary<string, Func<object[], object>> { { "get_Port", args => { stopped.WaitOne(1000); return 0; } } }));
            SparkService spark = new SparkService(Fake.Of<ILogger>());
            List<SparkState> states = new List<SparkState>();
            spark.StatusChanged += (sender, e) => { lock (states) { states.Add(e.CurrentState); } if (e.CurrentState == SparkState.Shutdown) stopped.Set(); };
            try
            {
                spark.Start();
                // Stop comes at once, while the worker is still blocked in the Port read.
                spark.Stop();

                Assert.True(SessionHarness.PumpUntil(() => stopped.WaitOne(0)));
                // For 2000 ms no later status may follow Shutdown; a released launch worker must
                // not report any further state after it.
                Assert.False(SessionHarness.PumpUntil(() => { lock (states) { return states.Last() != SparkState.Shutdown; } }, 2000));
            }
            finally
            {
                // The static native stop runs even when an assertion fails, so any engine started
                // by the worker is ended.
                SparkService.DalteRixEngineStop();
            }
        }

        [Fact]
        public void FailedLogoffKeepsTheUserLoggedIn()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            Flare.LoginService.CustomEventArgs.LoginStatusEventArgs last = null;
            LoginService login = this.Login(support, e => last = e);
            login.StartLogin("2001", "pw");
            support.Raise(new LoginStatusEvent { registered = true });

            login.StartLogout(true);
            // A logoff response with the TIMEOUT status code makes the logout fail.
            support.Raise(new LogoffResponse { statusCode = (int)ReturnCode.TIMEOUT });

            Assert.True(login.IsLoggedIn);
            Assert.Equal(LoginError.LOGOUT_INVALID, last.Error);
            // The policy module's logout handling runs only when a logout completes, so it must
            // not have been called here.
            Assert.False(this.policyLogoutHandled);
        }

        private IUnityContainer Container(IEngine engine)
        {
            // The base container also sets the global ServiceLocator provider, from which the
            // services resolve the engine.
            IUnityContainer container = ServiceTestSupport.Container(engine);
            // The policy fake is registered under the interface's full name, so only a lookup by
            // that name gets it.
            container.RegisterInstance<IPolicyModule>(typeof(IPolicyModule).FullName, Fake.Of<IPolicyModule>(new Dictionary<string, Func<object[], object>>
            {
                { "HandleLogout", args => this.policyLogoutHandled = true },
            }));
            return container;
        }

        /// <summary>
        /// A login service over the scripted engine whose configuration service reports its data once,
        /// so the login service waits at UNINIT; without a listener it stays at NONE.
        /// </summary>
        private LoginService Login(ServiceTestSupport support, Action<Flare.LoginService.CustomEventArgs.LoginStatusEventArgs> listener)
        {
            IUnityContainer container = this.Container(support.ScriptedEngine);
            // Receives the handler the LoginService constructor adds to ConfigSvcStateChanged, so
            // the test can raise the event itself.
            EventHandler<ConfigSvcStateChangedEventArgs> configStateChanged = null;
            IConfigurationService config = Fake.Of<IConfigurationService>(new Dictionary<string, Func<object[], object>>
            {
                { "add_ConfigSvcStateChanged", args => configStateChanged = (EventHandler<ConfigSvcStateChangedEventArgs>)args[0] },
            });
            LoginService login = new LoginService(config, container.Resolve<IEventAggregator>(), Fake.Of<ILogger>());
            if (listener != null)
            {
                // Raising DATA_AVAILABLE before the listener is attached moves the service to
                // UNINIT without the listener seeing that change.
                configStateChanged(config, new ConfigSvcStateChangedEventArgs { State = ConfigServiceState.DATA_AVAILABLE });
                login.LoginStatusChanged += (sender, e) => listener(e);
            }

            return login;
        }
    }
}
