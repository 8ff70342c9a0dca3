using System;
using System.Collections.Generic;
using Flare.Framework.Interfaces;
using Flare.Services.CollabService.Service;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace DalteRix.Tests.Services
{
    /// <summary>
    /// Only one call at a time can hold web collaboration: while one call is locally connected,
    /// the others are not offered it.
    /// </summary>
    public class CollabAvailabilityTests
    {
        [Fact]
        public void ConnectedCallWithholdsCollaborationFromTheOtherCallUntilItEnds()
        {
            EventHandler<SessionStatusEventArgs> stateChanged = null;
            var sessionService = Fake.Of<ISessionService>(new Dictionary<string, Func<object[], object>>
            {
                { "add_SessionStateChanged", args => stateChanged = (EventHandler<SessionStatusEventArgs>)args[0] },
            });
            var capabilities = Fake.Of<IFlareCapabilityManager>(new Dictionary<string, Func<object[], object>> { { "CanDo", args => true } });
            var service = new CollabService(new EventAggregator(), sessionService, Fake.Of<ILogger>(), capabilities);
            ITwoPartySession first = Call();
            ITwoPartySession second = Call();

            stateChanged(sessionService, new SessionStatusEventArgs(first, SessionState.Active, SessionState.Connecting, SessionError.CallSuccess));
            stateChanged(sessionService, new SessionStatusEventArgs(second, SessionState.Active, SessionState.Connecting, SessionError.CallSuccess));
            Assert.True(service.IsCollabAvailableForSession(first));
            Assert.True(service.IsCollabAvailableForSession(second));

            service.RequestStartCollabSession(first);
            Assert.True(service.IsCollabAvailableForSession(first));
            Assert.False(service.IsCollabAvailableForSession(second));

            stateChanged(sessionService, new SessionStatusEventArgs(first, SessionState.Ended, SessionState.Active, SessionError.CallSuccess));
            Assert.False(service.IsCollabAvailableForSession(first));
            Assert.True(service.IsCollabAvailableForSession(second));
        }

        private static ITwoPartySession Call()
        {
            return Fake.Of<ITwoPartySession>(new Dictionary<string, Func<object[], object>> { { "IsEnabled", args => true } });
        }
    }
}
