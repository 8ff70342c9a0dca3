/*
 * Checks SessionService's two-party call jobs, each test over its own SessionHarness, which is
 * disposed at the end of the using block. Tests act through harness.Service and then wait with
 * Reached or PumpUntil. They confirm the engine's side by watching harness.Engine.MessageReceived
 * for the responses and events it delivers. Incoming calls are injected through the engine's
 * OnReceivedMessage. A bridged appearance comes from the FarEnd command sent to StandIn, and its
 * states are read from harness.States.
 */
using System.Collections.Generic;
using System.Linq;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.Enums;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Moq;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Session
{
    /// <summary>
    /// The other two-party call jobs (contact call, video call, incoming calls, DTMF, voicemail)
    /// through SessionService, its performer and commands and the engine class against the
    /// engine's replies.
    /// </summary>
    [Collection("ServiceLocator")]
    public class CallJobTests
    {
        [Fact]
        public void ACallToAContactKeepsTheContactOnItsParticipant()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                Mock<IContact> contact = new Mock<IContact>();
                contact.Setup(c => c.FullName).Returns("Ann Example");
                // The condition never holds, so PumpUntil pumps for the whole 1600 ms before the
                // call is placed.
                SessionHarness.PumpUntil(() => false, 1600);
                ITwoPartySession session = harness.Service.CreateOutgoingSession();

                // As the contact fan and the call history place a call to a contact's number.
                harness.Service.RequestAddParticipant(session, harness.Service.CreateParticipant("2002", contact.Object.FullName, contact.Object));
                harness.Service.RequestStartSession(session, CallingMode.AudioOnly);

                Assert.True(harness.Reached(session, SessionState.ESTABLISHED));
                Assert.False(session.IsVideo);
                // The established call's single participant still holds the same contact instance.
                Assert.Same(contact.Object, session.Participants.Single().ContactReference);
            }
        }

        [Fact]
        public void AVideoCallAsksForAudioAndVideo()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                List<EstablishedEvent> established = new List<EstablishedEvent>();
                // Collects every EstablishedEvent so the media type of this call's event can be
                // checked.
                harness.Engine.MessageReceived += (sender, e) => { if (e.msg is EstablishedEvent) established.Add((EstablishedEvent)e.msg); };
                SessionHarness.PumpUntil(() => false, 1600);
                ITwoPartySession session = harness.Service.CreateOutgoingSession();
                harness.Service.RequestAddParticipant(session, harness.Service.CreateParticipant("2002", string.Empty, null));

                harness.Service.RequestStartSession(session, CallingMode.Video);

                Assert.True(harness.Reached(session, SessionState.ESTABLISHED));
                // Starting in Video mode makes the session a video session.
                Assert.True(session.IsVideo);
                // The engine stand-in establishes the call with the media it was asked for.
                Assert.Equal(MediaType.TYPE.AudioVideoShared, established.Single(e => e.connectionId == session.ConnectionId).mediaType);
            }
        }

        [Fact]
        public void AnIncomingCallIsAnsweredOrIgnored()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                // The engine stand-in cannot originate a call, so its incoming-session events are
                // delivered the way the engine class raises what it receives.
                harness.Engine.OnReceivedMessage(this, new ReceivedEventArgs(
                    new IncomingSessionEvent { connectionId = 901, remoteAddress = "2005", remoteUserName = "Eve", mediaType = MediaType.TYPE.AUDIO }));
                harness.Engine.OnReceivedMessage(this, new ReceivedEventArgs(
                    new IncomingSessionEvent { connectionId = 902, remoteAddress = "2006", remoteUserName = "Finn", mediaType = MediaType.TYPE.AUDIO }));
                // Waits for the second one, 902, to be known before both sessions are looked up.
                Assert.True(SessionHarness.PumpUntil(() => harness.Service.GetSessionFromConnectionId(902) != null));
                IFlareSession answered = harness.Service.GetSessionFromConnectionId(901);
                IFlareSession ignored = harness.Service.GetSessionFromConnectionId(902);
                // An incoming session waits in IDLE until it is answered or ignored.
                Assert.True(harness.Reached(answered, SessionState.IDLE));
                Assert.Equal("2005", answered.Participants.Single().ParticipantAddress);

                harness.Service.RequestAnswerIncomingCall(answered);
                harness.Service.RequestIgnoreIncomingCall(ignored);

                Assert.True(harness.Reached(answered, SessionState.ESTABLISHED));
                Assert.True(harness.Reached(ignored, SessionState.ENDED));
                Assert.Same(answered, harness.Service.GetSessionFromConnectionId(901));
                // The ignored call ends and is removed from the lookup, while the answered call
                // stays under 901.
                Assert.Null(harness.Service.GetSessionFromConnectionId(902));
            }
        }

        /// <summary>
        /// A call with 2003 on a shared line is offered as a bridged appearance that is not taken
        /// here; the spotlight's pick-up (SpotlightViewModel.PickupCallCommandExecute) joins it.
        /// </summary>
        [Fact]
        public void ABridgedAppearanceIsPickedUp()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                List<JoinSessionResponse> joined = new List<JoinSessionResponse>();
                harness.Engine.MessageReceived += (sender, e) => { if (e.msg is JoinSessionResponse) joined.Add((JoinSessionResponse)e.msg); };
                // FarEnd asks StandIn for a bridged call with 2003, which arrives as an appearance
                // that is not taken.
                harness.StandIn.FarEnd("bridged 2003");
                Assert.True(SessionHarness.PumpUntil(() => harness.States.Count > 0));
                // The first recorded state change belongs to the bridged session, which starts
                // on-hook in PrincipalIdle.
                IBridgedSession bridged = (IBridgedSession)harness.States[0].Session;
                Assert.False(bridged.IsOffHook);
                Assert.Equal(SessionState.PrincipalIdle, bridged.CallState);
                Assert.Equal("2003", bridged.Participants.Single().ParticipantAddress);

                // Joining by connection id with false picks up the appearance, as the spotlight's
                // pick-up does.
                harness.Service.JoinBridgedCall(bridged.ConnectionId, false);

                // The wait ends only once the bridged session has been reported ESTABLISHED twice.
                Assert.True(SessionHarness.PumpUntil(() => harness.States.Count(e => e.Session == bridged && e.CurrentState == SessionState.ESTABLISHED) == 2));
                Assert.Equal(0, joined.Single().statusCode);
                // The join response's connection id maps back to the same bridged session object.
                Assert.Same(bridged, harness.Service.GetSessionFromConnectionId(joined.Single().connectionId));
            }
        }

        [Fact]
        public void DigitsInACallAreSentAsTonesAndOthersAreNot()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                List<SendDTMFResponse> tones = new List<SendDTMFResponse>();
                harness.Engine.MessageReceived += (sender, e) => { if (e.msg is SendDTMFResponse) tones.Add((SendDTMFResponse)e.msg); };
                ITwoPartySession session = harness.Call("2002");
                Assert.True(harness.Reached(session, SessionState.ESTABLISHED));

                // Of these three keys, only "5" and "#" are sent as tones; "A" is not.
                harness.Service.RequestPressDigit(session, "5");
                harness.Service.RequestPressDigit(session, "A");
                harness.Service.RequestPressDigit(session, "#");

                Assert.True(SessionHarness.PumpUntil(() => tones.Count == 2));
                // Pumping another 200 ms and checking again catches a late third tone response.
                SessionHarness.PumpUntil(() => false, 200);
                Assert.Equal(2, tones.Count);
            }
        }
    }
}
