/*
 * Tests the aggregated contacts service in two ways. DirectorySearchFindsTheDirectoryEntries runs
 * it over the engine class connected to the StandIn engine. The other tests use a scripted engine:
 * the test raises engine messages with support.Raise and reads what the service sent from
 * support.Sent. The Service helper resolves the cache and the retrieval coordinator from the
 * container as single instances, and it gives the service a configuration that turns on only the
 * directory search setting. Replies are tied to requests by the search or request id, so each test
 * takes that id from the sent request or from the call's return value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalteRix.Modules.Common.Base.Enums;
using DalteRix.Tests.Session;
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
    /// Directory search (job 29) through the contacts service, the contact retrieval coordinator
    /// and the engine class, and adding and deleting a personal contact (job 30) against the
    /// engine's replies.
    /// </summary>
    [Collection("ServiceLocator")]
    public class ContactsTests
    {
        [Fact]
        public void DirectorySearchFindsTheDirectoryEntries()
        {
            ServiceTestSupport.WithStandIn((engine, standIn, container) =>
            {
                ContactsService service = Service(engine);
                List<DirectorySearchEventArgs> completed = new List<DirectorySearchEventArgs>();
                service.DirectorySearchCompleted += (sender, e) => completed.Add(e);

                // The returned id must come back on the completion event, which is how a result is
                // tied to its search.
                int searchId = service.StartDirectorySearch("bob");

                Assert.True(SessionHarness.PumpUntil(() => completed.Count > 0));
                Assert.Equal(searchId, completed[0].SearchId);
                // Single proves that the search for bob matched exactly one directory entry, which
                // carries no contact id and reports LDAP as its source.
                IContact bob = completed[0].Results.Single();
                Assert.Equal("Bob Baker", bob.FullName);
                Assert.Equal("2002", bob.DefaultPhoneAddress);
                Assert.Equal("2002@example.com", bob.DefaultChatAddress);
                Assert.False(bob.HasContactId);
                Assert.Equal(ContactDataSource.TYPE.LDAP, bob.DataSource);
            });
        }

        [Fact]
        public void FailedSearchReportsTheLdapErrorAndNoResults()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            ContactsService service = Service(support.ScriptedEngine);
            DirectorySearchEventArgs completed = null;
            service.DirectorySearchCompleted += (sender, e) => completed = e;

            int searchId = service.StartDirectorySearch("bob");
            // The connect failure is raised before the failing response, so the LDAP error is
            // already known when the search completes; its credentials code maps to
            // InValidCredentialError.
            support.Raise(new LDAPConnectFailedEvent { errorCode = (int)ReturnCode.LDAP_INVALID_CREDENTIALS });
            // A TIMEOUT status with this search's id ends the search without results.
            support.Raise(new SearchContactsResponse { searchRequestId = searchId, statusCode = (int)ReturnCode.TIMEOUT });

            // Single proves that one search request went out and that it targeted the ldap
            // directory.
            Assert.Equal("ldap", support.Sent.OfType<SearchContactsRequest>().Single().directoryType);
            Assert.Empty(completed.Results);
            Assert.Equal(LdapConnectFailure.InValidCredentialError, completed.LdapConnectError);
        }

        [Fact]
        public void FailedDeleteKeepsTheContactAndSaysSo()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            ContactsService service = Service(support.ScriptedEngine);
            ContactsDeletedEventArgs deleted = null;
            service.ContactsDeleted += (sender, e) => deleted = e;
            // Contact 9 enters the list through an engine event, so it exists without any add
            // request having been sent.
            support.Raise(new ContactsAddedEvent { contacts = new[] { new SparkManager.Contact { id = 9, firstName = "Dave", lastName = "Dalton", URI = "sip:3001@example.com", isBuddy = true } } });
            IContact dave = service.Contacts.Single();

            // Adding a contact with the same URI as Dave is refused at once and sends no
            // AddContactRequest, as checked below.
            Assert.False(service.AddContact(ContactBuilder.BuildContact("Dave", "Dalton", "sip:3001@example.com", null)));
            Assert.True(service.DeleteContact(9));
            DeleteContactRequest request = support.Sent.OfType<DeleteContactRequest>().Single();
            // The reply names the delete request's id, and its TIMEOUT status makes it a failure.
            support.Raise(new DeleteContactResponse { requestId = request.requestId, statusCode = (int)ReturnCode.TIMEOUT });

            Assert.Empty(support.Sent.OfType<AddContactRequest>());
            Assert.True(deleted.HasDeleteFailed);
            Assert.Same(dave, deleted.Contacts.Single());
            Assert.Contains(dave, service.Contacts);
            // Id 10 matches no contact in the list, so the delete is refused.
            Assert.False(service.DeleteContact(10));
        }

        [Fact]
        public void RefusedAddIsReportedAsAFailedAddOfThatContact()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            ContactsService service = Service(support.ScriptedEngine);
            ContactsAddedEventArgs added = null;
            service.ContactsAdded += (sender, e) => added = e;
            IContact erin = ContactBuilder.BuildContact("Erin", "Evans", "4001", null);

            // True only means the request went out; the outcome arrives with the response.
            Assert.True(service.AddContact(erin));
            support.Raise(new AddContactResponse { requestId = support.Sent.OfType<AddContactRequest>().Single().requestId, statusCode = (int)ReturnCode.TIMEOUT });

            Assert.True(added.HasAddFailed);
            Assert.Same(erin, added.Contacts.Single());
            Assert.Empty(service.Contacts);
        }

        [Fact]
        public void ContactListWithNoContactsMakesTheContactsReady()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            ContactsService service = Service(support.ScriptedEngine);
            bool ready = false;
            service.ContactsReady += (sender, e) => ready = true;

            // A user without personal contacts: the engine's contact list comes with no list.
            support.Raise(new GetContactListResponse());

            // ContactsReady fires even though the response has no list, so an empty contact list
            // still completes loading.
            Assert.True(ready);
            Assert.Empty(service.Contacts);
        }

        [Fact]
        public void PresenceTheEngineReportsForAContactIdIsSetOnThatContact()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            ServiceTestSupport.Container(support.ScriptedEngine);
            // A real PresenceService is built so that presence events are processed by it; a Fake
            // would only answer with defaults.
            var presence = new Flare.PresenceService.Service.PresenceService(Fake.Of<Flare.Framework.Interfaces.ILogger>());
            ContactsService service = Service(support.ScriptedEngine, presence);
            support.Raise(new ContactsAddedEvent { contacts = new[] { new SparkManager.Contact { id = 9, firstName = "Dave", lastName = "Dalton", isBuddy = true } } });

            // Dave has no URI here, so this presence can only reach him through contactId 9.
            support.Raise(new PresenceEvent { presData = new[] { new SparkManager.PresenceData { userId = "3001", contactId = 9, contactIdSpecified = true, personData = new PresenceElement { state = PresenceState.TYPE.DONOTDISTURB, message = "Busy all day" } } } });

            IContact dave = service.Contacts.Single();
            // DONOTDISTURB arrives as DoNotDisturb, and the presence message is carried across
            // unchanged.
            Assert.Equal(DalteRix.Client.Library.Enumerations.UserPresenceState.DoNotDisturb, dave.Presence);
            Assert.Equal("Busy all day", dave.PresenceMessage);
        }

        /// <summary>
        /// The contacts service as the contacts module registers it, with the company directory
        /// (LDAP) switched on in the configuration.
        /// </summary>
        private static ContactsService Service(IEngine engine, IPresenceService presenceService = null)
        {
            // The registrations below go into the same container that Container set up with the
            // given engine.
            IUnityContainer container = ServiceTestSupport.Container(engine);
            container.RegisterInstance<ILoginService>(Fake.Of<ILoginService>());
            // GetSettingByName answers true only for the directory search setting, and every other
            // setting reads as false.
            container.RegisterInstance<IConfigurationService>(Fake.Of<IConfigurationService>(new Dictionary<string, Func<object[], object>>
            {
                { "GetSettingByName", args => new Value { boolValue = (string)args[0] == "GaldeviaSearchDirectory", boolValueSpecified = true } },
            }));
            // The container-controlled lifetime gives one cache and one coordinator per container,
            // shared by everything resolved from it.
            container.RegisterType<IContactsCache, ContactsCache>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<IContactRetrievalCoordinator, ContactRetrievalCoordinator>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            // When no presence service is given, a Fake one answers every call with defaults.
            return new ContactsService(container.Resolve<ILoginService>(), presenceService ?? Fake.Of<IPresenceService>(), container.Resolve<IConfigurationService>());
        }
    }
}
