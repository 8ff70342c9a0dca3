/*
 * Checks PresenceService with two kinds of engine. The first is a real SparkEngine from
 * WithStandIn, whose replies the test watches on MessageReceived. The second is
 * ServiceTestSupport's scripted engine, where Raise hands an engine message straight to the
 * service and Sent keeps the requests. PresenceService takes only a logger and gets its engine
 * from the container that ServiceTestSupport.Container makes the global ServiceLocator provider.
 * Each test keeps the latest arguments of the service's events. It then checks how the engine's
 * presence types map to UserPresenceState and ChannelPresenceState and to the capability flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalteRix.Client.Library.Enumerations;
using DalteRix.Tests.Session;
using Flare.AggregatedContactsService.Enums;
using Flare.Framework.Interfaces;
using Flare.PresenceService.CustomEventArgs;
using Flare.PresenceService.Enums;
using Flare.PresenceService.Interfaces;
using SparkManager;
using Xunit;
using PresenceService = Flare.PresenceService.Service.PresenceService;

namespace DalteRix.Tests.Services
{
    /// <summary>
    /// Own presence (job 6) through the presence service and the engine class, and the presence the
    /// engine reports for contacts and for the presence server.
    /// </summary>
    [Collection("ServiceLocator")]
    public class PresenceTests
    {
        [Fact]
        public void OwnPresenceAndNoteGoToTheEngineAndAreReported()
        {
            ServiceTestSupport.WithStandIn((engine, standIn, container) =>
            {
                List<BaseMessage> received = new List<BaseMessage>();
                // Collects the engine's replies so the test can wait for both presence responses.
                engine.MessageReceived += (sender, e) => received.Add(e.msg);
                PresenceService presence = new PresenceService(Fake.Of<ILogger>());
                IPresenceData reported = null;
                presence.UserPresenceUpdated += (sender, e) => reported = e.UserPresence;

                // Setting availability reports the new state at once, as the assert before any
                // pumping shows.
                presence.SetPresenceAvailability(UserPresenceState.Busy, false);
                Assert.Equal(UserPresenceState.Busy, reported.UserPresence.State);
                presence.SetPresenceNote("In a meeting");

                Assert.True(SessionHarness.PumpUntil(() => received.OfType<SetPresenceNoteResponse>().Any() && received.OfType<SetPresenceAvailabilityResponse>().Any()));
                // The engine's responses leave the reported state at Busy.
                Assert.Equal(UserPresenceState.Busy, reported.UserPresence.State);
                // The note travels as a channel presence on the Other channel, whose ContactId
                // contains "Note".
                IChannelPresence note = reported.ChannelPresences.Single(channel => channel.Channel == CommunicationChannel.Other);
                Assert.Contains("Note", note.ContactId);
                Assert.Equal("In a meeting", note.Message);
                // Presence set by the user is reported as not calculated.
                Assert.False(reported.IsCalculated);
            });
        }

        [Fact]
        public void ContactPresenceIsSplitIntoEngineContactsAndFederatedContacts()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            // The returned container is not needed; the call's effect is the global ServiceLocator
            // provider that PresenceService reads.
            ServiceTestSupport.Container(support.ScriptedEngine);
            PresenceService presence = new PresenceService(Fake.Of<ILogger>());
            ContactPresenceUpdatedEventArgs contacts = null;
            ContactPresenceUpdatedEventArgs federated = null;
            presence.ContactPresenceUpdated += (sender, e) => contacts = e;
            presence.ContactFederatedPresenceUpdated += (sender, e) => federated = e;

            // Of the two entries, the one with a specified contactId is reported through
            // ContactPresenceUpdated and the one without it through
            // ContactFederatedPresenceUpdated.
            support.Raise(new PresenceEvent
            {
                presData = new[]
                {
                    new SparkManager.PresenceData { userId = "bob", contactId = 7, contactIdSpecified = true, personData = new PresenceElement { state = PresenceState.TYPE.ONPHONECALL }, channelData = new[] { new PresenceElement { channel = PresenceChannel.TYPE.VOICE, state = PresenceState.TYPE.ONPHONECALL } } },
                    new SparkManager.PresenceData { userId = "carol@partner.example", personData = new PresenceElement { state = PresenceState.TYPE.AWAY } },
                }
            });

            IPresenceData bob = contacts.ContactPresences.Single();
            Assert.Equal(7, bob.ContactNumber);
            // An engine ONPHONECALL person state maps to InCall, and a VOICE channel in
            // ONPHONECALL maps to Voice OnACall.
            Assert.Equal(UserPresenceState.InCall, bob.UserPresence.State);
            Assert.Equal(ChannelPresenceState.OnACall, bob.ChannelPresences.Single(channel => channel.Channel == CommunicationChannel.Voice).State);
            Assert.Equal("carol@partner.example", federated.ContactPresences.Single().UserId);
            // An engine AWAY state on a federated contact is reported as Uncontactable.
            Assert.Equal(UserPresenceState.Uncontactable, federated.ContactPresences.Single().UserPresence.State);
        }

        [Fact]
        public void LostPresenceServerIsReportedAndHidesThePresenceChoices()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            ServiceTestSupport.Container(support.ScriptedEngine);
            PresenceService presence = new PresenceService(Fake.Of<ILogger>());
            PresenceServerStatusUpdatedArgs status = null;
            PresenceCapabilitiesChangedEventArgs capabilities = null;
            presence.PresenceServerStatusUpdated += (sender, e) => status = e;
            presence.PresenceCapabilitiesChanged += (sender, e) => capabilities = e;

            // An instant-message login status that is not registered, with the TIMEOUT code,
            // counts as losing the presence server.
            support.Raise(new InstantMessageLoginStatusEvent { registered = false, statusCode = (int)ReturnCode.TIMEOUT });

            Assert.False(status.Status);
            Assert.True(status.NotifyUser);
            // Once the server is lost, the capabilities hide both the Available and the Busy
            // choices.
            Assert.False(capabilities.PresenceCapabilites.ShowAvailableState);
            Assert.False(capabilities.PresenceCapabilites.ShowBusyState);
        }

        [Fact]
        public void PresenceTheEngineCalculatesReplacesTheOwnState()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            ServiceTestSupport.Container(support.ScriptedEngine);
            PresenceService presence = new PresenceService(Fake.Of<ILogger>());
            IPresenceData reported = null;
            presence.UserPresenceUpdated += (sender, e) => reported = e.UserPresence;
            // Setting Active sends one availability request to the scripted engine.
            presence.SetPresenceAvailability(UserPresenceState.Active, true);

            // A calculated local presence of ONCONFERENCECALL replaces the user's Active state.
            support.Raise(new LocalUserPresenceEvent { presence = new SparkManager.PresenceData { userId = "2001", isCalculated = true, personData = new PresenceElement { state = PresenceState.TYPE.ONCONFERENCECALL } } });

            Assert.Equal(UserPresenceState.InCall, reported.UserPresence.State);
            Assert.Equal("2001", reported.UserId);
            Assert.True(reported.IsCalculated);
            // Exactly one availability request was sent, ONLINE for the earlier Active, so the
            // calculated event sends no request of its own.
            Assert.Equal(PresenceState.TYPE.ONLINE, support.Sent.OfType<SetPresenceAvailabilityRequest>().Single().availability);
        }
    }
}
