using System.Collections.Generic;
using System.Linq;
using Flare.Framework.CustomEventArgs;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Session
{
    /// <summary>
    /// A call made into a conference by adding a participant (promote), through SessionService,
    /// its flow commands and the engine class against the engine's replies.
    /// </summary>
    [Collection("ServiceLocator")]
    public class ConferenceTests
    {
        [Fact]
        public void AddingAParticipantToACallMakesItAConferenceBehindTheSameProxy()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                List<SessionObjectChangedEventArgs> swaps = new List<SessionObjectChangedEventArgs>();
                harness.Service.SessionObjectChanged += (sender, e) => swaps.Add(e);
                ITwoPartySession call = harness.Call("2002");
                Assert.True(harness.Reached(call, SessionState.ESTABLISHED));
                SessionProxy proxy = (SessionProxy)call.Proxy;

                harness.Service.RequestPromoteP2PToConference(true, MediaType.TYPE.MEDIATYPE_AUDIO, "2003", null, call, false);

                Assert.True(SessionHarness.PumpUntil(() => proxy.CurrentSession is IAacConference));
                IAacConference conference = (IAacConference)proxy.CurrentSession;
                Assert.True(conference.ConferenceId > 0);
                Assert.Contains(swaps, e => e.OldFlareSession == call && e.NewFlareSession == conference);
                Assert.True(SessionHarness.PumpUntil(() => conference.Participants.Any(p => p.UriHandle == "2003")));
                Assert.Contains(conference.Participants, p => p.UriHandle == "2002");
                // The call's release does not drop its proxy: the call goes on in the conference.
                Assert.Contains(proxy, harness.ProxyManager.SessionsManaged);
            }
        }
    }
}
