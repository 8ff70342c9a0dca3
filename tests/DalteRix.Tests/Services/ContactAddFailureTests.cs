using System.Linq;
using Flare.AggregatedContactsService;
using Flare.AggregatedContactsService.CustomEventArgs;
using Flare.AggregatedContactsService.Interfaces;
using Flare.AggregatedContactsService.Service;
using Flare.ConfigurationService.Interfaces;
using Flare.LoginService.Interfaces;
using Flare.PresenceService.Interfaces;
using SparkManager;
using Unity;
using Xunit;
using ContactsService = Flare.AggregatedContactsService.AggregatedContactsService;

namespace DalteRix.Tests.Services
{
    /// <summary>
    /// The engine's refusal of a personal contact reaches the contacts fan as a failed add, which
    /// offers to try again.
    /// </summary>
    [Collection("ServiceLocator")]
    public class ContactAddFailureTests
    {
        [Fact]
        public void RefusedAddIsReportedAsAFailedAddOfThatContact()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            IUnityContainer container = ServiceTestSupport.Container(support.ScriptedEngine);
            container.RegisterType<IContactsCache, ContactsCache>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<IContactRetrievalCoordinator, ContactRetrievalCoordinator>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterInstance<ILoginService>(Fake.Of<ILoginService>());
            container.RegisterInstance<IConfigurationService>(Fake.Of<IConfigurationService>());
            var service = new ContactsService(container.Resolve<ILoginService>(), Fake.Of<IPresenceService>(), container.Resolve<IConfigurationService>());
            ContactsAddedEventArgs added = null;
            service.ContactsAdded += (sender, e) => added = e;
            IContact erin = ContactBuilder.BuildContact("Erin", "Evans", "4001", null);

            Assert.True(service.AddContact(erin));
            support.Raise(new AddContactResponse { requestId = support.Sent.OfType<AddContactRequest>().Single().requestId, statusCode = (int)ReturnCode.TIMEOUT });

            Assert.True(added.HasAddFailed);
            Assert.Same(erin, added.Contacts.Single());
            Assert.Empty(service.Contacts);
        }
    }
}
