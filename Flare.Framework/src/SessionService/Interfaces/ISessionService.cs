/*
 * Declares the session service contract. Factories create two-party sessions, conferences and
 * participants. Request methods ask for call and conference actions, and events report service,
 * session, participant, mute and media changes to subscribers. Many conference Request methods
 * return bool while others return void, so only the bool ones give the caller a direct result.
 * Sessions are passed as IFlareSession, ITwoPartySession or IAacConference, depending on the
 * action.
 */
using System;
using System.Collections.Generic;
using Flare.Framework.Enums;
using Flare.AggregatedContactsService.Interfaces;
using Flare.SessionService.CustomEventArgs;
using Flare.Framework.Models;
using Flare.Framework.CustomEventArgs;

namespace Flare.SessionService.Interfaces
{
    /// <summary>
    /// This interface defines the set of operations provided by SessionService module to any
    /// client modules  calling it.
    /// </summary>
    public interface ISessionService
    {
        event EventHandler<ServiceStatusEventArgs> ServiceStateChanged;
        event EventHandler<SessionAddedEventArgs> SessionAdded;
        event EventHandler<SessionStatusEventArgs> SessionStateChanged;
        event EventHandler<AudioMuteStatusEventArgs> MuteStateChanged;
        event EventHandler<ParticipantOperationStatusEventArgs> ParticipantOperationStateChanged;
        event EventHandler<ConferenceParticipantsListEventArgs> ConferenceParticipantsListChanged;
        event EventHandler<ConferenceEventArgs> ConferenceChanged;
        event EventHandler<ConferenceParticipantEventArgs> ConferenceParticipantChanged;
        event EventHandler<ParticipantEventArgs> ParticipantChanged;
        event EventHandler<SparkResponseStatusEventArgs> SparkResponseStatusReceived;
        /// <summary>
        /// Changing and Changed share SessionObjectChangedEventArgs, so one handler method can be
        /// attached to both.
        /// </summary>
        event EventHandler<SessionObjectChangedEventArgs> SessionObjectChanging;
        event EventHandler<SessionObjectChangedEventArgs> SessionObjectChanged;
        event EventHandler<Microsoft.Practices.Prism.Events.DataEventArgs<ActiveCallMediaMetrics>> MediaMetricEventReceived;
        /// <summary>
        /// Plain EventHandler, so subscribers receive no data beyond the sender and EventArgs.
        /// </summary>
        event EventHandler Reset;
        bool HasActiveSession();
        bool LineAvailableForNextOutgoingSession();
        bool DialingRulesEnabled{ get; }
        void MuteAllSessionAudio(IFlareSession targetSession);
        void UnMuteAllSessionAudio(IFlareSession targetSession);
        /// <summary>
        /// All five session factories return ITwoPartySession; conferences come from
        /// CreateAacConference instead.
        /// </summary>
        ITwoPartySession CreateIncomingSession();
        ITwoPartySession CreateOutgoingSession();
        ITwoPartySession CreateOutgoingSessionFromOccupiedSpotlight(int spotlightSessionId);
        ITwoPartySession CreateIPOAdhocSession(SparkManager.SessionCreatedEvent sessionCreatedEvent);
        ITwoPartySession CreateNetworkOriginatedSession();
        /// <summary>
        /// Takes both a dialled-out address and a participant address, which line up by name with
        /// IParticipant's DialedOutRemoteAddress and ParticipantAddress.
        /// </summary>
        IParticipant CreateParticipant(string dialedOutAddress, string participantAddress, string displayName, IContact contact);
        IAacConference CreateAacConference(bool isModerator, SparkManager.MediaType.TYPE media, int spotlightSessionID);
        IFlareSession GetSessionFromConnectionId(int connectionId);
        IFlareSession GetTargetConferenceInPromote(int conferenceId);
        void RequestStartSession(ITwoPartySession session, CallingMode mode);
        void RequestEndSession(IFlareSession session, bool terminateImmediately);
        void RequestAddParticipant(ITwoPartySession session, IParticipant newParticipant);
        void RequestHoldSession(IFlareSession session);
        void RequestUnHoldSession(IFlareSession session);
        void RequestAnswerIncomingCall(IFlareSession session);
        void RequestIgnoreIncomingCall(IFlareSession session);

        /// <summary>
        /// Marked obsolete without the error flag, so calls still compile but raise a warning; the
        /// message names the string-digit overload below as the replacement.
        /// </summary>
        [Obsolete("This method is obsolete; use the method with IFlareSession, String signature")]
        void RequestPressDigit(IFlareSession session, Flare.SessionService.Enums.SessionDigit digit);
        void RequestPressDigit(IFlareSession session, string digit);
        /// <summary>
        /// This group of conference requests returns bool, while RequestConferenceHold and
        /// RequestEndConference return void and give the caller no direct result.
        /// </summary>
        bool RequestConferenceLectureMode(IAacConference conference, bool enable);
        bool RequestConferenceLock(IAacConference conference, bool enable);
        bool RequestConferenceContinueAfterModeratorHangup(IAacConference conference, bool enable);
        bool RequestConferenceEntryExitTones(IAacConference conference, bool enable);
        void RequestConferenceHold(IAacConference conference, bool enable);
        bool RequestConferenceDropParticipant(IAacConference conference, string participantId);
        bool RequestConferenceDropParticipants(IAacConference conference, string[] engineParticipantIds);
        /// <summary>
        /// Takes a string array of engine participant ids, while the make-presenter and
        /// make-participant requests take IEnumerable&lt;string&gt;.
        /// </summary>
        bool RequestConferenceMuteParticipant(IAacConference conference, string[] engineParticipantIds, bool enable);
        bool RequestConferenceMakeModerator(IAacConference conference, string engineParticipantId);
        bool RequestConferenceMakePresenter(IAacConference conference, IEnumerable<string> participantsId);
        bool RequestConferenceMakeParticipant(IAacConference conference, IEnumerable<string> participantsId);
        void RequestEndConference(IAacConference conference, bool terminateImmediately);
        bool RequestMoveSessionToConference(IAacConference targetConference, IFlareSession sourceSession);
        void RequestPromoteP2PToConference(bool isModerator, SparkManager.MediaType.TYPE mediaType, int spotlightSessionID, string uriToInvite, IContact contactToInvite, SpotlightView.CustomControl.Carousel.Interfaces.IDataNode nodeToInvite, ITwoPartySession sessionToMerge, SpotlightView.CustomControl.Carousel.Interfaces.IDataNode nodeToMerge, bool startCollabOnPromote);
        /// <summary>
        /// The only merge or promote request here that returns a session; the promote, transfer and
        /// ad-hoc requests return void.
        /// </summary>
        IFlareSession RequestMergeP2PToP2P(bool isModerator, SparkManager.MediaType.TYPE mediaType, IFlareSession p2pTarget, IFlareSession p2pSource);
        void RequestAdhocIPO(string address, ITwoPartySession fromSession, ITwoPartySession toSession, ITwoPartySession thirdSession);
        void RequestTransferP2PtoP2P(IFlareSession transfereeSession, IFlareSession transferTargetSession);
        /// <summary>
        /// Takes the conference object as input, so one must exist first; CreateAacConference is
        /// this interface's factory for it, with the same isModerator, media type and spotlight id
        /// parameters.
        /// </summary>
        void RequestCreateAdHocConference(IAacConference conferenceToCreate, bool isModerator, SparkManager.MediaType.TYPE mediaType, int spotlightSessionID, IList<SpotlightView.CustomControl.Carousel.Interfaces.IDataNode> nodesToInvite);
        void RequestEndWebCollaboration(IAacConference conference);
        Flare.SessionService.Enums.AudioMuteState GlobalMuteState { get; }

        void RequestStartVMSession(ITwoPartySession session, CallingMode mode);
        void RequestStartMediaMonitoring(string xPathQuery);
        void RequestEndMediaMonitoring(string xPathQuery);
        void InjectConcreteSession(IFlareSession session);

        /// <summary>
        /// Shorter overload of RequestPromoteP2PToConference, with no spotlight session id and no
        /// carousel data nodes, only the uri and contact to invite.
        /// </summary>
        void RequestPromoteP2PToConference(bool isModerator, SparkManager.MediaType.TYPE mediaType, string uriToInvite, IContact contactToInvite,
            ITwoPartySession sessionToMerge, bool doStartCollabOnPromote);
        /// <summary>
        /// Unlike RequestEndSession, which ends one given session, this takes no session argument,
        /// only the terminateNow flag.
        /// </summary>
        void DropAllSessions(bool terminateNow);
        /// <summary>
        /// Joins the bridged call on the given connection, with video when asked.
        /// </summary>
        void JoinBridgedCall(int connectionId, bool isVideo);
        /// <summary>
        /// Calls a roster participant again into the conference and its spotlight.
        /// </summary>
        void RequestConferenceAddParticipantIntoSpotlightAndConference(IAacConference conference, IConferenceParticipant participant);
        /// <summary>
        /// Returns ICollection, so callers get Count and Contains as well as enumeration.
        /// </summary>
        ICollection<IFlareSession> GetActiveSessions();
    }
}
