using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DalteRix.Tests.Session;
using EngineStandIn;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Spark
{
    /// <summary>
    /// The engine class against the engine stand-in over 127.0.0.1. The engine raises what it
    /// receives on the dispatcher of the thread that made it, so the test pumps that dispatcher.
    /// </summary>
    public class EngineLoopbackTests
    {
        [Fact]
        public void RegisterThenLoginIsAnsweredWithMatchingResponseAndEvent()
        {
            StandIn standIn = new StandIn(AppDomain.CurrentDomain.BaseDirectory);
            standIn.Start(0);
            SparkEngine engine = new SparkEngine { Address = "127.0.0.1", Port = standIn.Port };
            List<BaseMessage> received = new List<BaseMessage>();
            engine.MessageReceived += (sender, e) => received.Add(e.msg);
            try
            {
                engine.Start(new RegisterApplicationRequest { applicationName = "DalteRix tests" });
                Assert.True(engine.Connected);
                Assert.True(SessionHarness.PumpUntil(() => received.OfType<StartupStatusEvent>().Any()));
                Assert.Equal("started", received.OfType<StartupStatusEvent>().Single().status);
                Assert.IsType<RegisterApplicationResponse>(received[0]);

                LoginRequest login = new LoginRequest { username = "2001", password = "pw", forceLogin = true };
                engine.SendMessage(login);
                Assert.NotEqual(-1, login.requestId);
                Assert.True(SessionHarness.PumpUntil(() => received.OfType<LoginStatusEvent>().Any()));

                LoginResponse response = received.OfType<LoginResponse>().Single();
                Assert.Equal(login.requestId, response.requestId);
                Assert.Equal(0, response.statusCode);
                LoginStatusEvent status = received.OfType<LoginStatusEvent>().Single();
                Assert.True(status.registered);
                Assert.Equal("2001", status.userName);
            }
            finally
            {
                engine.Stop();
                standIn.Stop();
            }
        }

        [Fact]
        public void StartWithoutAnEngineListeningReportsTheConnectionClosed()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int freePort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            SparkEngine engine = new SparkEngine { Address = "127.0.0.1", Port = freePort, RetryTime = 1 };
            bool closed = false;
            engine.ConnectionClosed += (sender, e) => closed = true;

            engine.Start(new RegisterApplicationRequest());

            Assert.True(closed);
            Assert.False(engine.Connected);
        }
    }
}
