/*
 * Drives CollabService directly. The session service is a Fake whose SessionStateChanged
 * subscription is caught in a local delegate, so the test raises state changes by hand, and the
 * capabilities come from the container that SessionHarness sets up. The first test moves two
 * conferences to Active, starts collaboration on one and then ends it, checking which conference
 * is offered collaboration at each step. The second test uses a conference promoted through the
 * harness and the engine, waits for collaboration to be offered, then starts it.
 */
using System;
using System.Collections.Generic;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.Services.CollabService.Service;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using FlarePolicy;
using DalteRix.Tests.Session;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using Xunit;

namespace DalteRix.Tests.Services
{
    /// <summary>
    /// Only one call at a time can hold web collaboration: while one conference is locally
    /// connected, the others are not offered it. The capabilities are the policies' (two-party
    /// calls need PMAvailable, which no policy grants).
    /// </summary>
    [Collection("ServiceLocator")]
    public class CollabAvailabilityTests
    {
        [Fact]
        public void ConnectedConferenceWithholdsCollaborationFromTheOtherUntilItEnds()
        {
            using (new SessionHarness())
            {
                // This is filled when CollabService subscribes to SessionStateChanged during
                // construction, since nothing else runs before it is invoked; calling it earlier
                // would throw on null.
                EventHandler<SessionStatusEventArgs> stateChanged = null;
                var sessionService = Fake.Of<ISessionService>(new Dictionary<string, Func<object[], object>>
                {
                    { "add_SessionStateChanged", args => stateChanged = (EventHandler<SessionStatusEventArgs>)args[0] },
                });
                var capabilities = ServiceLocator.Current.GetInstance<IFlareCapabilityManager>();
                var service = new CollabService(new EventAggregator(), sessionService, Fake.Of<ILogger>(), capabilities);
                IAacConference first = Conference();
                IAacConference second = Conference();

                // Both conferences go from Connecting to Active with CallSuccess; neither holds
                // collaboration yet, so both are offered it.
                stateChanged(sessionService, new SessionStatusEventArgs(first, SessionState.Active, SessionState.Connecting, SessionError.CallSuccess));
                stateChanged(sessionService, new SessionStatusEventArgs(second, SessionState.Active, SessionState.Connecting, SessionError.CallSuccess));
                Assert.True(service.IsCollabAvailableForSession(first));
                Assert.True(service.IsCollabAvailableForSession(second));

                service.RequestStartCollabSession(first);
                Assert.True(service.IsCollabAvailableForSession(first));
                Assert.False(service.IsCollabAvailableForSession(second));

                // Ending the first frees collaboration: the ended call is no longer offered it,
                // and the second is offered it again.
                stateChanged(sessionService, new SessionStatusEventArgs(first, SessionState.Ended, SessionState.Active, SessionError.CallSuccess));
                Assert.False(service.IsCollabAvailableForSession(first));
                Assert.True(service.IsCollabAvailableForSession(second));
            }
        }

        /// <summary>
        /// A call made a conference as its moderator is offered collaboration once the engine
        /// names the conference's collaboration address; the collaboration button's start
        /// (MediaContainerViewModel.OnCollabButtonClick, WPF-bound) then joins it.
        /// </summary>
        [Fact]
        public void AModeratedConferenceWithACollaborationAddressIsOfferedItAndJoinsIt()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                CollabService service = ServiceLocator.Current.GetInstance<CollabService>();
                IAacConference conference = ConferenceJobTests.Promote(harness);
                Assert.StartsWith("https://example.com/collab?conference=", conference.WebConferenceUri.ToString());

                // Availability is reached asynchronously, so the test pumps messages until it
                // holds instead of checking once.
                Assert.True(SessionHarness.PumpUntil(() => service.IsCollabAvailableForSession(conference)));
                service.RequestStartCollabSession(conference);
                Assert.Equal(CollaborationState.JoinedMM, conference.WebCollaborationState);
            }
        }

        /// <summary>
        /// Each call makes a new proxy, and Fake compares proxies by identity, so first and second
        /// are different sessions to the service.
        /// </summary>
        private static IAacConference Conference()
        {
            return Fake.Of<IAacConference>(new Dictionary<string, Func<object[], object>> { { "IsEnabled", args => true } });
        }
    }
}
