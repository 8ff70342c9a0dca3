using System.Collections.Generic;
using DalteRix.Client.Modules.Contacts.Enumerations;
using DalteRix.Client.Modules.Contacts.ViewModels;
using Flare.AggregatedContactsService.Interfaces;
using Microsoft.Practices.ServiceLocation;
using Moq;
using Xunit;

namespace DalteRix.Tests.Views1
{
    /// <summary>
    /// Adding and deleting a contact through the contacts fan's confirmation dialog model.
    /// </summary>
    [Collection("ServiceLocator")]
    public class ContactAddDeleteTests
    {
        private readonly Mock<IAggregatedContactsService> contacts = new Mock<IAggregatedContactsService>();
        private readonly Mock<IContact> contact = new Mock<IContact>();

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
            contacts.Setup(c => c.AddContact(contact.Object)).Callback(() => steps.Add("added"));
            ConfirmationDialogViewModel dialog = Dialog(ContactOperation.Add);
            dialog.AddingContactDisabling += (sender, e) => steps.Add("disabled");
            dialog.ConfirmationDialogClosing += (sender, e) => steps.Add("closed");

            dialog.ExecuteOperationCommand.Execute(null);

            Assert.Equal(new[] { "disabled", "closed", "added" }, steps);
        }

        [Fact]
        public void RetryingAFailedDeleteDeletesByTheContactId()
        {
            contact.Setup(c => c.ContactId).Returns(42);
            ConfirmationDialogViewModel dialog = Dialog(ContactOperation.DeleteFailed);

            dialog.ExecuteOperationCommand.Execute(null);

            contacts.Verify(c => c.DeleteContact(42));
            contacts.Verify(c => c.AddContact(It.IsAny<IContact>()), Times.Never());
        }

        private ConfirmationDialogViewModel Dialog(ContactOperation operation)
        {
            var card = new Mock<IContactViewModel>();
            card.Setup(c => c.Contact).Returns(contact.Object);
            return new ConfirmationDialogViewModel { DialogData = card.Object, ExecuteOperation = operation };
        }
    }
}
