/*
 * These tests drive the session service through calls, merges, transfers, promotion of a call to a
 * conference, and the moderator and participant actions. Each test opens its own SessionHarness
 * and starts its calls through it. Each request is followed by SessionHarness.PumpUntil, because
 * the engine's replies arrive later and change session state only once they are pumped. The Merge
 * and Promote helpers turn a call to 2002 into a conference in two ways. Merge moves a second
 * established call in by proxy; Promote asks the service to add 2003. Most tests start from one of
 * these two results.
 */
using System.Collections.Generic;
using System.Linq;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service;
using Flare.SessionService.Service.Factory;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Session
{
    /// <summary>
    /// Merge, transfer and the conference moderator and participant actions through
    /// SessionService, its flow commands and the engine class against the engine's replies.
    /// </summary>
    [Collection("ServiceLocator")]
    public class ConferenceJobTests
    {
        [Fact]
        public void TwoMergedCallsBecomeOneConferenceBehindTheTargetsProxy()
        {
            // The using block disposes the harness even when an assert throws. The next test
            // therefore starts with no sessions left over from this one.
            using (SessionHarness harness = new SessionHarness())
            {
                IAacConference conference = Merge(harness);

                // Three connected participants are the local user, 2002 and 2003. A count taken
                // before the engine's participant events are pumped would be lower, so the test
                // waits for it.
                Assert.True(SessionHarness.PumpUntil(() => conference.Participants.Count(p => p.ParticipationState == ParticipationState.Connected) == 3));
                Assert.Contains(conference.Participants, p => p.UriHandle == "2002");
                Assert.Contains(conference.Participants, p => p.UriHandle == "2003");
                // The local side made the merge, so its own participant is expected to be the
                // moderator, and the conference is moderated locally.
                Assert.True(conference.GetLocalParticipant().IsModerator);
                Assert.True(conference.IsLocallyModerated);
            }
        }

        [Fact]
        public void AMergedConferenceTakesTheEnginesUpdates()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                IAacConference conference = Merge(harness);
                Assert.True(SessionHarness.PumpUntil(() => conference.Participants.Count(p => p.ParticipationState == ParticipationState.Connected) == 3));

                // The test injects an engine event straight into the engine class. It carries only
                // the lock flag, with its Specified partner set, and the conference's own id so
                // that the event finds this conference.
                harness.Engine.OnReceivedMessage(harness, new ReceivedEventArgs(new ConferenceUpdatedEvent
                {
                    conferenceId = conference.ConferenceId,
                    conference = new Conference { conferenceLocked = true, conferenceLockedSpecified = true }
                }));

                // IsLocked is set only once the injected event has been pumped. That is why it is
                // polled and not asserted at once.
                Assert.True(SessionHarness.PumpUntil(() => conference.IsLocked));
            }
        }

        /// <summary>
        /// The views know a conference participant by its NetworkId (the carousel's nodes, the
        /// moderator control's requests): it is the id the engine reported for it, and the
        /// moderator control's presenter request for the selected participant, and the one that sets
        /// it back to participant, go through with it.
        /// </summary>
        [Fact]
        public void AMergedConferencesParticipantsCarryTheEnginesIdsAndOneIsMadePresenter()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                List<string> engineIds = new List<string>();
                // The handler is subscribed before Merge so that it sees every participant-entered
                // event of the merge. It collects each participantId the engine reported.
                harness.Engine.MessageReceived += (sender, e) => { if (e.msg is ConferenceParticipantEnteredEvent) engineIds.AddRange(((ConferenceParticipantEnteredEvent)e.msg).participants.Select(p => p.participantId)); };
                IAacConference conference = Merge(harness);
                Assert.True(SessionHarness.PumpUntil(() => conference.Participants.Count(p => p.ParticipationState == ParticipationState.Connected) == 3));

                // Both sides are sorted before they are compared, so event order does not matter.
                // A missing or extra id, or a duplicate, still makes the sequences differ.
                Assert.Equal(engineIds.OrderBy(id => id), conference.ConferenceParticipants.Select(p => p.NetworkId).OrderBy(id => id));

                IConferenceParticipant selected = conference.ConferenceParticipants.Single(p => p.UriHandle == "2003");
                // The request returning true means only that it was sent. IsPresenter changes
                // later, when the engine's reply is pumped.
                Assert.True(harness.Service.RequestConferenceMakePresenter(conference, new[] { selected.NetworkId }));
                Assert.True(SessionHarness.PumpUntil(() => selected.IsPresenter));

                // The same NetworkId that made the participant presenter is used to turn it back
                // into a participant.
                Assert.True(harness.Service.RequestConferenceMakeParticipant(conference, new[] { selected.NetworkId }));
                Assert.True(SessionHarness.PumpUntil(() => !selected.IsPresenter));
            }
        }

        [Fact]
        public void ATransferEndsBothCallsAndABlindTransferEndsTheCall()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                ITwoPartySession target = harness.Call("2002");
                // Each call must be established before the next one is made. Otherwise the
                // transfer would act on calls that are still being set up.
                Assert.True(harness.Reached(target, SessionState.ESTABLISHED));
                ITwoPartySession transferee = harness.Call("2003");
                Assert.True(harness.Reached(transferee, SessionState.ESTABLISHED));

                // An attended transfer joins the target to the transferee. Both local calls end,
                // and both are checked separately.
                target.Transfer(transferee);

                Assert.True(harness.Reached(transferee, SessionState.ENDED));
                Assert.True(harness.Reached(target, SessionState.ENDED));

                ITwoPartySession call = harness.Call("2004");
                Assert.True(harness.Reached(call, SessionState.ESTABLISHED));
                // A blind transfer passes only an address. The call ends without a second local
                // call.
                call.BlindTransfer("2009");

                Assert.True(harness.Reached(call, SessionState.ENDED));
                // After both transfers, no session of the service is still active.
                Assert.False(harness.Service.HasActiveSession());
            }
        }

        [Fact]
        public void TheModeratorLocksAndLecturesAndEndsTheConference()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                IAacConference conference = Promote(harness);

                // Each of the three requests returns true as soon as it has been sent. The
                // matching flags change only after the engine replies, so all three are awaited
                // together.
                Assert.True(harness.Service.RequestConferenceLock(conference, true));
                Assert.True(harness.Service.RequestConferenceLectureMode(conference, true));
                Assert.True(harness.Service.RequestConferenceContinueAfterModeratorHangup(conference, true));

                Assert.True(SessionHarness.PumpUntil(() => conference.IsLocked && conference.IsLectureModeOn && conference.ContinueAfterModeratorHangup));

                // The conference ends through the service request. The test waits for the ENDED
                // state and not for a return value.
                harness.Service.RequestEndConference(conference, true);
                Assert.True(harness.Reached(conference, SessionState.ENDED));
            }
        }

        [Fact]
        public void AParticipantIsSilencedPromotedAndDropped()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                IAacConference conference = Promote(harness);
                IParticipant participant = conference.Participants.Single(p => p.UriHandle == "2003");

                // Mute takes an array of AacParticipantIds, while make-moderator and drop take a
                // single id. All three address the same participant.
                Assert.True(harness.Service.RequestConferenceMuteParticipant(conference, new[] { participant.AacParticipantId }, true));
                Assert.True(SessionHarness.PumpUntil(() => participant.IsParticipantAudioMuted));

                Assert.True(harness.Service.RequestConferenceMakeModerator(conference, participant.AacParticipantId));
                Assert.True(SessionHarness.PumpUntil(() => participant.IsModerator));

                Assert.True(harness.Service.RequestConferenceDropParticipant(conference, participant.AacParticipantId));
                // The drop counts as done once no connected participant with handle 2003 remains.
                Assert.True(SessionHarness.PumpUntil(() => !conference.Participants.Any(p => p.UriHandle == "2003" && p.ParticipationState == ParticipationState.Connected)));
            }
        }

        /// <summary>
        /// The moderator control (SpotlightView, WPF-bound) is handed the service's results; its
        /// controller reads the lock group: success on the response, then the result that clears
        /// the busy mask once the engine confirms.
        /// </summary>
        [Fact]
        public void ALockIsReportedUnderTheResultsTheModeratorControlReads()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                IAacConference conference = Promote(harness);
                List<SparkResponseStatusType> results = new List<SparkResponseStatusType>();
                harness.Service.SparkResponseStatusReceived += (sender, e) => results.Add(e.ResponseStatus);

                // Each result the service raises is recorded in order, starting with this
                // request's response.
                Assert.True(harness.Service.RequestConferenceLock(conference, true));

                // The wait ends on the second result. Exactly two results are then expected:
                // success first, then the failure-named type that the moderator control reads. The
                // conference stays locked throughout.
                Assert.True(SessionHarness.PumpUntil(() => results.Contains(SparkResponseStatusType.SPARK_CONFERENCE_LOCK_ON_FAILURE_RESPONSE)));
                Assert.Equal(2, results.Count);
                Assert.Equal(SparkResponseStatusType.SPARK_CONFERENCE_LOCK_ON_SUCCESS_RESPONSE, results[0]);
                Assert.Equal(SparkResponseStatusType.SPARK_CONFERENCE_LOCK_ON_FAILURE_RESPONSE, results[1]);
                Assert.True(conference.IsLocked);
            }
        }

        [Fact]
        public void AHeldConferenceIsResumed()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                IAacConference conference = Promote(harness);

                // The hold is requested with true and undone with false.
                harness.Service.RequestConferenceHold(conference, true);
                Assert.True(harness.Reached(conference, SessionState.Held));
                Assert.True(conference.IsHeld);

                // Worked out afresh for the held conference, its participant actions stay off.
                IOperationalCapabilityCollection capabilities = new SessionOperationalCapabilityCollectionFactory().GetCollection(conference);
                // The updator returned here is discarded. The asserts read the collection that was
                // passed in, with the conference in its held state.
                new SessionOperationalCapabilityUpdatorFactory().GetUpdator(conference, null, capabilities);
                // With the conference held, both the participant list and the n-way ad hoc action
                // are disabled.
                Assert.False(capabilities.IsEnabled(global::FlarePolicy.FlareCapabilityIdentifier.ConferenceParticipants));
                Assert.False(capabilities.IsEnabled(global::FlarePolicy.FlareCapabilityIdentifier.ConferenceInitiateNWayAdhoc));

                harness.Service.RequestConferenceHold(conference, false);
                // A resumed conference reports RESUMED, not ESTABLISHED. The test therefore pumps
                // for that state directly.
                Assert.True(SessionHarness.PumpUntil(() => conference.CurrentState == SessionState.RESUMED));
                Assert.False(conference.IsHeld);
            }
        }

        [Fact]
        public void ACallMergedIntoAConferenceBecomesItsParticipant()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                IAacConference conference = Promote(harness);
                ITwoPartySession call = harness.Call("2004");
                Assert.True(harness.Reached(call, SessionState.ESTABLISHED));

                // The conference's proxy takes in the call's proxy. The call then joins as a
                // participant, instead of two calls becoming a new conference.
                conference.Proxy.Merge(call.Proxy);

                Assert.True(SessionHarness.PumpUntil(() => conference.Participants.Any(p => p.UriHandle == "2004" && p.ParticipationState == ParticipationState.Connected)));
                // Once the call has moved in, its session is released and can no longer be found
                // by its connection id.
                Assert.True(harness.Reached(call, SessionState.Released));
                Assert.Null(harness.Service.GetSessionFromConnectionId(call.ConnectionId));
            }
        }

        [Fact]
        public void AnotherCallFailingWhileACallBecomesAConferenceLeavesTheConferenceUp()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                ITwoPartySession other = harness.Call("2004");
                Assert.True(harness.Reached(other, SessionState.ESTABLISHED));
                ITwoPartySession call = harness.Call("2002");
                Assert.True(harness.Reached(call, SessionState.ESTABLISHED));
                // The proxy is kept because the call to 2002 is replaced by the conference, and
                // the proxy's CurrentSession then points to the conference.
                SessionProxy proxy = (SessionProxy)call.Proxy;

                harness.Service.RequestPromoteP2PToConference(true, MediaType.TYPE.MEDIATYPE_AUDIO, "2003", null, call, false);
                // The failure of the other call is injected right after the promote request and
                // before its replies are pumped. The promotion must still complete.
                harness.Engine.OnReceivedMessage(harness, new ReceivedEventArgs(new FailedEvent { connectionId = other.ConnectionId }));

                Assert.True(SessionHarness.PumpUntil(() => proxy.CurrentSession is IAacConference
                    && proxy.CurrentSession.Participants.Any(p => p.UriHandle == "2003" && p.ParticipationState == ParticipationState.Connected)));
            }
        }

        [Fact]
        public void AParticipantAddedToAConferenceIsCalled()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                IAacConference conference = Promote(harness);

                // The new participant is called through the conference. The test waits until it is
                // connected.
                conference.AddParticipant("3001", null);

                Assert.True(SessionHarness.PumpUntil(() => conference.Participants.Any(p => p.UriHandle == "3001" && p.ParticipationState == ParticipationState.Connected)));
            }
        }

        /// <summary>
        /// Merges a call to 2003 into a call to 2002 the way a drop of one spotlight on another
        /// does (proxy on proxy), and returns the conference that replaced the call to 2002.
        /// </summary>
        private static IAacConference Merge(SessionHarness harness)
        {
            ITwoPartySession target = harness.Call("2002");
            Assert.True(harness.Reached(target, SessionState.ESTABLISHED));
            ITwoPartySession source = harness.Call("2003");
            Assert.True(harness.Reached(source, SessionState.ESTABLISHED));
            // The target's proxy is taken before the merge. After the merge, its CurrentSession is
            // the conference that replaced the target call, and this method returns that
            // conference.
            SessionProxy proxy = (SessionProxy)target.Proxy;

            // The source proxy is merged into the target proxy, so the call to 2002 becomes the
            // conference.
            target.Proxy.Merge(source.Proxy);

            Assert.True(SessionHarness.PumpUntil(() => proxy.CurrentSession is IAacConference));
            // The source call's line is given up once it has moved in.
            Assert.True(harness.Reached(source, SessionState.Released));
            // The released source call is no longer registered under its connection id.
            Assert.Null(harness.Service.GetSessionFromConnectionId(source.ConnectionId));
            return (IAacConference)proxy.CurrentSession;
        }

        /// <summary>
        /// Makes a call to 2002 a conference, asked as its moderator, by adding 2003.
        /// </summary>
        internal static IAacConference Promote(SessionHarness harness)
        {
            ITwoPartySession call = harness.Call("2002");
            Assert.True(harness.Reached(call, SessionState.ESTABLISHED));
            SessionProxy proxy = (SessionProxy)call.Proxy;
            // The call to 2002 is promoted by adding 2003 as the third party.
            harness.Service.RequestPromoteP2PToConference(true, MediaType.TYPE.MEDIATYPE_AUDIO, "2003", null, call, false);
            Assert.True(SessionHarness.PumpUntil(() => proxy.CurrentSession is IAacConference));
            IAacConference conference = (IAacConference)proxy.CurrentSession;
            // Both waits are needed before the conference is returned. The proxy can switch to the
            // conference before 2003 is connected and before local moderation is in place. Callers
            // act as moderator right away.
            Assert.True(SessionHarness.PumpUntil(() => conference.Participants.Any(p => p.UriHandle == "2003" && p.ParticipationState == ParticipationState.Connected)));

            Assert.True(SessionHarness.PumpUntil(() => conference.IsLocallyModerated));
            return conference;
        }
    }
}
