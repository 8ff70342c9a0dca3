/*
 * Builds an InstantMessageService over a scripted engine and checks the request it sends when a
 * chat starts from a contact's single chat address.
 */
using System.Linq;
using Flare.AggregatedContactsService;
using Flare.AggregatedContactsService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.InstantMessageService;
using Flare.LoginService.Interfaces;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Services
{
    /// <summary>
    /// A chat started from a contact's chat address (the contacts fan's chat menu) asks the engine
    /// for a chat session with that address.
    /// </summary>
    [Collection("ServiceLocator")]
    public class InstantMessageAddressTests
    {
        [Fact]
        public void ChatWithAContactsChatAddressAsksForAChatSession()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            ServiceTestSupport.Container(support.ScriptedEngine);
            var service = new InstantMessageService(Fake.Of<IAggregatedContactsService>(), Fake.Of<ILogger>(), Fake.Of<ILoginService>(), Fake.Of<IConfigurationService>());
            // The contact is built with one chat address, which Single below also checks.
            IContact bob = ContactBuilder.BuildContact("Bob", "Baker", "2002", null, "bob@example.com", null);

            service.StartInstantMessageSession(bob.ChatAddresses.Single());

            // The request must go to that chat address with the CHAT address type, and Single
            // proves that only one request was sent.
            CreateInstantMessageSessionRequest request = support.Sent.OfType<CreateInstantMessageSessionRequest>().Single();
            Assert.Equal("bob@example.com", request.to);
            Assert.Equal(HandleSubtype.TYPE.CHAT, request.addressType);
        }
    }
}
