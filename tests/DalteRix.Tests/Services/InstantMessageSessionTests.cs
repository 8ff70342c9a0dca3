/*
 * Most tests run InstantMessageService, through WithService, over the engine class connected to
 * the StandIn engine. They subscribe to the service's session events, start or receive chats, and
 * pump the message loop until the expected event or engine message arrives. The contacts service
 * is a Fake whose GetChatContact returns a contact for whatever address it is asked about, so
 * every session gets a contact. One test skips the service and feeds the engine class raw bytes
 * over a local TCP socket, checking that a message is decoded whole when one of its multibyte
 * characters crosses a read boundary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DalteRix.Tests.Session;
using EngineStandIn;
using Flare.AggregatedContactsService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.InstantMessage.CustomEventArgs;
using Flare.InstantMessage.Interfaces;
using Flare.InstantMessageService;
using Flare.LoginService.Interfaces;
using SparkManager;
using Unity;
using Xunit;
using ImMessage = Flare.InstantMessageService.InstantMessage;

namespace DalteRix.Tests.Services
{
    /// <summary>
    /// A chat started through the instant message service goes to the engine stand-in, comes back
    /// as an engine session, and what the session sends goes out through the engine.
    /// </summary>
    [Collection("ServiceLocator")]
    public class InstantMessageSessionTests
    {
        [Fact]
        public void StartedChatBecomesASessionThatSendsThroughTheEngineAndEnds()
        {
            this.WithService((service, engine, standIn) =>
            {
                List<BaseMessage> received = new List<BaseMessage>();
                // Recording every engine message lets the test wait for the engine's reply to the
                // send, not just for the service's event.
                engine.MessageReceived += (sender, e) => received.Add(e.msg);
                IInstantMessageSession created = null;
                IInstantMessageSession ended = null;
                service.InstantMessageSessionCreated += (sender, e) => created = e.Session;
                service.InstantMessageSessionEnded += (sender, e) => ended = e.Session;

                service.StartInstantMessageSession("bob@example.com");
                Assert.True(SessionHarness.PumpUntil(() => created != null));
                Assert.Equal("bob@example.com", created.RemoteUser);
                Assert.Equal("bob@example.com", created.Contact.DefaultChatAddress);
                // The session can be looked up under its id by the time the created event has been
                // seen.
                Assert.Same(created, service.FindSession(created.SessionId));

                var message = new ImMessage { Content = "hello" };
                created.SendMessage(message);
                // SendMessage stamps the message with the session id before it goes out.
                Assert.Equal(created.SessionId, message.SessionId);
                Assert.True(SessionHarness.PumpUntil(() => received.OfType<SendInstantMessageResponse>().Any()));

                service.EndInstantMessageSession(created.SessionId);
                Assert.True(SessionHarness.PumpUntil(() => ended != null));
                Assert.Same(created, ended);
                // Ending removes the session from the service, so a lookup by its id returns null.
                Assert.Null(service.FindSession(created.SessionId));
            });
        }

        [Fact]
        public void ASentMessageTellsTheFarEndTheChatIsActiveNotTyping()
        {
            this.WithService((service, engine, standIn) =>
            {
                List<BaseMessage> received = new List<BaseMessage>();
                engine.MessageReceived += (sender, e) => received.Add(e.msg);
                IInstantMessageSession created = null;
                service.InstantMessageSessionCreated += (sender, e) => created = e.Session;
                service.StartInstantMessageSession("bob@example.com");
                Assert.True(SessionHarness.PumpUntil(() => created != null));

                created.SendMessage(new ImMessage { Content = "hello" });

                Assert.True(SessionHarness.PumpUntil(() => received.OfType<InstantMessageDeliveredEvent>().Any()));
                // The delivered message's session state must be ACTIVE, the state after a message
                // is sent, rather than a typing state.
                Assert.Equal(InstantMessageSessionState.TYPE.ACTIVE, received.OfType<InstantMessageDeliveredEvent>().Single().message.sessionState);
            });
        }

        [Fact]
        public void SecondChatWithTheSameUserReplacesTheFirstOneToOneSession()
        {
            this.WithService((service, engine, standIn) =>
            {
                List<IInstantMessageSession> created = new List<IInstantMessageSession>();
                service.InstantMessageSessionCreated += (sender, e) => created.Add(e.Session);

                service.StartInstantMessageSession("bob@example.com");
                Assert.True(SessionHarness.PumpUntil(() => created.Count == 1));
                service.StartInstantMessageSession("bob@example.com");
                Assert.True(SessionHarness.PumpUntil(() => created.Count == 2));

                // The second start makes a new session with a new id and drops the first, so only
                // the second can be found.
                Assert.NotEqual(created[0].SessionId, created[1].SessionId);
                Assert.Null(service.FindSession(created[0].SessionId));
                Assert.Same(created[1], service.FindSession(created[1].SessionId));
            });
        }

        [Fact]
        public void AMessageFromTheFarEndOpensAnIncomingSessionAndArrives()
        {
            this.WithService((service, engine, standIn) =>
            {
                IInstantMessageSession created = null;
                List<string> arrived = new List<string>();
                service.InstantMessageSessionCreated += (sender, e) =>
                {
                    created = e.Session;
                    // Subscribing inside the created handler catches the very message that opened
                    // the session.
                    e.Session.InstantMessageReceived += (s, m) => arrived.Add(m.Message.Content);
                };

                // FarEnd has the StandIn engine deliver a chat from bob before any session for bob
                // exists.
                standIn.FarEnd("im bob@example.com hello there");

                Assert.True(SessionHarness.PumpUntil(() => arrived.Count > 0));
                Assert.Equal("bob@example.com", created.RemoteUser);
                Assert.Equal(new[] { "hello there" }, arrived);

                // A card's Message opens the chat with the bare address; listed 2002 writes from its sip: URI into it.
                service.StartInstantMessageSession("2002@example.com");
                Assert.True(SessionHarness.PumpUntil(() => created.RemoteUser == "2002@example.com"));
                IInstantMessageSession card = created;
                standIn.FarEnd("im 2002 hi");
                Assert.True(SessionHarness.PumpUntil(() => arrived.Count > 1));
                // No new session was created for 2002's message, so it landed in the card's
                // session.
                Assert.Same(card, created);
            });
        }

        [Fact]
        public void AMessageWhoseLetterIsSplitBetweenTwoReadsArrivesWhole()
        {
            // Port 0 lets the system pick a free port, and the engine class is pointed at it as
            // the client side of the connection.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            SparkEngine engine = new SparkEngine { Address = "127.0.0.1", Port = ((IPEndPoint)listener.LocalEndpoint).Port };
            List<BaseMessage> received = new List<BaseMessage>();
            engine.MessageReceived += (sender, e) => received.Add(e.msg);
            InstantMessageReceivedEvent sent = new InstantMessageReceivedEvent { message = new SparkManager.InstantMessage { sessionId = "im1", from = "bob@example.com", body = "Grüße" } };
            try
            {
                engine.Start(new RegisterApplicationRequest());
                // This blocks until the engine class, started above, connects.
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    // The engine class reads 1000 bytes at a time; the ü starts at the last of them.
                    string xml = engine.SerializeAsXML(sent);
                    // The padding puts exactly 997 bytes before the G, so G and r take bytes 998
                    // and 999 and the two-byte ü takes bytes 1000 and 1001, split between two
                    // reads. For example, a 300-byte prefix gives 697 a's. The prefix must stay
                    // under 997 bytes, or the count goes negative and the string constructor
                    // throws.
                    sent.message.body = new string('a', 997 - Encoding.UTF8.GetByteCount(xml.Substring(0, xml.IndexOf("Grüße")))) + "Grüße";
                    // The message is serialized again with the padded body and followed by a zero
                    // byte as its end marker.
                    byte[] bytes = Encoding.UTF8.GetBytes(engine.SerializeAsXML(sent) + "\0");
                    client.GetStream().Write(bytes, 0, bytes.Length);
                    Assert.True(SessionHarness.PumpUntil(() => received.Any()));
                }
            }
            finally
            {
                engine.Stop();
                listener.Stop();
            }

            // Checked after the connection and the engine are closed: the body must equal the
            // padded text, with the ü intact.
            Assert.Equal(sent.message.body, ((InstantMessageReceivedEvent)received[0]).message.body);
        }

        [Fact]
        public void AParticipantAddedToAChatMakesItAGroupChat()
        {
            this.WithService((service, engine, standIn) =>
            {
                IInstantMessageSession created = null;
                service.InstantMessageSessionCreated += (sender, e) => created = e.Session;
                service.StartInstantMessageSession("bob@example.com");
                Assert.True(SessionHarness.PumpUntil(() => created != null));

                // Adding one more participant turns the one-to-one chat into a multi-user session
                // once the engine has answered.
                created.AddParticipants(new List<IContact> { Contact("carol@example.com") });

                Assert.True(SessionHarness.PumpUntil(() => created.IsMultiUser));
            });
        }

        /// <summary>
        /// The instant message service over the engine class, connected to the engine stand-in.
        /// </summary>
        private void WithService(Action<InstantMessageService, SparkEngine, StandIn> job)
        {
            ServiceTestSupport.WithStandIn((engine, standIn, container) =>
            {
                // GetChatContact returns a contact whose chat address is the address asked for,
                // which is why created.Contact.DefaultChatAddress matches RemoteUser.
                var contacts = Fake.Of<IAggregatedContactsService>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetChatContact", args => Contact((string)args[0]) },
                });
                job(new InstantMessageService(contacts, Fake.Of<ILogger>(), Fake.Of<ILoginService>(), Fake.Of<IConfigurationService>()), engine, standIn);
            });
        }

        private static IContact Contact(string address)
        {
            // Only the chat address and HasChatAddress are answered; every other member returns
            // its default.
            return Fake.Of<IContact>(new Dictionary<string, Func<object[], object>>
            {
                { "get_DefaultChatAddress", args => address },
                { "get_HasChatAddress", args => true },
            });
        }
    }
}
