using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DalteRix.Tests.Services;
using DalteRix.Tests.Session;
using Flare.AggregatedContactsService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.InstantMessage.CustomEventArgs;
using Flare.InstantMessage.Interfaces;
using Flare.InstantMessageService;
using Flare.LoginService.Interfaces;
using Flare.SessionService.Interfaces;
using InstantMessageView.Model;
using InstantMessageView.ViewModels;
using Moq;
using SparkManager;
using Xunit;
using ImMessage = Flare.InstantMessageService.InstantMessage;

namespace DalteRix.Tests.InstantMessage
{
    /// <summary>
    /// The chat window's view model over the instant message service and the engine stand-in.
    /// The windows, and the chat panel's entries (their menus are PresentationCore types), do not
    /// run under Mono; what the chat panel shows of an entry is read from its item template.
    /// </summary>
    [Collection("ServiceLocator")]
    public class InstantMessageTests
    {
        [Fact]
        public void SendingFromTheChatWindowGoesToTheEngineAndIntoTheConversation()
        {
            RunWithService((service, received) =>
            {
                IInstantMessageSession session = StartChat(service, "bob@example.com");
                // A bare mock stands in for the session service, because sending only needs the
                // instant message session.
                var window = new InstantMessageWindowViewModel(session, new Mock<ISessionService>().Object);

                window.SentIM = "hello";
                // After sending, the input is expected to be cleared, and the command disabled
                // because there is nothing left to send.
                window.SendMessageCommand.Execute(null);

                InstantMessageDetails entry = window.InstantMessageDetails.Single();
                Assert.Equal("hello", entry.Message);
                Assert.True(entry.IsOriginator);
                // Each binding path is read by reflection from the entry and cast to string, so a
                // bound property of another type would fail here.
                string[] shown = ChatPanelBindings().Select(path => (string)typeof(InstantMessageDetails).GetProperty(path).GetValue(entry)).ToArray();
                Assert.Contains("hello", shown);
                Assert.Contains(entry.ParticipantName + ", " + entry.DateTimestamp, shown);
                Assert.Equal(string.Empty, window.SentIM);
                Assert.False(window.SendMessageCommand.CanExecute(null));
                // The engine side runs asynchronously, so the test pumps until a
                // SendInstantMessageResponse appears among the received messages.
                Assert.True(SessionHarness.PumpUntil(() => received.OfType<SendInstantMessageResponse>().Any()));
            });
        }

        [Fact]
        public void MessagesOfOneSenderWithinTenMinutesShareOneBlock()
        {
            var session = new Mock<IInstantMessageSession>();
            session.Setup(s => s.Contact).Returns(Contact("bob@example.com"));
            var window = new InstantMessageWindowViewModel(session.Object, new Mock<ISessionService>().Object);

            IContact bob = Contact("bob@example.com");
            session.Raise(s => s.InstantMessageReceived += null, new InstantMessageEventArgs(new ImMessage { Content = "hello", From = "bob@example.com", Time = DateTime.Now }, bob));
            session.Raise(s => s.InstantMessageReceived += null, new InstantMessageEventArgs(new ImMessage { Content = "again", From = "bob@example.com", Time = DateTime.Now }, bob));
            // All three events carry bob's contact, yet the third is expected as a separate entry,
            // so grouping follows the message's From address.
            session.Raise(s => s.InstantMessageReceived += null, new InstantMessageEventArgs(new ImMessage { Content = "hi", From = "ann@example.com", Time = DateTime.Now }, bob));

            Assert.Equal(2, window.InstantMessageDetails.Count);
            // Merged messages are joined with Environment.NewLine, for example "hello" and "again"
            // become two lines of one entry.
            Assert.Equal("hello" + Environment.NewLine + "again", window.InstantMessageDetails[0].Message);
            Assert.Equal("hi", window.InstantMessageDetails[1].Message);
        }

        /// <summary>
        /// The binding paths of the chat panel's item template in the chat window's XAML.
        /// </summary>
        private static IEnumerable<string> ChatPanelBindings()
        {
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            // Single throws unless exactly one element carries x:Name="ChatPanel".
            XElement panel = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstantMessageWindow.xaml")).Descendants().Single(e => (string)e.Attribute(x + "Name") == "ChatPanel");
            // Only attributes whose whole value is "{Binding Name}" count; "{Binding Message}"
            // yields "Message", while bindings with a converter or other parts are skipped.
            return panel.Descendants().Attributes().Select(a => Regex.Match(a.Value, @"^\{Binding (\w+)\}$")).Where(m => m.Success).Select(m => m.Groups[1].Value);
        }

        private static IInstantMessageSession StartChat(InstantMessageService service, string address)
        {
            IInstantMessageSession created = null;
            // The handler is attached before the session is started, so a creation event raised
            // during that call is not missed.
            EventHandler<InstantMessageSessionEventArgs> handler = (sender, e) => created = e.Session;
            service.InstantMessageSessionCreated += handler;
            service.StartInstantMessageSession(address);
            Assert.True(SessionHarness.PumpUntil(() => created != null));
            // Detached once the session arrives, so later sessions cannot overwrite the returned
            // one.
            service.InstantMessageSessionCreated -= handler;
            return created;
        }

        private static void RunWithService(Action<InstantMessageService, List<BaseMessage>> test)
        {
            ServiceTestSupport.WithStandIn((engine, standIn, container) =>
            {
                List<BaseMessage> received = new List<BaseMessage>();
                // Subscribed before the test body runs, so every message the engine receives is
                // collected.
                engine.MessageReceived += (sender, e) => received.Add(e.msg);
                // Only GetChatContact is scripted; it turns the requested address into a fake
                // contact.
                var contacts = Fake.Of<IAggregatedContactsService>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetChatContact", args => Contact((string)args[0]) },
                });
                test(new InstantMessageService(contacts, Fake.Of<ILogger>(), Fake.Of<ILoginService>(), Fake.Of<IConfigurationService>()), received);
            });
        }

        /// <summary>
        /// A contact with a chat address only.
        /// </summary>
        private static IContact Contact(string address)
        {
            // Only the chat address and full name are scripted, and the full name is "Bob" for
            // every address.
            return Fake.Of<IContact>(new Dictionary<string, Func<object[], object>>
            {
                { "get_DefaultChatAddress", args => address },
                { "get_FullName", args => "Bob" },
            });
        }
    }
}
