using System;
using System.Collections.Generic;
using System.Linq;
using DalteRix.Client.Modules.Contacts.Enumerations;
using DalteRix.Client.Modules.Contacts.ViewModels;
using DalteRix.Tests.Services;
using DalteRix.Tests.Session;
using Flare.AggregatedContactsService;
using Flare.AggregatedContactsService.CustomEventArgs;
using Flare.AggregatedContactsService.Interfaces;
using Flare.AggregatedContactsService.Service;
using Flare.ConfigurationService.Interfaces;
using Flare.LoginService.Interfaces;
using Flare.PresenceService.Interfaces;
using Microsoft.Practices.ServiceLocation;
using Moq;
using Xunit;
using ContactsService = Flare.AggregatedContactsService.AggregatedContactsService;

namespace DalteRix.Tests.Contacts
{
    /// <summary>
    /// Adding and deleting a contact through the contacts fan's confirmation dialog model (the
    /// fan view builds it when the card's Add or Delete button raises the dialog event).
    /// </summary>
    [Collection("ServiceLocator")]
    public class ContactAddDeleteTests
    {
        private readonly Mock<IAggregatedContactsService> contacts = new Mock<IAggregatedContactsService>();
        private readonly Mock<IContact> contact = new Mock<IContact>();

        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh container whose
        /// contacts service is that test's own mock.
        /// </summary>
        public ContactAddDeleteTests()
        {
            IUnityContainer container = new UnityContainer();
            container.RegisterInstance<IAggregatedContactsService>(contacts.Object);
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
        }

        [Fact]
        public void ConfirmingAnAddDisablesAndClosesBeforeTheContactIsAdded()
        {
            var steps = new List<string>();
            // The callback records when AddContact is reached, so its position can be compared
            // with the two dialog events.
            contacts.Setup(c => c.AddContact(contact.Object)).Callback(() => steps.Add("added"));
            ConfirmationDialogViewModel dialog = Dialog(ContactOperation.Add);
            dialog.AddingContactDisabling += (sender, e) => steps.Add("disabled");
            dialog.ConfirmationDialogClosing += (sender, e) => steps.Add("closed");

            dialog.ExecuteOperationCommand.Execute(null);

            // Both the disabling event and the closing event fire before the service is asked to
            // add the contact.
            Assert.Equal(new[] { "disabled", "closed", "added" }, steps);
        }

        [Fact]
        public void RetryingAFailedDeleteDeletesByTheContactId()
        {
            contact.Setup(c => c.ContactId).Returns(42);
            // DeleteFailed is handled as a repeated delete. It calls DeleteContact with the
            // contact's id, 42 here, and never adds.
            ConfirmationDialogViewModel dialog = Dialog(ContactOperation.DeleteFailed);

            dialog.ExecuteOperationCommand.Execute(null);

            contacts.Verify(c => c.DeleteContact(42));
            contacts.Verify(c => c.AddContact(It.IsAny<IContact>()), Times.Never());
        }

        [Fact]
        public void ConfirmedAddAndDeleteChangeThePersonalContactsAtTheEngine()
        {
            ServiceTestSupport.WithStandIn((engine, standIn, container) =>
            {
                container.RegisterInstance<ILoginService>(Fake.Of<ILoginService>());
                container.RegisterInstance<IConfigurationService>(Fake.Of<IConfigurationService>());
                // Container-controlled lifetime makes the cache and the coordinator one instance
                // each for every resolve in this container.
                container.RegisterType<IContactsCache, ContactsCache>(new Unity.Lifetime.ContainerControlledLifetimeManager());
                container.RegisterType<IContactRetrievalCoordinator, ContactRetrievalCoordinator>(new Unity.Lifetime.ContainerControlledLifetimeManager());
                var service = new ContactsService(container.Resolve<ILoginService>(), Fake.Of<IPresenceService>(), container.Resolve<IConfigurationService>());
                // Registering the real service in this container puts it where the dialog model
                // looks the service up.
                container.RegisterInstance<IAggregatedContactsService>(service);
                ContactsDeletedEventArgs deleted = null;
                service.ContactsDeleted += (sender, e) => deleted = e;

                Dialog(ContactOperation.Add, ContactBuilder.BuildContact("Erin", "Evans", "4001", null, "erin@example.com", null)).ExecuteOperationCommand.Execute(null);
                // The add completes asynchronously. PumpUntil returns false if Erin never appears,
                // which fails the assertion.
                Assert.True(SessionHarness.PumpUntil(() => service.Contacts.Any(c => c.ContactFirstName == "Erin")));
                IContact erin = service.Contacts.Single(c => c.ContactFirstName == "Erin");
                Assert.Equal("erin@example.com", erin.DefaultChatAddress);

                Dialog(ContactOperation.Delete, erin).ExecuteOperationCommand.Execute(null);
                Assert.True(SessionHarness.PumpUntil(() => deleted != null));
                // The event carries the very object taken from the list, not a copy that merely
                // matches by name.
                Assert.Same(erin, deleted.Contacts.Single());
                Assert.DoesNotContain(erin, service.Contacts);
            });
        }

        /// <summary>
        /// With no contact given, the shared mock is used. The card mock exposes it as Contact,
        /// which is all the dialog reads from its data here.
        /// </summary>
        private ConfirmationDialogViewModel Dialog(ContactOperation operation, IContact dialogContact = null)
        {
            var card = new Mock<IContactViewModel>();
            card.Setup(c => c.Contact).Returns(dialogContact ?? contact.Object);
            return new ConfirmationDialogViewModel { DialogData = card.Object, ExecuteOperation = operation };
        }
    }
}
