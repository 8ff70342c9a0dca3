/*
 * Drives calls end to end through SessionService and the engine, with each test opening its own
 * SessionHarness. The harness places a call to "2002", then Reached or PumpUntil waits for the
 * state the engine's replies bring about. Once the call is established, each test issues an end,
 * hold, resume, mute or unmute request and checks what the service reports afterwards.
 */
using System.Linq;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Factory;
using Xunit;

namespace DalteRix.Tests.Session
{
    /// <summary>
    /// Calls through SessionService, its performer and the engine class against the engine's
    /// replies.
    /// </summary>
    [Collection("ServiceLocator")]
    public class CallTests
    {
        [Fact]
        public void AnAudioCallIsPlacedAndEstablished()
        {
            // The using block disposes the harness even when an assertion throws partway through a
            // call.
            using (SessionHarness harness = new SessionHarness())
            {
                ITwoPartySession session = harness.Call("2002");

                Assert.True(harness.Reached(session, SessionState.ESTABLISHED));
                // The connection id must be positive because the next line finds the session
                // through it.
                Assert.True(session.ConnectionId > 0);
                Assert.Same(session, harness.Service.GetSessionFromConnectionId(session.ConnectionId));
                IParticipant remote = session.Participants.Single();
                Assert.Equal("2002", remote.UriHandle);
                // The engine names the far end as the call is answered.
                Assert.Equal(Flare.Framework.Enums.ParticipationState.Connected, remote.ParticipationState);
                // This fails if the name is blank or only echoes the dialled number, so it has to
                // come from the engine.
                Assert.False(string.IsNullOrWhiteSpace(remote.DisplayName) || remote.DisplayName == "2002");
                Assert.Contains(session.Proxy, harness.ProxyManager.SessionsManaged);
            }
        }

        [Fact]
        public void AnEndedCallLeavesTheService()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                ITwoPartySession session = harness.Call("2002");
                Assert.True(harness.Reached(session, SessionState.ESTABLISHED));

                harness.Service.RequestEndSession(session, false);

                Assert.True(harness.Reached(session, SessionState.ENDED));
                // After ENDED, looking up the old id finds nothing and no active session remains,
                // so the service has let the call go.
                Assert.Null(harness.Service.GetSessionFromConnectionId(session.ConnectionId));
                Assert.False(harness.Service.HasActiveSession());
            }
        }

        [Fact]
        public void HoldAndResumeFollowTheEngineAndTheHoldCapability()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                ITwoPartySession session = harness.Call("2002");
                Assert.True(harness.Reached(session, SessionState.ESTABLISHED));

                harness.Service.RequestHoldSession(session);
                Assert.True(harness.Reached(session, SessionState.HELD));
                Assert.True(session.IsHeld);
                // While the call is held, placing it on hold again and adding a participant are
                // both disabled.
                Assert.False(session.IsEnabled(global::FlarePolicy.FlareCapabilityIdentifier.PutOnHold));
                Assert.False(session.IsEnabled(global::FlarePolicy.FlareCapabilityIdentifier.AddParticipant));

                // Worked out afresh for the held call, the capabilities agree.
                IOperationalCapabilityCollection capabilities = new SessionOperationalCapabilityCollectionFactory().GetCollection(session);
                // The returned updator is discarded, so the test relies on its creation filling in
                // the fresh collection checked below.
                new SessionOperationalCapabilityUpdatorFactory().GetUpdator(session, null, capabilities);
                Assert.False(capabilities.IsEnabled(global::FlarePolicy.FlareCapabilityIdentifier.PutOnHold));
                Assert.False(capabilities.IsEnabled(global::FlarePolicy.FlareCapabilityIdentifier.AddParticipant));

                harness.Service.RequestUnHoldSession(session);
                Assert.True(harness.Reached(session, SessionState.RESUMED));
                Assert.False(session.IsHeld);
                // Reaching RESUMED alone is not enough: the recorded states must also show the
                // call passing through UNHOLDING for this session.
                Assert.Contains(harness.States, e => e.Session == session && e.CurrentState == SessionState.UNHOLDING);
            }
        }

        [Fact]
        public void MuteWaitsForTheEngineAndUnmuteReturnsTheCallToUnmuted()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                ITwoPartySession session = harness.Call("2002");
                Assert.True(harness.Reached(session, SessionState.ESTABLISHED));

                harness.Service.MuteAllSessionAudio(session);
                // Muting is checked at once, before any pumping, because the request only starts
                // the change; Muted comes after the engine's reply is processed.
                Assert.Equal(AudioMuteState.Muting, harness.Service.GlobalMuteState);
                Assert.True(SessionHarness.PumpUntil(() => harness.Service.GlobalMuteState == AudioMuteState.Muted));
                Assert.True(session.IsAudioMuted);

                harness.Service.UnMuteAllSessionAudio(session);
                // Unmuting likewise waits for the engine before the session reports it is no
                // longer muted.
                Assert.True(SessionHarness.PumpUntil(() => harness.Service.GlobalMuteState == AudioMuteState.UnMuted));
                Assert.False(session.IsAudioMuted);
            }
        }
    }
}
