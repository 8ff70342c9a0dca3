/*
 * These tests cover the rules the session service applies around calls. Some rules are applied
 * before a call starts: the waiting time between outgoing sessions and the line count. Others
 * apply while a call runs: a refused resume and looking up a participant by address. The last two
 * tests serialize a capabilities event and parse it back. They check that an empty or null feature
 * parameter keeps the parameters after it in place.
 */
using System;
using Flare.ConfigurationService.Constants;
using Flare.ConfigurationService.Interfaces;
using Flare.SessionService;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.ServiceLocation;
using Moq;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Session
{
    /// <summary>
    /// Rules the session service applies before and while calls run.
    /// </summary>
    [Collection("ServiceLocator")]
    public class SessionRuleTests
    {
        [Fact]
        public void ASecondOutgoingSessionWithinTheWaitingTimeIsRefused()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                // The first call is made through the harness and is not waited on.
                Assert.NotNull(harness.Call("2002"));

                // The second outgoing session, made at once, is refused by returning null rather
                // than by throwing.
                Assert.Null(harness.Service.CreateOutgoingSession());
            }
        }

        [Fact]
        public void TheFreeLinesCountDownWithTheCallsAndNoneAreLeftAfterThree()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                // A setting without a value leaves the default of three lines.
                Mock.Get(ServiceLocator.Current.GetInstance<IConfigurationService>())
                    .Setup(c => c.GetSettingByName(SessionParams.MaxSessionAppearances)).Returns(new Value());
                // The calls made below use handles 2000, 2001 and 2002. Each established call
                // takes one line, so the count falls from three to zero.
                Assert.Equal(3, harness.ProxyManager.GetAvailableLineCount());
                for (int i = 0; i < 3; i++)
                {
                    ITwoPartySession session = harness.Call("200" + i);
                    Assert.True(harness.Reached(session, SessionState.ESTABLISHED));
                }

                Assert.Equal(0, harness.ProxyManager.GetAvailableLineCount());
                // The condition never holds, so this only pumps until the time runs out. The next
                // outgoing session is then requested outside the waiting time that the first test
                // relies on.
                SessionHarness.PumpUntil(() => false, 1600);
                // With no line left, the refusal is an exception with this message, not a null.
                InvalidOperationException refused = Assert.Throws<InvalidOperationException>(() => harness.Service.CreateOutgoingSession());
                Assert.Equal("All spotlights are in use", refused.Message);
            }
        }

        [Fact]
        public void AResumeTheEngineRefusesLeavesTheCallHeld()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                ITwoPartySession session = harness.Call("2002");
                Assert.True(harness.Reached(session, SessionState.ESTABLISHED));
                harness.Service.RequestHoldSession(session);
                Assert.True(harness.Reached(session, SessionState.HELD));

                harness.Service.RequestUnHoldSession(session);
                // UNHOLDING is set as soon as the request is made, before any reply.
                Assert.Equal(SessionState.UNHOLDING, session.CurrentState);
                harness.Engine.OnReceivedMessage(this, new ReceivedEventArgs(
                    new UnholdSessionResponse { connectionId = session.ConnectionId, statusCode = (int)ReturnCode.RC_FAILED }));

                // The refused reply puts the call back in HELD. The state is checked without
                // pumping.
                Assert.Equal(SessionState.HELD, session.CurrentState);
            }
        }

        [Fact]
        public void AParticipantIsFoundByItsRgslidThenCcidThenAddress()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                Guid ccid = Guid.NewGuid();
                ITwoPartySession session = harness.Call("2002");
                Assert.True(harness.Reached(session, SessionState.ESTABLISHED));
                // The participant is cast to Participant so that its address can be set.
                Participant remote = (Participant)session.Participants[0];
                remote.ParticipantAddress = "sip:2002@example.invalid;rgslid=R7;ccid=" + ccid;

                // The user part differs, yet the matching rgslid finds the participant.
                Assert.Same(remote, session.GetParticipantByParticipantAddress("sip:other@example.invalid;rgslid=R7"));
                // With no rgslid given, the matching ccid finds it.
                Assert.Same(remote, session.GetParticipantByParticipantAddress("sip:other@example.invalid;ccid=" + ccid));
                // An rgslid that differs, with no ccid given, finds no participant.
                Assert.Null(session.GetParticipantByParticipantAddress("sip:other@example.invalid;rgslid=R8"));
            }
        }

        [Fact]
        public void FeatureParametersAfterAnEmptyOneAreReadBack()
        {
            // The empty string sits between values, so a round trip that drops it would shift 2002
            // forward.
            ASTFNUFeature feature = new ASTFNUFeature { FNUType = "callForward", FNUData = new[] { "", "2002" }, label = "Forward" };

            CapabilitiesUpdatedEvent read = (CapabilitiesUpdatedEvent)SparkEngine.ParseMessage(new SparkEngine().SerializeAsXML(new CapabilitiesUpdatedEvent { astFNUFeatures = new[] { feature } }));

            Assert.Equal(feature.FNUData, read.astFNUFeatures[0].FNUData);
        }

        [Fact]
        public void FeatureButtonParametersAfterAnEmptyOneAreReadBack()
        {
            ASTFeatureButton button = new ASTFeatureButton { FNUType = "callForward", FNUData = new[] { null, "2002" }, label = "Forward" };

            CapabilitiesUpdatedEvent read = (CapabilitiesUpdatedEvent)SparkEngine.ParseMessage(new SparkEngine().SerializeAsXML(new CapabilitiesUpdatedEvent { astFeatureButtons = new[] { button } }));

            // A null parameter is read back as an empty string, and the next value keeps its
            // place.
            Assert.Equal(new[] { "", "2002" }, read.astFeatureButtons[0].FNUData);
        }
    }
}
