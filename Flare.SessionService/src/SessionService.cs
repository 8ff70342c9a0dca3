/*
 * Coordinates call sessions: it turns engine events and command responses into session objects,
 * state changes and events for the UI, and turns UI requests into commands on a SessionPerformer.
 * Most requests (end, hold, mute, merge, promote, conference moderation) are wrapped in
 * FlowMessage commands and passed to performer.QueueFlowMessage. Their results come back through
 * HandleCommandRequestResponse, which picks a handler by response type; the handlers store or
 * remove sessions in the performer's cache and move them through ChangeState. When a call changes
 * kind (two-party to CM conference, AAC conference or IPO ad hoc), the session object is swapped:
 * SessionObjectChanging is raised when the swap is requested and SessionObjectChanged when it is
 * done. Shared state includes the global local-audio mute state, the time of the last session
 * creation (used to throttle outgoing sessions) and the active-session limit read from
 * configuration.
 */
using Galdevia.UCA.Logger;
using Flare.AggregatedContactsService.Interfaces;
using Flare.ConfigurationService.CustomEventArgs;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Base;
using Flare.Framework.Constants;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Enums;
using Flare.Framework.Events;
using Flare.Framework.Interfaces;
using Flare.Framework.Models;
using Flare.Framework.Utility;
using Flare.LoginService.CustomEventArgs;
using Flare.LoginService.Interfaces;
using Flare.OnexPService.Interfaces;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service;
using Flare.SessionService.Service.Commands;
using Flare.SessionService.Service.Response;
using Flare.SessionService.Service.Util;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using SparkManager;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Flare.SessionService
{
    /// <summary>
    /// Implements the public session API and also ICommandResponseHandler. Queued commands are
    /// built with this instance as an argument, and HandleCommandRequestResponse is where their
    /// results are sorted out. Both roles share one performer and one set of events.
    /// </summary>
    public class SessionService : ISessionService, ICommandResponseHandler
    {
        /// <summary>
        /// Every event except Reset starts with an empty lambda. Outside subscribers cannot remove
        /// that lambda, so these delegates are never null, the null checks in the Notify methods
        /// always pass, and raising them directly cannot throw a NullReferenceException. Reset has
        /// no initial handler, which is why OnReset copies the delegate and checks it.
        /// </summary>
        public event EventHandler<ServiceStatusEventArgs> ServiceStateChanged = (e, p) => { };
        public event EventHandler<SessionAddedEventArgs> SessionAdded = (e, p) => { };
        public event EventHandler<SessionStatusEventArgs> SessionStateChanged = (e, p) => { };
        public event EventHandler<AudioMuteStatusEventArgs> MuteStateChanged = (e, p) => { };
        public event EventHandler<ParticipantOperationStatusEventArgs> ParticipantOperationStateChanged = (e, p) => { };
        public event EventHandler<ConferenceParticipantsListEventArgs> ConferenceParticipantsListChanged = (e, p) => { };
        public event EventHandler<ConferenceEventArgs> ConferenceChanged = (e, p) => { };
        public event EventHandler<ConferenceParticipantEventArgs> ConferenceParticipantChanged = (e, p) => { };
        public event EventHandler<ParticipantEventArgs> ParticipantChanged = (e, p) => { };
        public event EventHandler<SparkResponseStatusEventArgs> SparkResponseStatusReceived = (e, p) => { };
        public event EventHandler<SessionObjectChangedEventArgs> SessionObjectChanging = (e, p) => { };
        public event EventHandler<SessionObjectChangedEventArgs> SessionObjectChanged = (e, p) => { };
        public event EventHandler<DataEventArgs<ActiveCallMediaMetrics>> MediaMetricEventReceived = (e, p) => { };
        public event EventHandler Reset;

        /// <summary>
        /// Every service dependency is resolved from the ServiceLocator in a field initializer.
        /// Initializers run before the constructor body, so all of these services must already be
        /// registered when SessionService is constructed, or GetInstance throws and no instance is
        /// created.
        /// </summary>
        private readonly ILogger loggingService = ServiceLocator.Current.GetInstance<ILogger>();
        private readonly ILoginService loginService = ServiceLocator.Current.GetInstance<ILoginService>();
        private readonly IConfigurationService configService = ServiceLocator.Current.GetInstance<IConfigurationService>();
        private readonly IAggregatedContactsService aggregatedContactsService = ServiceLocator.Current.GetInstance<IAggregatedContactsService>();
        private readonly IAdapterService adapterService = ServiceLocator.Current.GetInstance<IAdapterService>();
        private readonly IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        private readonly IFlareCapabilityManager flareCapabilityManager = ServiceLocator.Current.GetInstance<IFlareCapabilityManager>();
        private readonly IEngine engine = ServiceLocator.Current.GetInstance<IEngine>();
        
        /// <summary>
        /// Only NotifySessionStateChange locks on this object, so SessionStateChanged is raised by
        /// one thread at a time. Session fields, the mute state and the throttle clock are read and
        /// written without it.
        /// </summary>
        private readonly object locker = new object();
        /// <summary>
        /// Reads property lists on engine events. This class uses it to test for "isfocus" and
        /// "remote_user_agent", to read their values and to strip "isfocus" before participant
        /// updates.
        /// </summary>
        private readonly SessionPropertyListUtility sessionPropertyUtil = new SessionPropertyListUtility();

        /// <summary>
        /// Backing field for ShortFormLocalUserId. It stays null until set, but the getter swaps
        /// null for an empty string, so readers never see null.
        /// </summary>
        private string shortFormLocalUserId;
        /// <summary>
        /// Holds the session cache and the command queue. It is built in the constructor with this
        /// service passed in, and many requests here end in a call on it.
        /// </summary>
        private readonly SessionPerformer performer;
        /// <summary>
        /// Filled lazily by the SessionProxyManager property on its first read.
        /// </summary>
        private ISessionProxyManager sessionProxyManager;

        /// <summary>
        /// Upper bound used by LineAvailableForNextOutgoingSession for active sessions plus pending
        /// creates plus running conference creations. It starts at 3 and is replaced when the
        /// MaxSessionAppearances setting is added.
        /// </summary>
        private int maxNumberOfActiveSessions = 3;
        /// <summary>
        /// Minimum gap between session creations, in DateTime ticks of 100 ns each: 15,000,000
        /// ticks is 1.5 seconds.
        /// </summary>
        private readonly long minConsecutiveSessionExecutionInterval = 15000000;
        /// <summary>
        /// Time of the last session creation or update. It is set when the service is built, so
        /// outgoing sessions are refused for the first 1.5 seconds after construction. Incoming,
        /// network, bridged and IPO sessions, conferences and UpdateSession all reset it too, so
        /// each of them also delays the next outgoing session.
        /// </summary>
        private long lastSessionExecutionTime = DateTime.Now.Ticks;
        /// <summary>
        /// One mute state shared by all sessions. It moves to Muting or UnMuting when a mute
        /// command is queued, and to Muted or UnMuted only when the engine confirms. A session
        /// entering InLockout resets it to UnMuted.
        /// </summary>
        private AudioMuteState currentGlobalAudioMuteState;

        /// <summary>
        /// Subscribes to configuration and login events, then creates the performer. The performer
        /// starts with the current dialing-rules flag; the three setting handlers keep it up to
        /// date afterwards.
        /// </summary>
        public SessionService()
        {
            configService.SettingAdded += SettingAddedEventHandler;
            configService.SettingRemoved += SettingRemovedEventHandler;
            configService.EnableDialingRulesUpdated += EnableDialingRulesUpdatedEventHandler;
            loginService.LoginStatusChanged += LoginStatusChangedEventHandler;
            /// create the session performer
            performer = new SessionPerformer(this)
            {
                DialingRulesEnabled = configService.DialingRulesEnabled,
                AggregatedContactsService = aggregatedContactsService,
                AdapterService = adapterService
            };
            // Audio is assumed unmuted at start, so the first MuteAllSessionAudio call queues a
            // mute command and the first unmute request does nothing.
            currentGlobalAudioMuteState = AudioMuteState.UnMuted;
        }

        /// <summary>
        /// Uses isActiveSession as the test. A bridged session counts only while off hook; any
        /// other session counts unless it is escalating to a conference. Example: a bridged line
        /// that is on hook plus one call in EscalatingToConference gives false.
        /// </summary>
        public bool HasActiveSession()
        {
            var activeSession = performer.GetActiveSessions().FirstOrDefault(session => isActiveSession(session));
            return activeSession != null;
        }

        /// <summary>
        /// Reads the configuration service on every call. The performer keeps its own copy, which
        /// the setting handlers update.
        /// </summary>
        public bool DialingRulesEnabled { get { return configService.DialingRulesEnabled; } }

        /// <summary>
        /// The setter is private and raises nothing. Listeners learn of confirmed changes only
        /// through MuteStateChanged, which ChangeAudioMuteState raises; the Muting and UnMuting
        /// steps are not announced.
        /// </summary>
        public AudioMuteState GlobalMuteState
        {
            get { return currentGlobalAudioMuteState; }
            private set { currentGlobalAudioMuteState = value; }
        }

        /// <summary>
        /// Creates an inbound two-party session with no spotlight. Unlike outgoing creation it
        /// skips both the timing check and the line-limit check, but it still resets the throttle
        /// clock.
        /// </summary>
        public ITwoPartySession CreateIncomingSession()
        {
            return CreateTwoPartySessionForNetworkSession(SessionDirection.In);
        }

        /// <summary>
        /// -1 is the value this class passes when a session has no spotlight.
        /// </summary>
        public ITwoPartySession CreateOutgoingSession()
        {
            return CreateOutgoingSessionFromOccupiedSpotlight(-1);
        }
        /// <summary>
        /// Resolved on first access and cached. AssociateFlareSessionToProxy does not use it; it
        /// resolves its own instance.
        /// </summary>
        public ISessionProxyManager SessionProxyManager
        {
            get { return sessionProxyManager ?? (sessionProxyManager = ServiceLocator.Current.GetInstance<ISessionProxyManager>()); }
        }

        /// <summary>
        /// Refuses in two different ways. Within 1.5 seconds of the last session creation it
        /// quietly returns null; when every line is taken it throws InvalidOperationException.
        /// Callers have to handle both cases.
        /// </summary>
        public ITwoPartySession CreateOutgoingSessionFromOccupiedSpotlight(int spotlightSessionId)
        {
            if (!CanStartNextOutgoingSession())
            {
                /// cannot create a session within a specific time limit from the last session
                return null;
            }

            if (!LineAvailableForNextOutgoingSession())
            {
                throw new InvalidOperationException(Properties.Resources.AllSpotlightsInUse);
            }

            // Resets the throttle clock, attaches the session to a proxy and raises SessionAdded
            // before returning it. The session is not yet in the performer's cache.
            return CreateTwoPartySessionFromOccupiedSpotlight(SessionDirection.Out, spotlightSessionId);
        }


        /// <summary>
        /// Network-originated sessions get direction Over; CreateSession uses this for the
        /// "auto-created session" subject.
        /// </summary>
        public ITwoPartySession CreateNetworkOriginatedSession()
        {
            return CreateTwoPartySessionForNetworkSession(SessionDirection.Over);
        }

        /// <summary>
        /// Only builds and announces the conference object. It is not stored in the performer and
        /// no engine command is queued. Returns null when the CreateAdHocConference capability is
        /// missing or when called within 1.5 seconds of the last creation; the line limit is not
        /// checked here.
        /// </summary>
        public IAacConference CreateAacConference(bool isModerator, MediaType.TYPE media, int spotlightSessionID)
        {
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.CreateAdHocConference))
            {
                if (!CanStartNextOutgoingSession())
                {
                    /// cannot create a session within a specific time limit from the last session
                    return null;
                }
                
                // The clock is reset before the conference is built, so a second call right after
                // this one is throttled.
                lastSessionExecutionTime = DateTime.Now.Ticks;
                // The state is set in the object initializer, so no SessionStateChanged is raised
                // for None.
                IAacConference conference = new AacConference(SessionDirection.Out, spotlightSessionID, -1, SessionProxyManager.GetNextConferenceLabel()) { CurrentState = SessionState.None };
                // Only MEDIATYPE_VIDEO makes the conference video; any other media type sets
                // IsVideo to false.
                conference.IsVideo = (media == MediaType.TYPE.MEDIATYPE_VIDEO);

                NotifySessionAdded(conference);
                return conference;
            }

            return null;
        }

        /// <summary>
        /// Gets the current remote video streams
        /// </summary>
        public VideoConferenceSetupModel CurrentRemoteVideoWindows
        {
            // Returns the configuration service's value on every read; nothing is cached here.
            get
            {
                return configService.RemoteVideoStreams;
            }
        }

        /// <summary>
        /// Notifies the conference event.
        /// </summary>
        /// <param name="e">The event args.</param>
        internal void NotifyConferenceEvent(EventArgs e)
        {
            // Picks the event by the runtime type of e. Participant args raise
            // ConferenceParticipantChanged directly, without the ApplyMute follow-up that
            // NotifyConferenceParticipantChanged runs. List args raise
            // ConferenceParticipantsListChanged. Spark status args go through
            // SendSparkResponseStatusEventArgs. Any other type is ignored.
            if (ConferenceParticipantChanged != null && e is ConferenceParticipantEventArgs)
            {
                ConferenceParticipantChanged(this, (ConferenceParticipantEventArgs)e);
            }
            else if (ConferenceParticipantsListChanged != null && e is ConferenceParticipantsListEventArgs)
            {
                ConferenceParticipantsListChanged(this, (ConferenceParticipantsListEventArgs)e);
            }
            else if (e is SparkResponseStatusEventArgs)
            {
                SendSparkResponseStatusEventArgs((SparkResponseStatusEventArgs)e);
            }
        }
        
        /// <summary>
        /// Notifies that a 3party0adhoc has been created
        /// </summary>
        internal void NotifyAdhocSessionCreated(IFlareSession oldSession, IFlareSession newSession)
        {
            // Reports the old session's first participant as dropped and the new session's first
            // participant as added, both against oldSession, and then announces the object swap.
            // Both sessions need at least one participant, or the index throws.
            NotifyParticipantOperationStateChange(oldSession, oldSession.Participants[0], ParticipantOperation.Drop, ParticipantError.None);
            var newParticipant = newSession.Participants[0];
            // Set before the Add notification, so handlers see the new participant as Connected.
            newParticipant.ParticipationState = ParticipationState.Connected;
            NotifyParticipantOperationStateChange(oldSession, newParticipant, ParticipantOperation.Add, ParticipantError.None);
            NotifySessionObjectChanged(newSession, oldSession);
        }
        
        /// <summary>
        /// Creates a participant object.
        /// </summary>
        /// <returns>a participant object representing current state in the engine.</returns>
        public IParticipant CreateParticipant(string dialedOutAddress, string participantAddress, string displayName, IContact contact)
        {
            // Public form: the caller supplies both the dialed-out address and the participant
            // address. Participants built here always start in Ringing, with the boolean flag
            // false.
            return new Participant(dialedOutAddress, participantAddress, displayName, contact,
                /// we need to check if the remote user is CM. Set default value first.
                false, ParticipationState.Ringing);
        }

        /// <summary>
        /// Creates a participant object.
        /// </summary>
        /// <returns>a participant object representing current state in the engine.</returns>
        private IParticipant CreateParticipant(string participantAddress, string displayName, ParticipationState participationState, bool isFocus, IContact contact)
        {
            // Private form: no dialed-out address, and the start time is read from the local clock
            // when the participant is built.
            return new Participant(string.Empty, participantAddress, displayName, participationState, System.DateTime.Now, isFocus, contact);
        }
        /// <summary>
        /// Creates a participant object.
        /// </summary>
        /// <returns>a participant object representing current state in the engine.</returns>
        private IParticipant CreateParticipant(SessionCreatedEvent sessionCreatedEvent, ParticipationState participationState)
        {
            // A blank address or name is replaced by the unknown-address or unknown-user resource,
            // but the contact lookup still uses the raw remoteAddress. The focus flag is true only
            // when the event has a property list that contains "isfocus"; with no list it is
            // false.
            return
            CreateParticipant(
                string.IsNullOrWhiteSpace(sessionCreatedEvent.remoteAddress) ? Properties.Resources.RemoteAddressUnknown : sessionCreatedEvent.remoteAddress,
                string.IsNullOrWhiteSpace(sessionCreatedEvent.remoteUserName) ? Properties.Resources.RemoteUserUnknown : sessionCreatedEvent.remoteUserName,
                participationState,
                              sessionCreatedEvent.propertyList != null ? sessionPropertyUtil.CheckPropertyExists(sessionCreatedEvent.propertyList, "isfocus") : false, aggregatedContactsService.GetContact(sessionCreatedEvent.remoteAddress));
        }


        /// <summary>
        /// Acts only from UnMuted or UnMuting, so repeated calls while Muting or Muted do nothing.
        /// The state becomes Muting at once. HandleLocalMuteResponse turns it into Muted when the
        /// engine reports LocalMuteSucceeded for audio.
        /// </summary>
        public void MuteAllSessionAudio(IFlareSession targetSession)
        {
            if (AudioMuteState.UnMuted == GlobalMuteState || AudioMuteState.UnMuting == GlobalMuteState)
            {
                var command = new LocalMuteCommand(this, targetSession, true, MediaType.TYPE.MEDIATYPE_AUDIO, loggingService);
                performer.QueueFlowMessage(command);
                // Set after the command is queued. No MuteStateChanged is raised for this
                // in-between state.
                GlobalMuteState = AudioMuteState.Muting;
            }
        }

        /// <summary>
        /// Mirror of MuteAllSessionAudio: acts only from Muted or Muting and holds UnMuting until
        /// the engine confirms. RequestAnswerIncomingCall calls this on every answer, and it does
        /// nothing when audio is already unmuted.
        /// </summary>
        public void UnMuteAllSessionAudio(IFlareSession targetSession)
        {
            if (AudioMuteState.Muted == GlobalMuteState || AudioMuteState.Muting == GlobalMuteState)
            {
                var command = new LocalMuteCommand(this, targetSession, false, MediaType.TYPE.MEDIATYPE_AUDIO, loggingService);
                performer.QueueFlowMessage(command);
                GlobalMuteState = AudioMuteState.UnMuting;
            }
        }

        /// <summary>
        /// Searches only the performer's cache. A session built here but not yet stored, such as a
        /// conference from CreateAacConference before its create succeeds, is not found.
        /// </summary>
        public IFlareSession GetSessionFromConnectionId(int connectionId)
        {
            return performer.GetSessionFromConnectionId(connectionId);
        }
        /// <summary>
        /// Gets the target conference of the escalation to conference process if one is in progress
        /// </summary>
        /// <param name="conferenceId">The conference id.</param>
        /// <returns>The AAC conference or null if not found</returns>
        public IFlareSession GetTargetConferenceInPromote(int conferenceId)
        {
            // Passed straight to the performer; nothing here checks for an escalation in progress.
            return performer.GetTargetConferenceInPromote(conferenceId);
        }

        /// <summary>
        /// Requests to start downlink media monitoring. This allows PPM Admin to monitor the on-going session. 
        /// </summary>
        public void RequestStartMediaMonitoring(string xPathQuery)
        {
            // The command is set up with the XPath query and SetCurrentRequest before it is
            // queued; RequestEndMediaMonitoring follows the same order.
            var command = new StartMediaMonitoringCommand(this, loggingService)
            {
                XPathQuery = xPathQuery
            };
            command.SetCurrentRequest();
            performer.QueueFlowMessage(command);
        }

        /// <summary>
        /// Requests to stop downlink media monitoring. This allows PPM Admin to monitor the on-going session. 
        /// </summary>
        public void RequestEndMediaMonitoring(string xPathQuery)
        {
            var command = new EndMediaMonitoringCommand(this, loggingService)
            {
                XPathQuery = xPathQuery
            };
            command.SetCurrentRequest();
            performer.QueueFlowMessage(command);
        }

        /// <summary>
        /// Counts everything that holds or will hold a line: active sessions, queued
        /// CreateSessionRequest requests and running CreateConferenceCommand commands. With the
        /// default limit of 3, two active sessions plus one pending create give 3, which is not
        /// below 3, so no line is free and CreateOutgoingSessionFromOccupiedSpotlight throws.
        /// </summary>
        public bool LineAvailableForNextOutgoingSession()
        {
            return performer.NumberOfActiveSessions + performer.GetNumberOfPendingRequestType(typeof(CreateSessionRequest)) + performer.GetNumberOfActiveCommands(typeof(CreateConferenceCommand)) <
              this.maxNumberOfActiveSessions;
        }


        /// <summary>
        /// Called by the application after IPODETECT to convert the P2P to Ad Hoc
        /// </summary>
        /// <param name="sessionCreatedEvent">The SessionCreatedEvent.</param>
        public ITwoPartySession CreateIPOAdhocSession(SessionCreatedEvent sessionCreatedEvent)
        {
            // Resets the throttle clock like the other session creations, so an outgoing call
            // started right after this is refused.
            lastSessionExecutionTime = DateTime.Now.Ticks;// IPO trunk 0 not blocked until spotlight 5 (restart still causing issues with blocking)
            // IPO sessions are inbound and have no spotlight.
            var ipoSession = new IPOAdhocSession(SessionDirection.In, -1)
                           {
                               ConnectionId = sessionCreatedEvent.connectionId,
                               SessionRemoteAddress = sessionCreatedEvent.remoteAddress
                           };
            // Steps run in order: video flag, proxy, then remote participant. The participant goes
            // through RequestAddParticipant, so an Add operation event is raised. The session is
            // neither stored in the performer nor announced with SessionAdded here.
            SetVideoFromSessionCreatedEvent(ipoSession, sessionCreatedEvent);
            AssociateFlareSessionToProxy(ipoSession);
            AddRemoteParticipantFromSessionCreatedEvent(ipoSession, sessionCreatedEvent);
            return ipoSession;
        }

        /// <summary>
        /// Ends every session the performer lists as active. Conferences get a
        /// TerminateConferenceCommand that honours terminateNow; other sessions go to
        /// performer.RequestEndSession, which does not receive the flag.
        /// </summary>
        public void DropAllSessions(bool terminateNow)
        {
            foreach (IFlareSession session in performer.GetActiveSessions())
            {
                RequestEndSession(session, terminateNow);
            }
        }

        /// <summary>
        /// Promote P2P to IPOAdhoc
        /// </summary>
        /// <param name="existingSession"></param>
        /// <param name="sessionUpdatedEvent"></param>
        public void PromoteP2PToIPOAdhoc(IFlareSession existingSession, SessionUpdatedEvent sessionUpdatedEvent)
        {
            // The existing session's remote endpoint is refreshed first, so any participant
            // replacement on it happens before the performer swaps it for the IPO session.
            if (!string.IsNullOrWhiteSpace(sessionUpdatedEvent.remoteAddress))
            {
                IParticipant matchingParticipant = existingSession.GetParticipantByUri(sessionUpdatedEvent.remoteAddress);
                UpdateRemoteEndpoint(existingSession, sessionUpdatedEvent, matchingParticipant);
            }
            /// create the new IPO session
            var ipoSession = new IPOAdhocSession(SessionDirection.In, -1)
            {
                ConnectionId = sessionUpdatedEvent.connectionId,
                SessionRemoteAddress = sessionUpdatedEvent.remoteAddress
            };
            /// this ensures the correct creation of an IPO
            performer.PromoteSessionToIPOAdhoc(sessionUpdatedEvent.connectionId, ipoSession, existingSession);
            // Added with session.AddParticipant directly. Unlike the created-event path, no Add
            // operation event is raised, and the participant is added only after the performer has
            // been given both sessions.
            AddRemoteParticipantFromSessionUpdatedEvent(ipoSession, sessionUpdatedEvent);
        }

        /// <summary>
        /// Gets or sets the Short form local UserId, 
        /// do not append domain onto why you set this UserId ( SessionService will do it ).
        /// Add properity to session Service for saving short form user ID
        /// </summary>
        /// <value>The short form user id.</value>
        internal string ShortFormLocalUserId
        {
            get
            {
                // Turns null into an empty string on first read and stores it. The
                // local-participant builders in the promote and merge requests therefore never get
                // null.
                return shortFormLocalUserId ?? (shortFormLocalUserId = String.Empty);
            }
            set { shortFormLocalUserId = value; }
        }

        internal IAggregatedContactsService AggregatedContactsService
        {
            // Resolves the service on every access instead of using the aggregatedContactsService
            // field; InjectParticipantIntoFlareSession reads it this way.
            get { return ServiceLocator.Current.GetInstance<IAggregatedContactsService>(); }
        }

        /// <summary>
        /// The only place in this class that raises MuteStateChanged. HandleLocalMuteResponse calls
        /// it once an audio mute or unmute is confirmed.
        /// </summary>
        internal void ChangeAudioMuteState(AudioMuteState newState, IFlareSession session)
        {
            GlobalMuteState = newState;
            NotifyMuteStateChanged(GlobalMuteState, session);
        }

        /// <summary>
        /// Main state transition. It stores the new state, derives CallState from it, raises
        /// SessionStateChanged, updates participant states for two-party sessions and CM
        /// conferences, and for two specific transitions moves the session on to a follow-up state.
        /// </summary>
        internal void ChangeState(IFlareSession session, SessionState newState)
        {
            // Captured before it is overwritten, so the notification and the follow-up checks
            // below can compare old and new.
            SessionState previousState = session.CurrentState;
            session.CurrentState = newState;

            loggingService.Write(TraceEventType.Information, "connectionId={0}, previousState={1}, newCurrentState={2}", session.ConnectionId, previousState, newState);

            switch (session.CurrentState)
            {
                // Entering InLockout clears any global mute without raising MuteStateChanged.
                // Accepting a call and accepting a conference both pass through InLockout.
                case SessionState.InLockout:
                    GlobalMuteState = AudioMuteState.UnMuted;
                    break;
                // Released is published to the Prism event aggregator as a FlareSessionReleased
                // change. CallState is left as it was, which is why RemoveEndedSession and the CM
                // conversions set it to Released themselves.
                case SessionState.Released:
                    var sessionChangeInfo = new FlareSessionChangeInfo(session, FlareSessionEventType.FlareSessionReleased);
                    eventAggregator.GetEvent<FlareSessionChangeEvent>().Publish(sessionChangeInfo);

                    //view model cannot call session.EndSessionCleanup() directly:
                    //because the callstack leaves the dispatcher and we get an exception.
                    break;
                // Ended and Failed both set CallState to CallEnded.
                case SessionState.Ended:
                case SessionState.Failed:
                    session.CallState = SessionState.CallEnded;
                    break;
                // A bridged session sitting in the line-in-use state gets CallState PrincipalIdle;
                // any other InUse session gets CallState InUse.
                case SessionState.InUse:
                    if (session is BridgedSession && session.IsInLineInUseState)
                    {
                        /// set this meta state so we know it is a principal without call
                        session.CallState = SessionState.PrincipalIdle;
                    }
                    else
                    {
                        session.CallState = SessionState.InUse;
                    }
                    break;
                // Ringing also sets CallState to CallEnded.
                case SessionState.Ringing:
                    session.CallState = SessionState.CallEnded;
                    break;
                // Held, InPromoteToConference and Discarded, and any state not listed, leave
                // CallState unchanged.
                case SessionState.Held:
                    break;
                case SessionState.InPromoteToConference:
                    break;
                case SessionState.Discarded:
                    break;
            }

            // Raised after CallState is updated, so handlers see CurrentState and CallState that
            // match.
            NotifySessionStateChange(session, newState, previousState, SessionError.None);

            // Only two-party sessions and CM conferences with at least one participant get
            // participant updates. InUse makes every participant Connected and Ringing makes every
            // participant New, each raising ParticipantChanged; other states leave participants
            // alone. Each element is cast to Participant, so an IParticipant of another class
            // throws InvalidCastException.
            if ((session is ITwoPartySession || session is ICMConference) && session.Participants.Count > 0)
            {
                Participant participant;
                if (session.CurrentState == SessionState.InUse)
                {
                    foreach (Participant p in session.Participants)
                    {
                        participant = p;
                        ApplyNewParticipationState(session, participant, ParticipationState.Connected);
                    }
                }
                else if (session.CurrentState == SessionState.Ringing)
                {
                    foreach (Participant p in session.Participants)
                    {
                        participant = p;
                        ApplyNewParticipationState(session, participant, ParticipationState.New);
                    }
                }
            }
            /// notify the UI that it has transitioned into a conference
            if (previousState == SessionState.PromotingToConference && newState == SessionState.Conferenced)
            {
                // For PromotingToConference to Conferenced the session is moved on to InUse, and
                // for Escalating to Deescalated it is moved on to Held. Each raises one more
                // SessionStateChanged but skips the CallState and participant steps above.
                previousState = session.CurrentState;
                session.CurrentState = SessionState.InUse;
                NotifySessionStateChange(session, newState, previousState, SessionError.None);
            }
            else if (previousState == SessionState.Escalating && newState == SessionState.Deescalated)
            {
                previousState = session.CurrentState;
                session.CurrentState = SessionState.Held;
                NotifySessionStateChange(session, newState, previousState, SessionError.None);
            }
        }


        /// <summary>
        /// Thin wrapper that the participant add, drop and promote paths use to raise
        /// ParticipantOperationStateChanged.
        /// </summary>
        internal void SendParticipantOperationSuccess(IFlareSession session, IParticipant participant, ParticipantOperation operation, ParticipantError error)
        {
            NotifyParticipantOperationStateChange(session, participant, operation, error);
        }


        /// <summary>
        /// UpdateIsCreated runs before Update so that its list of changed properties is kept. The
        /// AdHoc state change is announced before ConferenceChanged, and ConferenceChanged is
        /// skipped when the list is empty. HandleConferenceCreatedEvent ignores conferences already
        /// in AdHoc, so a repeated created event is not applied twice.
        /// </summary>
        internal void ConferenceCreatedEvent(AacConference conference, Conference sparkConference)
        {
            var updateIsCreatedEvents = conference.UpdateIsCreated(true);
            conference.Update(sparkConference);
            ChangeState(conference, SessionState.AdHoc);

            if (updateIsCreatedEvents.Count > 0)
            {
                NotifyConferenceChanged(conference, updateIsCreatedEvents);
            }
        }

        /// <summary>
        /// Casts to AacConference, so any other IAacConference implementation throws. No event is
        /// raised when Update reports no changed properties.
        /// </summary>
        internal void ConferenceUpdated(IAacConference conference, Conference sparkConference)
        {
            var updatedEvents = ((AacConference)conference).Update(sparkConference);

            if (updatedEvents.Count > 0)
                NotifyConferenceChanged(conference, updatedEvents);
        }

        /// <summary>
        /// Hold is announced only when UpdateIsHeld returns changed properties.
        /// NotifyConferenceHeld then also sets CurrentState to Held and raises a state change.
        /// </summary>
        internal void ConferenceHeld(IAacConference conference)
        {
            var heldEventList = ((AacConference)conference).UpdateIsHeld(true);

            if (heldEventList.Count > 0)
            {
                NotifyConferenceHeld(conference, heldEventList);
            }
        }

        /// <summary>
        /// Same as ConferenceHeld with the flag cleared; the conference state becomes RESUMED.
        /// </summary>
        internal void ConferenceResumed(IAacConference conference)
        {
            var unheldEventList = ((AacConference)conference).UpdateIsHeld(false);

            if (unheldEventList.Count > 0)
            {
                NotifyConferenceResumed(conference, unheldEventList);
            }
        }

        /// <summary>
        /// Passes both the engine's participant record and the locally known participant to
        /// UpdateParticipantEntered, then runs the shared post-entry steps on whatever it returns.
        /// </summary>
        internal void ConferenceParticipantEntered(IAacConference conference, SparkManager.ConferenceParticipant sparkParticipant, IParticipant participantEnteredByUpdatedEvent)
        {
            var enteredParticipants = ((AacConference)conference).UpdateParticipantEntered(sparkParticipant, participantEnteredByUpdatedEvent);
            PostParticipantsEnteredProcess(conference, enteredParticipants);
        }

        /// <summary>
        /// Batch form: the conference also receives this service, and the returned participants go
        /// through the same post-entry steps.
        /// </summary>
        internal void ConferenceParticipantsEntered(IAacConference conference, SparkManager.ConferenceParticipant[] sparkParticipants)
        {
            var enteredParticipants = ((AacConference)conference).UpdateParticipantsEntered(this, sparkParticipants);
            PostParticipantsEnteredProcess(conference, enteredParticipants);
        }

        /// <summary>
        /// For each participant that the conference reports as entered, a local-user entry
        /// refreshes the moderator flag and re-announces the held or resumed state. A single
        /// ConferenceParticipantsListChanged then covers the whole batch. Nothing is raised for an
        /// empty list.
        /// </summary>
        private void PostParticipantsEnteredProcess(IAacConference conference, List<IParticipant> enteredParticipants)
        {
            foreach (var participant in enteredParticipants)
            {
                ProcessIsLocallyModeratedUpdate(conference, participant);
                ProcessIsLocallyHeldUpdate(conference, participant);
            }

            if (enteredParticipants.Count > 0)
            {
                NotifyConferenceParticipantsEntered(conference, enteredParticipants);
            }
        }

        /// <summary>
        /// A participant the conference already knows is updated and its changed properties are
        /// announced. An unknown one, for which UpdateParticipant returns null, is handled as a new
        /// arrival through ConferenceParticipantEntered.
        /// </summary>
        internal void ConferenceParticipantUpdated(IAacConference conference, SparkManager.ConferenceParticipant sparkParticipant, IParticipant participantUpdated)
        {
            var modifiedProperties = new List<ConferenceParticipantProperties>();
            // The result is cast to ConferenceParticipant; a null result passes through the cast
            // and takes the else branch.
            var updatedParticipant = (ConferenceParticipant)((AacConference)conference).UpdateParticipant(sparkParticipant, ref modifiedProperties);

            if (updatedParticipant != null)
            {
                ProcessConferenceParticipantUpdated(conference, updatedParticipant, modifiedProperties);
                ProcessIsLocallyModeratedUpdate(conference, updatedParticipant);
                ProcessIsLocallyHeldUpdate(conference, updatedParticipant);
            }
            else
            {
                ConferenceParticipantEntered(conference, sparkParticipant, participantUpdated);
            }
        }

        /// <summary>
        /// Unlike the other overload, an unknown participant is added only when the engine reports
        /// it as ENTERED or it is the local user. An unknown participant in any other participation
        /// state is ignored without any event.
        /// </summary>
        internal void ConferenceParticipantUpdated(IAacConference conference, SparkManager.ConferenceParticipant sparkParticipant)
        {
            var modifiedProperties = new List<ConferenceParticipantProperties>();
            var updatedParticipant = ((AacConference)conference).UpdateParticipant(sparkParticipant, ref modifiedProperties);

            if (updatedParticipant != null)
            {
                ProcessConferenceParticipantUpdated(conference, updatedParticipant, modifiedProperties);
                ProcessIsLocallyModeratedUpdate(conference, updatedParticipant);
                ProcessIsLocallyHeldUpdate(conference, updatedParticipant);
            }
            else
            {
                // Wrapped in a one-element array so it goes through the batch entry path.
                if (sparkParticipant.participationState == ConferenceParticipationState.TYPE.ENTERED || sparkParticipant.localUser)
                {
                    var proposedEntry = new SparkManager.ConferenceParticipant[] { sparkParticipant };
                    ConferenceParticipantsEntered(conference, proposedEntry);
                }
            }
        }

        /// <summary>
        /// Raises nothing when participant is null or no property changed.
        /// </summary>
        internal void ProcessConferenceParticipantUpdated(IAacConference conference, IParticipant participant, List<ConferenceParticipantProperties> modifiedProperties)
        {
            if (participant != null && modifiedProperties.Count > 0)
            {
                NotifyConferenceParticipantChanged(conference, participant, modifiedProperties);
            }
        }

        /// <summary>
        /// Only the local user's record drives the conference's moderator flag. ConferenceChanged
        /// fires only when UpdateIsModerator reports a change.
        /// </summary>
        internal void ProcessIsLocallyModeratedUpdate(IAacConference conference, IParticipant participant)
        {
            if (participant.IsLocalUser)
            {
                var newConfProperty = ((AacConference)conference).UpdateIsModerator(participant.IsModerator);

                if (newConfProperty.Count > 0)
                {
                    NotifyConferenceChanged(conference, newConfProperty);
                }
            }
        }

        /// <summary>
        /// For the local user, re-announces the conference's current hold state on every call, even
        /// when it did not change. Each call also raises a SessionStateChanged through
        /// NotifyConferenceHeld or NotifyConferenceResumed.
        /// </summary>
        internal void ProcessIsLocallyHeldUpdate(IAacConference conference, IParticipant participant)
        {
            if (participant.IsLocalUser)
            {
                var propertiesList = new List<ConferenceProperties>() { ConferenceProperties.IsLocallyHeld };

                if (conference.IsHeld)
                {
                    NotifyConferenceHeld(conference, propertiesList);
                }
                else
                {
                    NotifyConferenceResumed(conference, propertiesList);
                }
            }
        }

        /// <summary>
        /// Exit is announced before ApplyExitedStatus runs, so handlers still see the participants
        /// as they were before the exit. Only participants returned by UpdateParticipantsExited are
        /// processed, and each must be a ConferenceParticipant for the cast in the loop.
        /// </summary>
        internal void ConferenceParticipantsExited(AacConference conference, string[] sparkExitedParticipantIds, string exitedTime)
        {
            var exitedParticipants = conference.UpdateParticipantsExited(sparkExitedParticipantIds, this, exitedTime);

            if (exitedParticipants.Count > 0)
            {
                NotifyConferenceParticipantsExited(conference, exitedParticipants);

                foreach (ConferenceParticipant exitedParticipant in exitedParticipants)
                {
                    exitedParticipant.ApplyExitedStatus();
                }
            }
        }

        /// <summary>
        /// Raises nothing when no property changed.
        /// </summary>
        internal void ProcessSessionParticipantUpdated(IFlareSession session, IParticipant participantToUpdate, IList<ParticipantProperties> updatedProperties)
        {
            if (updatedProperties.Count > 0)
            {
                NotifyParticipantChanges(session, participantToUpdate, updatedProperties);
            }
        }

        /// <summary>
        /// Processes the session updated event.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="sessionUpdatedEvent">The session updated event.</param>
        internal void ProcessSessionUpdatedEvent(IFlareSession session, SessionUpdatedEvent sessionUpdatedEvent)
        {
            // Participant changes from the event are applied first, before any conversion to a
            // conference below.
            if (!string.IsNullOrWhiteSpace(sessionUpdatedEvent.remoteAddress))
            {
                var matchingParticipant = session.GetParticipantByUri(sessionUpdatedEvent.remoteAddress);
                UpdateRemoteEndpoint(session, sessionUpdatedEvent, matchingParticipant);
            }

            // Only two-party sessions and CM conferences can be turned into AAC conferences. A
            // conference id in the event starts that conversion; without one, a remote name
            // containing "Conf " marks a CM conference.
            if (session is ITwoPartySession || session is ICMConference)
            {
                /// determine if this is about to be converted to a conference
                if (sessionUpdatedEvent.conferenceIdSpecified)
                {
                    /// create the new AAC conference
                    var conference = new AacConference((FlareSession)session, sessionUpdatedEvent.connectionId, SessionProxyManager.GetNextConferenceLabel());

                    foreach (IParticipant p in session.Participants)
                    {
                        conference.AddParticipantFromTransferSource(p);
                    }

                    /// add the conference to the session collection
                    conference.RemoveAllParticipants();
                    // The conference takes the engine's conference id. The performer is then given
                    // the old and new sessions under the event's connection id.
                    conference.ConferenceId = sessionUpdatedEvent.conferenceId;
                    loggingService.Write(TraceEventType.Information, "Converting OLD Session=>{0}\nINTO Conference=>{1}", session, conference);
                    performer.PromoteSessionToAACConference(sessionUpdatedEvent.connectionId, conference, session);
                }
                /// we need to check if the remote user is CM.
                else if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.ConverencingMeConference) 
                    && !string.IsNullOrWhiteSpace(sessionUpdatedEvent.remoteUserName) && sessionUpdatedEvent.remoteUserName.Contains("Conf "))
                {
                    #region CM conference picture

                    // With the conferencing capability on and a remote name that contains "Conf ",
                    // the session is set to InUse and its first participant gets the group avatar;
                    // it stays a two-party session. The participant list must hold at least one
                    // entry for the index.
                    ChangeState(session, SessionState.InUse);
                    if (session.Participants != null)
                    {
                        ((Participant)session.Participants[0]).ImageUri = new Uri("pack://application:,,,/DalteRix.Modules.Common.Resources;component/Images/avatar-group-dark.png", UriKind.Absolute);
                    }

                    #endregion
                }
            }
        }

        /// <summary>
        /// Only the first entry of videoActivityInfo is read. IsVideoMuted changes only when the
        /// event marks videoLocalMuted as specified; otherwise the current value is kept.
        /// </summary>
        internal void ProcessMediaVideoActivityEvent(FlareSession session, SessionMediaVideoActivityEvent mediaEvent)
        {
            if (mediaEvent.videoActivityInfo != null && mediaEvent.videoActivityInfo.Length > 0)
            {
                var videoActivityInfo = mediaEvent.videoActivityInfo[0];

                if (videoActivityInfo.videoLocalMutedSpecified)
                    session.IsVideoMuted = videoActivityInfo.videoLocalMuted;
            }
        }

        /// <summary>
        /// Does a call on the remote connection get video call.
        /// fix the issue of not being able to see content or video
        /// </summary>
        /// <param name="sessionUpdatedEvent">The session updated event.</param>
        /// <returns></returns>
        private bool IsVideoEnabledForThisCmConference(IFlareSession session, SessionUpdatedEvent sessionUpdatedEvent)
        {
            // Returns the session's own IsVideo only when remote_user_agent is present and
            // contains "RVID"; in every other case it returns false.
            if (sessionPropertyUtil.CheckPropertyExists(sessionUpdatedEvent.propertyList,
                 "remote_user_agent"))
            {
                string propertyString = sessionPropertyUtil.GetPropertyValue(sessionUpdatedEvent.propertyList,
                 "remote_user_agent");
                if (propertyString != null && propertyString.Contains("RVID"))
                    return session.IsVideo;
            }
            return false;
        }

        /// <summary>
        /// Updates a remote endpoint.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="sessionUpdatedEvent">The session updated event.</param>
        private void UpdateRemoteEndpoint(IFlareSession session, SessionUpdatedEvent sessionUpdatedEvent, IParticipant matchingParticipant)
        {
            // Three cases by session type. AAC conferences only track focus participants.
            // Two-party and bridged sessions either turn into a CM conference or update their
            // remote participant. CM conferences either stay CM or fall back to a two-party
            // session. The isfocus property decides each conversion.
            if (session is IAacConference)
            {
                // isfocus marks the remote party as the focus. A known participant is flagged and
                // added again; an unknown one is added as a new Connected focus participant.
                if (sessionPropertyUtil.CheckPropertyExists(sessionUpdatedEvent.propertyList,
                 "isfocus"))
                {
                    if (matchingParticipant != null)
                    {
                        ((Participant)matchingParticipant).IsFocus = true;
                        session.AddParticipant(matchingParticipant);
                    }
                    else
                    {
                        session.AddParticipant(sessionUpdatedEvent.remoteAddress, sessionUpdatedEvent.remoteUserName, true, ParticipationState.Connected);
                    }
                }
            }
            else if (session is ITwoPartySession || session is IBridgedSession)
            {
                // isfocus on a two-party or bridged session makes the far end a CM conference, so
                // the session is replaced by a CMConference built from it.
                if (sessionPropertyUtil.CheckPropertyExists(sessionUpdatedEvent.propertyList,
                    "isfocus"))
                {
                    /// convert p2p to CM conference
                    bool videoReceive = IsVideoEnabledForThisCmConference(session, sessionUpdatedEvent) || session.IsVideo;
                    // Bridged sessions pass this cast: CreateIncomingSession assigns a
                    // BridgedSession to an ITwoPartySession variable, so BridgedSession implements
                    // that interface.
                    var conference = new CMConference((ITwoPartySession)session, videoReceive);
                    conference.IsVideo = videoReceive;

                    // When SipUriUtil.DoesEndWith finds no match between the conference's address
                    // and the event's address, the remote party changed. The first participant is
                    // replaced, or one is injected if there is none, under the CM display name,
                    // and RemoteSessionParticipant is left as it is.
                    if (!SipUriUtil.DoesEndWith(conference.SessionRemoteAddress, sessionUpdatedEvent.remoteAddress))
                    {
                        IParticipant participantToRemove = null;

                        if (conference.Participants.Count > 0)
                        {
                            participantToRemove = conference.Participants[0];
                            loggingService.Write(TraceEventType.Information, "CM conference. Replacing OLD Participant=>{0}\nwith NEW Participant Address={1}", participantToRemove, sessionUpdatedEvent.remoteAddress);
                            ReplaceFlareSessionParticipant(conference, sessionUpdatedEvent.remoteAddress, Properties.Resources.CMConference_DisplayName, participantToRemove, false);
                        }
                        else
                        {
                            loggingService.Write(TraceEventType.Information, "CM conference. Adding NEW Participant address={0}", sessionUpdatedEvent.remoteAddress);
                            InjectParticipantIntoFlareSession(conference, sessionUpdatedEvent.remoteAddress, Properties.Resources.CMConference_DisplayName, false);
                        }
                    }
                    else
                    {
                        // Same remote party: its record is updated from the event's properties
                        // with isfocus removed, using the CM display name rather than the event's
                        // remoteUserName. It then gets the group avatar and the CM name before the
                        // change is announced against the new conference.
                        if (matchingParticipant != null)
                        {
                            var properties = sessionUpdatedEvent.propertyList;
                            properties = sessionPropertyUtil.RemoveProperty(properties, "isfocus");
                            var modifiedProperties = ((Participant)matchingParticipant).Update(Properties.Resources.CMConference_DisplayName, properties);

                            /// we need to check if the remote user is CM.
                            #region CM conference picture
                            ((Participant)matchingParticipant).ImageUri = new Uri("pack://application:,,,/DalteRix.Modules.Common.Resources;component/Images/avatar-group-dark.png", UriKind.Absolute);
                            #endregion
                            ((Participant)matchingParticipant).DisplayName = Properties.Resources.CMConference_DisplayName;
                            ProcessSessionParticipantUpdated(conference, matchingParticipant, modifiedProperties);
                        }
                    }

                    loggingService.Write(TraceEventType.Information, "Converting OLD Session=>{0}\nINTO\nCM Conference=>{1}", session, conference);

                    // The swap runs in this order: the performer's cache first, then
                    // SessionObjectChanged, then the old session is released (publishing
                    // FlareSessionReleased) and its CallState set to Released.
                    performer.PromoteSessionToCMConference(session.ConnectionId, conference, session);
                    NotifySessionObjectChanged(conference, session);
                    ChangeState(session, SessionState.Released);
                    session.CallState = SessionState.Released;
                }
                else
                {
                    // Ordinary two-party update. A changed remote address replaces the first
                    // participant and also updates RemoteSessionParticipant; an unchanged address
                    // only updates that participant from the event.
                    if (!SipUriUtil.DoesEndWith(session.SessionRemoteAddress, sessionUpdatedEvent.remoteAddress))
                    {
                        IParticipant participantToRemove = null;

                        if (session.Participants.Count > 0)
                        {
                            participantToRemove = session.Participants[0];
                            loggingService.Write(TraceEventType.Information, "Replacing OLD Participant=>{0}\nwith NEW Participant Address={1}", participantToRemove, sessionUpdatedEvent.remoteAddress);
                            ReplaceFlareSessionParticipant(session, sessionUpdatedEvent.remoteAddress, sessionUpdatedEvent.remoteUserName, participantToRemove, true);
                        }
                        else
                        {
                            loggingService.Write(TraceEventType.Information, "Adding NEW Participant address={0}", sessionUpdatedEvent.remoteAddress);
                            InjectParticipantIntoFlareSession(session, sessionUpdatedEvent.remoteAddress, sessionUpdatedEvent.remoteUserName, false);
                        }
                    }
                    else
                    {
                        if (matchingParticipant != null)
                        {
                            var modifiedProperties = ((Participant)matchingParticipant).Update(sessionUpdatedEvent.remoteUserName, sessionUpdatedEvent.propertyList);
                            ProcessSessionParticipantUpdated(session, matchingParticipant, modifiedProperties);
                        }
                    }
                }
            }
            else if (session is ICMConference)
            {
                // A CM conference whose update lacks isfocus falls back to a regular two-party
                // session with the same connection id, direction, spotlight and remote address.
                if (!sessionPropertyUtil.CheckPropertyExists(sessionUpdatedEvent.propertyList,
                    "isfocus"))
                {
                    ITwoPartySession targetSession = new TwoPartySession(Flare.Framework.Enums.SessionType.Regular, session.Direction, session.AssociatedSpotlightSessionId)
                    {
                        ConnectionId = session.ConnectionId,
                        SessionRemoteAddress = session.SessionRemoteAddress
                    };
                    // participantToRemove is null, so this only injects the event's remote party,
                    // as Connected, and sets it as RemoteSessionParticipant.
                    ReplaceFlareSessionParticipant(targetSession, sessionUpdatedEvent.remoteAddress, sessionUpdatedEvent.remoteUserName, null, true);
                    // The new session takes the old session's CallState as its CurrentState, which
                    // also sets its own CallState and participant states through ChangeState.
                    ChangeState(targetSession, session.CallState);
                    // The same performer call used for CM promotion also carries out this reverse
                    // swap.
                    performer.PromoteSessionToCMConference(session.ConnectionId, targetSession, session);
                    NotifySessionObjectChanged(targetSession, session);
                    ChangeState(session, SessionState.Released);
                    session.CallState = SessionState.Released;
                }
                else
                {
                    // Still a CM conference. A changed address replaces or injects the participant
                    // under the CM display name; an unchanged one is updated from the event
                    // without isfocus, then renamed and given the group avatar.
                    if (!SipUriUtil.DoesEndWith(session.SessionRemoteAddress, sessionUpdatedEvent.remoteAddress))
                    {
                        IParticipant participantToRemove = null;

                        if (session.Participants.Count > 0)
                        {
                            participantToRemove = session.Participants[0];
                            ReplaceFlareSessionParticipant(session, sessionUpdatedEvent.remoteAddress, Properties.Resources.CMConference_DisplayName, participantToRemove, false);
                        }
                        else
                        {
                            InjectParticipantIntoFlareSession(session, sessionUpdatedEvent.remoteAddress, Properties.Resources.CMConference_DisplayName, false);
                        }
                    }
                    else
                    {
                        if (matchingParticipant != null)
                        {
                            var properties = sessionUpdatedEvent.propertyList;
                            properties = sessionPropertyUtil.RemoveProperty(properties, "isfocus");
                            var modifiedProperties = ((Participant)matchingParticipant).Update(sessionUpdatedEvent.remoteUserName, properties);
                            
                            #region CM conference name
                            ((Participant)matchingParticipant).DisplayName = Properties.Resources.CMConference_DisplayName;
                            #endregion

                            /// we need to check if the remote user is CM.
                            #region CM conference picture
                            ((Participant)matchingParticipant).ImageUri = new Uri("pack://application:,,,/DalteRix.Modules.Common.Resources;component/Images/avatar-group-dark.png", UriKind.Absolute);
                            #endregion
                            ProcessSessionParticipantUpdated(session, matchingParticipant, modifiedProperties);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks for the focus participant among the conference participants first, then among all
        /// participants. It is removed, with a Drop event, only for Over or Out conferences;
        /// inbound conferences keep it.
        /// </summary>
        private void RemoveInFocusParticipantFromFlareSession(AacConference session)
        {
            IParticipant participantToRemove = session.GetConferenceParticipantInFocus();

            if (participantToRemove == null)
            {
                participantToRemove = session.GetParticipantInFocus();
            }

            if (participantToRemove != null)
            {
                if (session != null &&
                    (session.Direction == SessionDirection.Over || session.Direction == SessionDirection.Out))
                {
                    RemoveParticipantFromFlareSession(session, participantToRemove);
                }
            }
        }

        /// <summary>
        /// Injects the participant into flare session.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="newParticipantUri">The new participant URI.</param>
        /// <param name="newParticipantDisplayName">The new participant display name.</param>
        internal void InjectParticipantIntoFlareSession(IFlareSession session, string newParticipantUri, string newParticipantDisplayName, bool updateRemoteParticipant)
        {
            /// GUI does not create/query aggregated contact service for non-outbound sessions.
            IContact crtContact = null;
            // CM conferences get no contact lookup, so their injected participant has a null
            // contact.
            if (!(session is ICMConference))
            {
                // session associated contact is null, but session is a p2p session,
                // query a contact again should prevent contact lost.
                crtContact = this.AggregatedContactsService.GetContact(newParticipantUri);
            }
            // The URI goes into the dialed-out-address parameter and participantAddress is empty.
            // The participant is created in Ringing and is set to Connected below before it is
            // added.
            var newParticipant = CreateParticipant(newParticipantUri, string.Empty, newParticipantDisplayName, crtContact);

            /// we need to check if the remote user is CM.
            #region CM conference picture and name
            if (session is CMConference)
            {
                ((Participant)newParticipant).ImageUri = new Uri("pack://application:,,,/DalteRix.Modules.Common.Resources;component/Images/avatar-group-dark.png", UriKind.Absolute);
                ((Participant)newParticipant).DisplayName = newParticipantDisplayName;
            }
            #endregion

            // Set to Connected before AddParticipant, so the session never holds this participant
            // in Ringing.
            newParticipant.ParticipationState = ParticipationState.Connected;

            session.AddParticipant(newParticipant);


            // The new participant becomes RemoteSessionParticipant only when asked; the cast
            // requires a FlareSession.
            if (updateRemoteParticipant)
            {
                loggingService.Write(TraceEventType.Information, "Updating RemoteSessionParticipant. Participant={0}", newParticipant);
                ((FlareSession)session).RemoteSessionParticipant = newParticipant;
            }

            // The Add event carries whatever GetParticipantByUri returns for the URI, which is not
            // necessarily the object created above.
            SendParticipantOperationSuccess(session, session.GetParticipantByUri(newParticipantUri), ParticipantOperation.Add, ParticipantError.None);
        }

        /// <summary>
        /// Replaces the flare session participant.
        /// </summary>
        /// <param name="session">The session onto which to apply the modification.</param>
        /// <param name="newParticipantUri">The new participant URI.</param>
        /// <param name="newParticipantDisplayName">The new participant display name.</param>
        /// <param name="participantToRemove">The participant to remove.</param>
        /// <param name="updateRemoteParticipant">A value indicating if the RemoteSessionParticipant property should be updated.</param>
        internal void ReplaceFlareSessionParticipant(IFlareSession session, string newParticipantUri, string newParticipantDisplayName, IParticipant participantToRemove, bool updateRemoteParticipant)
        {
            // The new participant is added before the old one is removed, so handlers get Add
            // before Drop and the session always has a participant in between. With
            // participantToRemove null this is the same as InjectParticipantIntoFlareSession.
            InjectParticipantIntoFlareSession(session, newParticipantUri, newParticipantDisplayName, updateRemoteParticipant);

            //Spark Engine logic generates two session updated events, the second of which should be ignored by GUI
            if (participantToRemove != null)
            {
                session.RemoveParticipant(participantToRemove);
                SendParticipantOperationSuccess(session, participantToRemove, ParticipantOperation.Drop, ParticipantError.None);
            }
        }
        /// <summary>
        /// Raises the spark response received event.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="statusType">Type of the status.</param>
        /// <param name="reason">The reason.</param>
        /// <param name="req">The req.</param>
        public void SparkResponseReceived(IFlareSession session, SparkResponseStatusType statusType, string reason, BaseRequest req)
        {
            // Public entry point for raising SparkResponseStatusReceived with a reason and the
            // originating request; a copy is also published for the session's proxy if it has one.
            NotifySparkResponseStatus(session, statusType, reason, req);
        }

        /// <summary>
        /// Raises the spark response received event.
        /// </summary>
        /// <param name="session">The session.</param>
        internal void SparkResponseReceived(IFlareSession session, SparkResponseStatusType status, Dictionary<object, SparkResponseStatusType> propertiesWithStatusChange)
        {
            // The restore paths call this with MoveSessionToConferenceFailed and an empty
            // dictionary.
            NotifySparkResponseStatus(session, status, propertiesWithStatusChange);
        }

        /// <summary>
        /// Reports every participant of the session with the Promote operation. Used after an
        /// incoming call or an incoming conference is accepted.
        /// </summary>
        internal void NotifyAddParticipantsAccepted(IFlareSession session)
        {
            foreach (var participant in session.Participants)
            {
                SendParticipantOperationSuccess(session, participant, ParticipantOperation.Promote, ParticipantError.None);
            }
        }

        /// <summary>
        /// Only "487" maps to Canceling. "480", "404", "failed", any other text and null all map to
        /// NoLongerConferencing, since a null string falls to default. Example: reason "487" leaves
        /// an invitee Canceling; reason "503" leaves it NoLongerConferencing.
        /// </summary>
        internal ParticipationState TranslateAddParticipantFailureResponseCode(string responseReason)
        {
            /// 480 - Temporarily Unavailable
            /// 404 - Not Found
            /// failed - reserved for errors that do not clearly align to the other 2
            /// 487 - Request Terminated
            /// for more details on SIP response codes please see: http://www3.tekelec.com/wp_tekvoice/sipconfigsynth.aspx
            switch (responseReason)
            {
                case "480":
                case "404":
                case "failed":
                    return ParticipationState.NoLongerConferencing;
                case "487":
                    return ParticipationState.Canceling;
                default:
                    return ParticipationState.NoLongerConferencing;
            }
        }

        /// <summary>
        /// Conference form: the conference works out which properties changed, then
        /// ConferenceParticipantChanged is raised with them and ApplyMute runs. The compiler picks
        /// this overload only when the first argument is statically typed as IAacConference.
        /// </summary>
        internal void ApplyNewParticipationState(IAacConference conference, IParticipant participant, ParticipationState state)
        {
            var modifiedProperties = ((AacConference)conference).UpdateParticipantState(participant, state);
            NotifyConferenceParticipantChanged(conference, participant, modifiedProperties);
        }

        /// <summary>
        /// Plain form: sets the state and raises ParticipantChanged with ParticipationState as the
        /// only changed property. PrepareParticipantToMergeToConference passes the conference typed
        /// as IFlareSession, so even that conference participant goes through this form.
        /// </summary>
        internal void ApplyNewParticipationState(IFlareSession session, IParticipant participant, ParticipationState state)
        {
            participant.ParticipationState = state;
            var modifiedProperties = new List<ParticipantProperties>() { ParticipantProperties.ParticipationState };
            NotifyParticipantChanges(session, participant, modifiedProperties);
        }

        /// <summary>
        /// Undoes a P2P-to-P2P merge whose conference ended and releases the conference. The branch
        /// depends on whether the performer can find the conference by its conference id.
        /// </summary>
        internal void RestoreP2PsInP2PToP2PMergeWhenConferenceEnds(AacConference targetConference, TwoPartySession targetP2P, TwoPartySession sourceP2P, bool doGenerateFailureNotify)
        {
            //If the conference session has already been removed from Session Performer,
            //then the conference has already released all targetIds and tags, we do not 
            //need (and cannot) instruct the engine to end the conference since
            //this would result in a new target ID and tag being assigned to a session
            //that is no longer being tracked.
            if (performer.GetSessionFromConferenceId(targetConference.ConferenceId) == null)
            {
                // When the performer has no session for this conference id, a terminate command is
                // queued and the conference released. Both P2Ps are then put back: the target's
                // participants Connected, the source's participants reported NoLongerConferencing
                // on the target and Connected on the source, both escalation flags cleared and
                // both sessions moved to Restored.
                RequestEndConference(targetConference, true);
                ChangeState(targetConference, SessionState.Released);

                //This is an RT based merge, back out the merge so the RT action is cancelled.
                //return the P2P's participants to connected, clear ToBeMerged on the conference
                foreach (IParticipant participant in targetP2P.Participants)
                {
                    ApplyNewParticipationState(targetP2P, participant, ParticipationState.Connected);
                }

                foreach (IParticipant participant in sourceP2P.Participants)
                {
                    ApplyNewParticipationState(targetP2P, participant, ParticipationState.NoLongerConferencing);
                    ApplyNewParticipationState(sourceP2P, participant, ParticipationState.Connected);
                }
                targetP2P.IsBeingEscalated = false;
                sourceP2P.IsBeingEscalated = false;

                ChangeState(targetP2P, SessionState.Restored);
                ChangeState(sourceP2P, SessionState.Restored);
            }
            else
            {
                //This is a P2P to P2P merge, remove all ToBeMerged participants, and return
                //their state to connected.
                foreach (var tbm in targetConference.ToBeMergedParticipants)
                {
                    // Otherwise only the source P2P is restored. Each merge entry that is not yet
                    // connected is marked Canceling on the conference, and one that belongs to the
                    // source session is also set back to Connected there; the target P2P's state
                    // is left as it is.
                    if (tbm.ParticipationState != ParticipationState.Connected)
                    {
                        if (targetP2P.GetParticipantByUri(tbm.UriHandle) != null)
                        {
                            ApplyNewParticipationState(targetConference, tbm, ParticipationState.Canceling);
                        }

                        if (sourceP2P.GetParticipantByUri(tbm.UriHandle) != null)
                        {
                            ApplyNewParticipationState(targetConference, tbm, ParticipationState.Canceling);
                            ApplyNewParticipationState(sourceP2P, tbm, ParticipationState.Connected);
                        }
                    }
                }

                sourceP2P.IsBeingEscalated = false;
                ChangeState(sourceP2P, SessionState.Restored);
            }

            // In both branches the merge list is cleared, the conference is removed from the
            // performer by connection id and released again, so the first branch raises Released
            // twice for it.
            targetConference.RemoveAllToBeMergedParticipants();
            performer.RemoveSession(targetConference.ConnectionId);
            ChangeState(targetConference, SessionState.Released);

            // The failure notice is raised against the source P2P, with an empty property
            // dictionary.
            if (doGenerateFailureNotify)
            {
                var failureDictionary = new Dictionary<object, SparkResponseStatusType>();
                SparkResponseReceived(sourceP2P, SparkResponseStatusType.MoveSessionToConferenceFailed, failureDictionary);
            }
        }


        internal void RestoreP2PFromMoveToConferenceAndEndCachedConference(AacConference targetConference, TwoPartySession p2pToPromote, bool doGenerateFailureNotify)
        {
            // True when the performer already tracks this conference id. If it does not, a
            // terminate command is queued and the conference released before the P2P is restored.
            bool conferenceWasEscalatedTo = performer.GetSessionFromConferenceId(targetConference.ConferenceId) != null;
            if (!conferenceWasEscalatedTo)
            {
                RequestEndConference(targetConference, true);
                ChangeState(targetConference, SessionState.Released);
            }

            // if the conference has been escalated to obtain a conference id, init to participant to back out 
            // if the conference has not been escalated, just flush the ToBeMerged list.
            foreach (var tbm in targetConference.ToBeMergedParticipants)
            {
                // Merge entries that are not connected are marked NoLongerConferencing only when
                // the conference was escalated to; otherwise they are simply dropped with the list
                // below.
                if (tbm.ParticipationState != ParticipationState.Connected)
                {
                    if (conferenceWasEscalatedTo)
                    {
                        ApplyNewParticipationState(targetConference, tbm, ParticipationState.NoLongerConferencing);
                    }
                }
            }

            // The P2P's own participants go back to Connected.
            foreach (var participant in p2pToPromote.Participants)
            {
                ApplyNewParticipationState(p2pToPromote, participant, ParticipationState.Connected);
            }

            // Every invitee still waiting to be added is reported NoLongerConferencing against the
            // P2P, not against the conference.
            foreach (var participant in targetConference.ParticipantsToAdd)
            {
                ApplyNewParticipationState(p2pToPromote, participant, ParticipationState.NoLongerConferencing);
            }

            // Both pending lists are cleared before the P2P is moved to Restored, so handlers of
            // that state change see an empty merge list.
            targetConference.RemoveAllToBeMergedParticipants();

            targetConference.RemoveAllParticipantToBeAdded();

            p2pToPromote.IsBeingEscalated = false;
            ChangeState(p2pToPromote, SessionState.Restored);

            if (doGenerateFailureNotify)
            {
                var failureDictionary = new Dictionary<object, SparkResponseStatusType>();
                SparkResponseReceived(p2pToPromote, SparkResponseStatusType.MoveSessionToConferenceFailed, failureDictionary);
            }
        }


        /// <summary>
        /// Handles the event that the second party drops before the conference is initialized with >=3 participants
        /// Restores the session to the P2P connected state and restoes the targetConference to the not connected, ( ending? ) state.
        /// Generats failure response notification if indicated.
        /// </summary>
        /// <param name="targetConference">The conference that was being constructed.</param>
        /// <param name="p2pSession">The P2P being promoted.</param>
        /// <param name="doGenerateFailureNotify">Indicates whether or not to notify the application the conference has failed.</param>

        internal void RestoreP2PFromMergeAndRestoreTargetConference(AacConference targetConference, TwoPartySession p2pSession, bool doGenerateFailureNotify)
        {
            // For each P2P participant that still has a not-connected entry in the conference's
            // merge list, the entry is removed, reported NoLongerConferencing through
            // NotifyConferenceEvent (so ApplyMute does not run) and the P2P participant is set
            // back to Connected. Participants without such an entry are untouched.
            IParticipant toBeMergedToRemove = null;

            foreach (IParticipant remainingParticipant in p2pSession.Participants)
            {
                toBeMergedToRemove = targetConference.GetNotConnectedParticipantFromToBeMergedList(remainingParticipant.UriHandle);

                //This second party dropped before the initial conference could be formed.
                //The first party should be restored to P2P with the second party dropped.
                if (toBeMergedToRemove != null)
                {
                    targetConference.RemoveParticipantFromToBeMergedList((ConferenceParticipant)toBeMergedToRemove);
                    //notification is required so the participant view restores, it is in the conference participant enum editor
                    if (toBeMergedToRemove.ParticipationState != ParticipationState.Connected)
                    {
                        // UpdateParticipantState runs after the entry has left the merge list; the
                        // property list it returns becomes the event's modified properties.
                        var eventArgs = new ConferenceParticipantEventArgs(targetConference, toBeMergedToRemove, targetConference.UpdateParticipantState(toBeMergedToRemove, ParticipationState.NoLongerConferencing));
                        NotifyConferenceEvent(eventArgs);

                        //The remainingParticipant is now back to a regular p2p (NOTE: and therefore a regular participant)
                        ApplyNewParticipationState(p2pSession, remainingParticipant, ParticipationState.Connected);
                    }
                }
            }

            // The P2P is restored whether or not any entry matched.
            p2pSession.IsBeingEscalated = false;
            ChangeState(p2pSession, SessionState.Restored);

            if (doGenerateFailureNotify)
            {
                var failureDictionary = new Dictionary<object, SparkResponseStatusType>();
                SparkResponseReceived(p2pSession, SparkResponseStatusType.MoveSessionToConferenceFailed, failureDictionary);
            }
        }

        /// <summary>
        /// Process event when a session ends in the middle of a merge process.
        /// </summary>
        /// <param name="targetConference">The conference that was being constructed.</param>
        /// <param name="sessionToMerge">The session that ended.</param>
        /// <param name="doEndConference">Set to true if the conference should be ended as well.</param>
        internal void ProcessSessionEndedDuringMerge(AacConference targetConference, TwoPartySession sessionToMerge, bool doEndConference)
        {
            // With doEndConference the whole conference is terminated and released. Otherwise only
            // this session's not-connected merge entries are marked NoLongerConferencing and taken
            // out of the merge list. In both cases the ended session is then released and removed
            // from the performer.
            if (doEndConference)
            {
                RequestEndConference(targetConference, true);
                ChangeState(targetConference, SessionState.Released);
            }
            else
            {
                IParticipant currentParticipantToMerge = null;

                foreach (IParticipant participantToMerge in sessionToMerge.Participants)
                {
                    currentParticipantToMerge = targetConference.GetNotConnectedParticipantFromToBeMergedList(participantToMerge.UriHandle);

                    if (currentParticipantToMerge == null)
                    {
                        // Participants with no pending merge entry are skipped.
                        continue;
                    }

                    ApplyNewParticipationState(targetConference, currentParticipantToMerge, ParticipationState.NoLongerConferencing);
                    targetConference.RemoveParticipantFromToBeMergedList((ConferenceParticipant)currentParticipantToMerge);
                }
            }

            RemoveEndedSession(sessionToMerge);

        }
        /// <summary>
        /// Replaces the P2P with the conference in the performer under the conference's connection
        /// id, then walks the conference through AdHoc, AllocatingTargetIds and InUse, ending in
        /// Held or Active. Each step raises its own SessionStateChanged. The P2P is released
        /// afterwards.
        /// </summary>
        internal void ProcessPromoteP2PToConference(IAacConference conference, IFlareSession p2pToPromote)
        {
            performer.RemoveSession(p2pToPromote.ConnectionId);
            performer.StoreSessionAgainstId(conference.ConnectionId, conference);
            NotifySessionObjectChanged(conference, p2pToPromote);
            ChangeState(conference, SessionState.AdHoc);
            ChangeState(conference, SessionState.AllocatingTargetIds);
            ChangeState(conference, SessionState.InUse);

            if (conference.IsHeld)
            {
                ChangeState(conference, SessionState.Held);
            }
            else
            {
                ChangeState(conference, SessionState.Active);
            }

            //The P2P is ending,  We can use any implementation of IFlareSession to generate
            //the state change so conversion to implementing type is not necessary.
            ChangeState(p2pToPromote, SessionState.Released);

            // Only a TwoPartySession has its ready-to-transfer preparation undone. A CM conference
            // or any other type is logged as an error, and the rest of the promote still runs.
            if (p2pToPromote is TwoPartySession)
            {
                (p2pToPromote as TwoPartySession).UndoReadyToTransfer();
            }
            else if (p2pToPromote is CMConference)
            {
                loggingService.Write(TraceEventType.Error, "Check your CM config", new InvalidCastException("Incorrect type for p2p escalation to conference.  Check your CM config. NGUE-16968"));
            }
            else
            {
                loggingService.Write(TraceEventType.Error, "Unexpected type in ProcessPromoteP2PToConference:" + p2pToPromote);
            }
            
            //fire it off to habilitate the ParticipantList can be observed in AAC Conference.
            var modified = new List<ConferenceProperties>();
            // Every listed property is announced as changed whether or not it differs, so
            // listeners refresh the whole conference view after the promote.
            modified.Add(ConferenceProperties.Direction);
            modified.Add(ConferenceProperties.TargetId);
            modified.Add(ConferenceProperties.IsVideoMuted);
            modified.Add(ConferenceProperties.IsCallBeingRecorded);
            modified.Add(ConferenceProperties.ConferenceId);
            modified.Add(ConferenceProperties.IsModerator);
            modified.Add(ConferenceProperties.IsEndOnModeratorDrop);
            modified.Add(ConferenceProperties.IsLectureModeOn);
            modified.Add(ConferenceProperties.IsEntryExitTonesOn);
            modified.Add(ConferenceProperties.IsDeleted);
            modified.Add(ConferenceProperties.isUnlocked);
            modified.Add(ConferenceProperties.RootSipConferencingAddress);
            modified.Add(ConferenceProperties.ConferenceLabel);
            modified.Add(ConferenceProperties.IsEscalated);
            NotifyConferenceChanged(conference, modified);
        }

        /// <summary>
        /// Processes the transfer to new session.
        /// </summary>
        /// <param name="transferMediator">The transfer mediator object which contains basic details like source and target session.</param>
        /// <param name="sessionCreatedEvent">The session created event.</param>
        internal void ProcessTransferToNewSession(SessionTransferMediator transferMediator, SessionCreatedEvent sessionCreatedEvent)
        {
            // UpdateSession throws for a known session of the wrong type and returns null for
            // outgoing or unknown subjects; the check below turns null into a logged no-op. It
            // also resets the throttle clock.
            FlareSession sourceSession = transferMediator.SourceSession;
            FlareSession targetSession = (FlareSession)UpdateSession(sessionCreatedEvent, transferMediator.TargetSession);

            if (sourceSession == null || targetSession == null)
            {
                loggingService.Write(TraceEventType.Error, string.Format("Failed to process transfer.  Either Source or Target session is null. sourceSession={0} targetSession={1}", sourceSession, targetSession));
                return;
            }

            // The target is stored under its new connection id before SessionObjectChanged is
            // raised, so handlers can already look it up.
            performer.StoreSessionAgainstId(targetSession.ConnectionId, targetSession);
            NotifySessionObjectChanged(targetSession, sourceSession);

            // For ordinary transfers the target's first participant is reported added and the
            // source's first participant dropped, both against the target. The mediator is kept on
            // the target so ProcessTransferFailedEvent can find the source later. Both sessions
            // need at least one participant.
            if (!transferMediator.IsRequestConferenceRelated)
            {
                SendParticipantOperationSuccess(targetSession, targetSession.Participants[0], ParticipantOperation.Add, ParticipantError.None);
                SendParticipantOperationSuccess(targetSession, sourceSession.Participants[0], ParticipantOperation.Drop, ParticipantError.None);
                targetSession.TransferMediator = transferMediator;
            }

            // AllocatingTargetIds first, then Held if the target is held. A target that is not on
            // hold stays in AllocatingTargetIds here.
            ChangeState(targetSession, SessionState.AllocatingTargetIds);
            if (targetSession.IsHeld)
            {
                ChangeState(targetSession, SessionState.Held);
            }
            sourceSession.UndoReadyToTransfer();
        }


        /// <summary>
        /// Without a TransferMediator there is no source to restore, so the event is only logged.
        /// Otherwise the target undoes the transfer against its source, and the source moves
        /// through AllocatingTargetIds to Held or InUse.
        /// </summary>
        internal void ProcessTransferFailedEvent(FlareSession failedTransferTargetSession)
        {
            loggingService.Write(TraceEventType.Information, "Processing transfer failed event failedTransferTargetSession=>{0}", failedTransferTargetSession);

            if (failedTransferTargetSession.TransferMediator == null)
            {
                loggingService.Write(TraceEventType.Error, string.Format("Failed to trasnfer because TransferMedia is NULL. Target Session: {0}", failedTransferTargetSession));
                
                return;
            }

            FlareSession sourceSession = failedTransferTargetSession.TransferMediator.SourceSession;
            failedTransferTargetSession.ProcessTransferFailedEvent(sourceSession);
            ChangeState(sourceSession, SessionState.AllocatingTargetIds);

            if (sourceSession.IsHeld)
            {
                ChangeState(sourceSession, SessionState.Held);
            }
            else
            {
                ChangeState(sourceSession, SessionState.InUse);
            }
        }

        /// <summary>
        /// Releases before removing from the performer, so SessionStateChanged handlers, which run
        /// synchronously, still find the session in the cache. CallState is set afterwards because
        /// ChangeState does not change it for Released.
        /// </summary>
        internal void RemoveEndedSession(IFlareSession sessionToEnd)
        {
            ChangeState(sessionToEnd, SessionState.Released);
            sessionToEnd.CallState = SessionState.Released;

            performer.RemoveSession(sessionToEnd.ConnectionId);
        }

        /// <summary>
        /// Two notifications follow: Discarded, then Released, then removal from the performer.
        /// </summary>
        internal void RemoveFailedSession(IFlareSession session)
        {
            ChangeState(session, SessionState.Discarded);
            RemoveEndedSession(session);
        }

        /// <summary>
        /// Bridged subjects produce a BridgedSession with the event's TargetId, attached to a proxy
        /// here because CreateBridgedSession does not do it. Any other subject produces a two-party
        /// session that its factory has already attached. The session is not stored in the
        /// performer.
        /// </summary>
        internal ITwoPartySession CreateIncomingSession(IncomingSessionEvent incomingSessionEvent)
        {
            ITwoPartySession session;
            if (incomingSessionEvent.subject == "incoming bridged call" || incomingSessionEvent.subject == "session answered by bridged user" ||
                incomingSessionEvent.subject == "session created by principal on bridged line appearance")
            {
                session = (BridgedSession)CreateBridgedSession(SessionDirection.In);
                ((BridgedSession)session).TargetId = incomingSessionEvent.targetId;
                AssociateFlareSessionToProxy((FlareSession)session);
            }
            else
            {
                session = CreateIncomingSession();
                ((TwoPartySession)session).TargetId = incomingSessionEvent.targetId;
            }

            session.ConnectionId = incomingSessionEvent.connectionId;
            return session;
        }

        /// <summary>
        /// Builds and caches a session from the engine's SessionCreatedEvent, chosen by its
        /// subject. Returns null for an outgoing event with an empty subject and for an unknown
        /// subject, so callers must check.
        /// </summary>
        internal IFlareSession CreateSession(SessionCreatedEvent sessionCreatedEvent)
        {
            IFlareSession session = null;
            switch (sessionCreatedEvent.subject)
            {
                // Network-originated call: the session is stored before it enters Ringing, so the
                // Ringing handlers find it in the cache, and its participant is moved to New.
                case "auto-created session":
                    session = CreateNetworkOriginatedSession();
                    session.ConnectionId = sessionCreatedEvent.connectionId;
                    session.SessionRemoteAddress = sessionCreatedEvent.remoteAddress;
                    SetVideoFromSessionCreatedEvent(session, sessionCreatedEvent);
                    ChangeState(session, SessionState.None);
                    AddRemoteParticipantFromSessionCreatedEvent(session as ITwoPartySession, sessionCreatedEvent);
                    performer.StoreSessionAgainstId(sessionCreatedEvent.connectionId, session);
                    ChangeState(session, SessionState.Ringing);
                    break;
                // Bridged subjects: the session enters InUse and its CallState is then forced to
                // PrincipalIdle, whatever ChangeState derived from IsInLineInUseState.
                case "session answered by bridged user":
                case "incoming bridged call":
                case "session created by principal on bridged line appearance":
                    session = CreateBridgedSessionFromSessionCreatedEvent(sessionCreatedEvent);
                    performer.StoreSessionAgainstId(sessionCreatedEvent.connectionId, session);
                    ChangeState(session, SessionState.InUse);
                    session.CallState = SessionState.PrincipalIdle;
                    break;
                // Empty subject: an outgoing event creates nothing and returns null. An incoming
                // one creates an inbound session that goes straight to InUse, which also marks its
                // participant Connected.
                case "":
                    if (sessionCreatedEvent.outgoing)
                    {
                        break; // case , do nothing
                    }

                    /// else - incoming case, we want to create the session and make it look ringing
                    session = CreateIncomingSession();
                    session.ConnectionId = sessionCreatedEvent.connectionId;
                    session.SessionRemoteAddress = sessionCreatedEvent.remoteAddress;
                    SetVideoFromSessionCreatedEvent(session, sessionCreatedEvent);
                    AddRemoteParticipantFromSessionCreatedEvent(session as ITwoPartySession, sessionCreatedEvent);
                    performer.StoreSessionAgainstId(sessionCreatedEvent.connectionId, session);
                    ChangeState(session, SessionState.InUse);

                    break;
                default:
                    // Unknown subjects are only logged with the event's main fields; no session is
                    // created.
                    var sb = new StringBuilder();
                    sb.Append("Received an unexpected SessionCreatedEvent.subject: '");
                    sb.Append(sessionCreatedEvent.subject);
                    sb.Append("'. connectionId='");
                    sb.Append(sessionCreatedEvent.connectionId);
                    sb.Append("'; remoteAddress='");
                    sb.Append(sessionCreatedEvent.remoteAddress);
                    sb.Append("'; mediaType='");
                    sb.Append(sessionCreatedEvent.mediaType);
                    sb.Append("'; remoteUserName='");
                    sb.Append(sessionCreatedEvent.remoteUserName + "'.");
                    loggingService.Write(TraceEventType.Error, sb.ToString());
                    break;
            }

            return session;
        }

        /// <summary>
        /// Applies a SessionCreatedEvent to a session that is already known, such as a transfer
        /// target, and resets the throttle clock. Network and incoming empty-subject events require
        /// a TwoPartySession and throw InvalidOperationException otherwise. Bridged subjects build
        /// a new BridgedSession from the known one. Outgoing empty-subject and unknown subjects
        /// return null.
        /// </summary>
        internal IFlareSession UpdateSession(SessionCreatedEvent sessionCreatedEvent, FlareSession knownSession)
        {
            lastSessionExecutionTime = DateTime.Now.Ticks;//adding out-bound session
            IFlareSession updatedSession = null;

            switch (sessionCreatedEvent.subject)
            {
                case "auto-created session":
                    if (!(knownSession is TwoPartySession))
                    {
                        loggingService.Write(TraceEventType.Error, string.Format("Invalid session type received.  SessionType={0}", knownSession.GetType()));
                        throw new InvalidOperationException(string.Format("Invalid session type received.  SessionType={0}", knownSession.GetType()));
                    }

                    updatedSession = UpdateTwoPartySession(sessionCreatedEvent, SessionDirection.Over, (TwoPartySession)knownSession);
                    break;
                case "session answered by bridged user":
                case "incoming bridged call":
                case "session created by principal on bridged line appearance":
                    // The direction is Out only for the principal-on-bridged-line subject; the
                    // other two bridged subjects are In.
                    updatedSession = CreateBridgedSessionWithKnownSessionProperty(sessionCreatedEvent,
                                                            sessionCreatedEvent.subject == "session created by principal on bridged line appearance" ? SessionDirection.Out : SessionDirection.In,
                                                            knownSession);
                    break;
                case "":
                    if (sessionCreatedEvent.outgoing)
                    {
                        break;
                    }

                    if (!(knownSession is TwoPartySession))
                    {
                        loggingService.Write(TraceEventType.Error, string.Format("Invalid session type received.  SessionType={0}", knownSession.GetType()));
                        throw new InvalidOperationException(string.Format("Invalid session type received.  SessionType={0}", knownSession.GetType()));
                    }

                    updatedSession = UpdateTwoPartySession(sessionCreatedEvent, SessionDirection.In, (TwoPartySession)knownSession);
                    break;
                default:
                    break;
            }

            return updatedSession;
        }

        /// <summary>
        /// SessionAdded always has its empty handler, so this always raises.
        /// </summary>
        internal void NotifySessionAdded(IFlareSession session)
        {
            if (SessionAdded != null)
            {
                var eventArgs = new SessionAddedEventArgs(session);
                SessionAdded(this, eventArgs);
            }
        }

        /// <summary>
        /// GetReadyToTransfer runs before the state change, so handlers of
        /// SessionHasReadyToTransfer see a session that is already prepared.
        /// </summary>
        internal void ReadySessionForTransfer(FlareSession session, CallBeingTransferredEvent callBeingTransferredEventData)
        {
            session.GetReadyToTransfer(callBeingTransferredEventData);
            ChangeState(session, SessionState.SessionHasReadyToTransfer);
        }

        /// <summary>
        /// Only raises SessionObjectChanged; the state and the performer's cache are not touched
        /// here.
        /// </summary>
        internal void ProcessPromoteP2PToIPOAdhoc(ITwoPartySession conference, IFlareSession p2pToPromote)
        {
            //fire it off to habilitate the ParticipantList can be observed in AAC Conference.
            NotifySessionObjectChanged(conference, p2pToPromote);
        }

        /// <summary>
        /// Login asks the performer to let the engine ring and reports the service as enabled.
        /// Logoff reports it disabled and clears the performer's session cache. Other login states
        /// do nothing.
        /// </summary>
        private void LoginStatusChangedEventHandler(object source, LoginStatusEventArgs e)
        {
            switch (e.CurrentState)
            {
                case LoginService.Enums.LoginState.Login:
                    {
                        performer.RequestSparkToRing(true);
                        NotifyServiceStateChange(true);
                        break;
                    }
                case LoginService.Enums.LoginState.Logoff:
                    {
                        // A logoff whose previous state was None is ignored, so the service is not
                        // reported as disabled and the cache is kept.
                        if (e.PreviousState == LoginService.Enums.LoginState.None)
                        {
                            break;
                        }
                        NotifyServiceStateChange(false);
                        performer.ClearSessionsCache();

                        /// Clear logging make a call: reply as busy will lead to no -call history in GUI(no call history in server)
                        ///clear the session cache here if application close.

                        break;
                    }
            }
        }

        /// <summary>
        /// The dialing-rules setting is re-read from the configuration service.
        /// MaxSessionAppearances replaces the session limit, and a null setting keeps the old one.
        /// Example: a value of 5 lets outgoing sessions start while fewer than 5 lines are in use,
        /// where the default allowed only 3.
        /// </summary>
        private void SettingAddedEventHandler(object sender, SettingAddedEventArgs args)
        {
            string setting = args.SettingName;
            if (setting == "UserEnableDialingRules")
            {
                performer.DialingRulesEnabled = configService.DialingRulesEnabled;
            }

            if (setting == Flare.ConfigurationService.Constants.SessionParams.MaxSessionAppearances)
            {
                var value = configService.GetSettingByName(Flare.ConfigurationService.Constants.SessionParams.MaxSessionAppearances);
                maxNumberOfActiveSessions = (value != null) ? value.intValue : maxNumberOfActiveSessions;
            }
        }

        /// <summary>
        /// Only the dialing-rules setting is handled on removal; removing MaxSessionAppearances
        /// keeps the last limit.
        /// </summary>
        private void SettingRemovedEventHandler(object sender, SettingRemovedEventArgs e)
        {
            string setting = e.SettingName;
            switch (setting)
            {
                case "UserEnableDialingRules":
                    {
                        performer.DialingRulesEnabled = configService.DialingRulesEnabled;
                        break;
                    }
            }

        }

        /// <summary>
        /// Takes the value from the event arguments instead of reading the configuration service
        /// again.
        /// </summary>
        private void EnableDialingRulesUpdatedEventHandler(object sender, EnableDialingRulesUpdatedEventArgs args)
        {
            var value = args.SettingValue;
            performer.DialingRulesEnabled = value.boolValue;
        }

        private void NotifyServiceStateChange(bool isEnabled)
        {
            if (ServiceStateChanged != null)
            {
                var eventArgs = new ServiceStatusEventArgs(isEnabled);
                ServiceStateChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Raising inside the lock serialises these notifications across threads, and the handlers
        /// run while the lock is held. C# locks are re-entrant, so a handler on the same thread may
        /// call ChangeState again, but a ChangeState on another thread waits until every handler
        /// has returned.
        /// </summary>
        private void NotifySessionStateChange(IFlareSession session, SessionState currentState, SessionState previousState, SessionError error)
        {
            lock (this.locker)
            {
                if (SessionStateChanged != null)
                {
                    loggingService.Write(
                        TraceEventType.Information,
                        "Raising SessionState change event.  connectionId={0}, previousState={1}, currentState={2}",
                        session.ConnectionId, previousState, currentState);

                    var eventArgs = new SessionStatusEventArgs(session, currentState, previousState, error);
                    SessionStateChanged(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Reached only through ChangeAudioMuteState.
        /// </summary>
        private void NotifyMuteStateChanged(AudioMuteState state, IFlareSession session)
        {
            if (MuteStateChanged != null)
            {
                var eventArgs = new AudioMuteStatusEventArgs(state, session);
                MuteStateChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Shared by every participant add, drop and promote report in this class.
        /// </summary>
        private void NotifyParticipantOperationStateChange(IFlareSession session, IParticipant participant, ParticipantOperation operation, ParticipantError error)
        {
            if (ParticipantOperationStateChanged != null)
            {
                var eventArgs = new ParticipantOperationStatusEventArgs(session, participant, operation, error);
                ParticipantOperationStateChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Entered and exited lists share one event type. The list that is not used is null, so
        /// handlers must check which one is set.
        /// </summary>
        private void NotifyConferenceParticipantsEntered(IFlareSession session, List<IParticipant> enteredParticipants)
        {
            if (ConferenceParticipantsListChanged != null)
            {
                var eventArgs = new ConferenceParticipantsListEventArgs(session, enteredParticipants, null);
                ConferenceParticipantsListChanged(this, eventArgs);
            }
        }

        private void NotifyConferenceParticipantsExited(IAacConference session, List<IParticipant> exitedParticipants)
        {
            if (ConferenceParticipantsListChanged != null)
            {
                var eventArgs = new ConferenceParticipantsListEventArgs(session, null, exitedParticipants);
                ConferenceParticipantsListChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Carries the caller's list of changed conference properties unchanged.
        /// </summary>
        private void NotifyConferenceChanged(IAacConference session, List<ConferenceProperties> modifiedProperties)
        {
            if (ConferenceChanged != null)
            {
                var eventArgs = new ConferenceEventArgs(session, modifiedProperties);
                ConferenceChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// After the handlers have run, ApplyMute may change the session's local mute for the local
        /// user. Only this method has that follow-up; NotifyConferenceEvent does not.
        /// </summary>
        private void NotifyConferenceParticipantChanged(IAacConference session, IParticipant participant, List<ConferenceParticipantProperties> modifiedProperties)
        {
            if (ConferenceParticipantChanged != null)
            {
                var eventArgs = new ConferenceParticipantEventArgs(session, participant, modifiedProperties);
                ConferenceParticipantChanged(this, eventArgs);
                ApplyMute(eventArgs);
            }
        }

        /// <summary>
        /// Carries the caller's property list as the set of changed participant properties.
        /// </summary>
        private void NotifyParticipantChanges(IFlareSession session, IParticipant participant, IList<ParticipantProperties> modifiedProperties)
        {
            if (ParticipantChanged != null)
            {
                var eventArgs = new ParticipantEventArgs(session, participant, modifiedProperties);
                ParticipantChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Both overloads build the args and pass them to SendSparkResponseStatusEventArgs.
        /// </summary>
        private void NotifySparkResponseStatus(IFlareSession session, SparkResponseStatusType statusType, string reason, BaseRequest req)
        {
            SparkResponseStatusEventArgs e = new SparkResponseStatusEventArgs(session, statusType, reason, req);
            SendSparkResponseStatusEventArgs(e);
        }

        private void NotifySparkResponseStatus(IFlareSession session, SparkResponseStatusType status, Dictionary<object, SparkResponseStatusType> propertiesWithStatusChange)
        {
            SparkResponseStatusEventArgs e = new SparkResponseStatusEventArgs(session, status, propertiesWithStatusChange);
            SendSparkResponseStatusEventArgs(e);
        }

        /// <summary>
        /// Raised on this service first. Then, if the session has a proxy, a second args object
        /// keyed to the proxy is published on the Prism SparkResponseStatusEvent. That copy carries
        /// only the status and the property dictionary.
        /// </summary>
        private void SendSparkResponseStatusEventArgs(SparkResponseStatusEventArgs ev)
        {
            /// publish to sessionService
            this.SparkResponseStatusReceived(this, ev);
            if (ev.NetworkSession != null && ev.NetworkSession.Proxy != null)
            {
                /// publish to SparkResponseStatusEvent
                var eventArgs = new SparkResponseStatusEventArgs(ev.NetworkSession.Proxy, ev.ResponseStatus, ev.PropertiesWithStatusChange);
                eventAggregator.GetEvent<SparkResponseStatusEvent>().Publish(eventArgs);
            }
        }

        /// <summary>
        /// Held and resumed are each reported twice: once as a conference property change and once
        /// as a session state change.
        /// </summary>
        private void NotifyConferenceHeld(IAacConference conference, List<ConferenceProperties> heldProperty)
        {
            // CurrentState is set directly, not through ChangeState, so CallState and participant
            // states are left as they were.
            NotifyConferenceChanged(conference, heldProperty);

            var previousState = conference.CurrentState;
            conference.CurrentState = SessionState.Held;
            NotifySessionStateChange(conference, SessionState.Held, previousState, SessionError.None);
        }

        private void NotifyConferenceResumed(IAacConference conference, List<ConferenceProperties> unheldProperty)
        {
            NotifyConferenceChanged(conference, unheldProperty);

            var previousState = conference.CurrentState;
            // RESUMED is the conference state after a resume, not InUse.
            conference.CurrentState = SessionState.RESUMED;
            NotifySessionStateChange(conference, SessionState.RESUMED, previousState, SessionError.None);
        }

        /// <summary>
        /// Raised once the new object has replaced the old one.
        /// </summary>
        private void NotifySessionObjectChanged(IFlareSession newSession, IFlareSession oldSession)
        {
            if (SessionObjectChanged != null)
            {
                var eventArgs = new SessionObjectChangedEventArgs(newSession, oldSession);
                SessionObjectChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Raised when a swap is requested, before the engine has carried it out; the promote and
        /// merge requests raise it after queuing their command.
        /// </summary>
        private void NotifySessionObjectChanging(IFlareSession newSession, IFlareSession oldSession)
        {
            if (SessionObjectChanging != null)
            {
                var eventArgs = new SessionObjectChangedEventArgs(newSession, oldSession);
                SessionObjectChanging(this, eventArgs);
            }
        }

        public void RequestStartSession(ITwoPartySession session, CallingMode mode)
        {
            performer.RequestStartSession(session, mode);
        }

        /// <summary>
        /// Conferences are ended by a queued TerminateConferenceCommand that honours
        /// terminateImmediately. Other sessions go to the performer, which does not receive the
        /// flag.
        /// </summary>
        public void RequestEndSession(IFlareSession session, bool terminateImmediately)
        {
            if (session is IAacConference)
            {
                RequestEndConference((IAacConference)session, terminateImmediately);
            }
            else
            {
                performer.RequestEndSession(session);
            }
        }

        /// <summary>
        /// Adds the participant locally and reports success at once; no engine request is made.
        /// AddRemoteParticipantFromSessionCreatedEvent uses it this way for the remote party of a
        /// new session.
        /// </summary>
        public void RequestAddParticipant(ITwoPartySession session, IParticipant newParticipant)
        {
            session.AddParticipant(newParticipant);
            SendParticipantOperationSuccess(session, newParticipant, ParticipantOperation.Add, ParticipantError.None);
        }

        /// <summary>
        /// Requests to hold a session.
        /// </summary>
        /// <param name="session">The session.</param>
        public void RequestHoldSession(IFlareSession session)
        {
            performer.RequestHoldSession(session);
        }

        /// <summary>
        /// Requests to unhold a session.
        /// </summary>
        /// <param name="session">The session.</param>
        public void RequestUnHoldSession(IFlareSession session)
        {
            performer.RequestUnHoldSession(session);
        }

        /// <summary>
        /// Sets pickup-in-progress before answering. Conferences are answered with a queued command
        /// and two-party sessions with a command that runs at once; other session types are not
        /// answered.
        /// </summary>
        public void RequestAnswerIncomingCall(IFlareSession session)
        {
            if (session is IAacConference)
            {
                session.StartPickupInProgress();
                RequestAnswerIncomingConferenceCall((IAacConference)session);
            }
            else if (session is ITwoPartySession)
            {
                session.StartPickupInProgress();
                RequestAnswerIncomingSessionCall((ITwoPartySession)session);
            }
            // Runs for every session type and acts only when audio is Muted or Muting.
            UnMuteAllSessionAudio(session);
        }

        /// <summary>
        /// Conferences are ignored by conference id and two-party sessions through the performer;
        /// other types are left alone.
        /// </summary>
        public void RequestIgnoreIncomingCall(IFlareSession session)
        {
            if (session is IAacConference)
            {
                RequestIgnoreIncomingConferenceCall(((IAacConference)session).ConferenceId);
            }
            else if (session is ITwoPartySession)
            {
                performer.RequestIgnoreIncomingCall((ITwoPartySession) session);
            }
        }

        /// <summary>
        /// Digit passed as an enum value; the string overload below does the same through the
        /// performer.
        /// </summary>
        [Obsolete("This method is obsolete; use the method with IFlareSession, String signature")]
        public void RequestPressDigit(IFlareSession session, SessionDigit digit)
        {
            performer.RequestPressDigit(session, digit);
        }

        public void RequestPressDigit(IFlareSession session, string digit)
        {
            performer.RequestPressDigit(session, digit);
        }

        public void RequestStartVMSession(ITwoPartySession session, CallingMode mode)
        {
            performer.RequestStartVMSession(session, mode);
        }

        
        /// <summary>
        /// The moderator requests share one gate: the AACModeratorOperations capability plus local
        /// moderation. The result only says whether a command was queued; the outcome arrives later
        /// through the command response.
        /// </summary>
        public bool RequestConferenceLectureMode(IAacConference conference, bool enable)
        {
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACModeratorOperations))
            {
                if (!conference.IsLocallyModerated)
                {
                    return false;
                }

                FlowMessage command = new LectureModeCommand(this, this, conference, enable, loggingService);
                performer.QueueFlowMessage(command);

                return true;
            }

            return false;
        }

        
        /// <summary>
        /// Same gate as lecture mode; queues a LockCommand with the requested flag.
        /// </summary>
        public bool RequestConferenceLock(IAacConference conference, bool enable)
        {
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACModeratorOperations))
            {
                if (!conference.IsLocallyModerated)
                {
                    return false;
                }

                FlowMessage command = new LockCommand(this, this, conference, enable, loggingService);
                performer.QueueFlowMessage(command);

                return true;
            }

            return false;
        }

        
        /// <summary>
        /// Same gate; queues a ContinuationCommand with the requested flag.
        /// </summary>
        public bool RequestConferenceContinueAfterModeratorHangup(IAacConference conference, bool enable)
        {
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACModeratorOperations))
            {
                if (!conference.IsLocallyModerated)
                {
                    return false;
                }

                FlowMessage command = new ContinuationCommand(this, this, conference, enable, loggingService);
                performer.QueueFlowMessage(command);

                return true;
            }

            return false;
        }

        
        public bool RequestConferenceEntryExitTones(IAacConference conference, bool enable)
        {
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACModeratorOperations))
            {
                if (!conference.IsLocallyModerated)
                {
                    return false;
                }

                // Returns false when the tones are already in the requested state, so no redundant
                // command is queued.
                if (conference.IsEntryExitTonesOn == enable)
                {
                    return false;
                }

                FlowMessage command = new EntryExitToneToggleCommand(this, this, conference, enable, loggingService);
                performer.QueueFlowMessage(command);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Joins the bridged call on the connection; other sessions are left alone.
        /// </summary>
        public void JoinBridgedCall(int connectionId, bool isVideo)
        {
            // A missing session fails the IBridgedSession test, so an unknown connection id is
            // ignored. IsVideo is set before JoinLineInUse is called.
            var session = this.GetSessionFromConnectionId(connectionId);
            if (session is IBridgedSession)
            {
                session.IsVideo = isVideo;
                session.JoinLineInUse();
            }
        }

        /// <summary>
        /// Invites a roster participant again into the conference.
        /// </summary>
        public void RequestConferenceAddParticipantIntoSpotlightAndConference(IAacConference conference, IConferenceParticipant participant)
        {
            // Passed straight to the conference; there is no capability or moderation check.
            conference.AddParticipant(participant.Uri, participant.ContactReference);
        }

        /// <summary>
        /// true holds and false resumes, both keyed by the conference's id.
        /// </summary>
        public void RequestConferenceHold(IAacConference conference, bool enable)
        {
            if (enable)
            {
                performer.RequestConferenceHold(conference, conference.ConferenceId);
            }
            else
            {
                performer.RequestConferenceResume(conference, conference.ConferenceId);
            }
        }

        /// <summary>
        /// Requests the conference drop participant.
        /// </summary>
        /// <param name="aacConference">Conference that the participant is to be dropped from</param>
        /// <param name="aacParticipantId">AAC participant Id of participant to drop</param>
        /// <returns>True if the drop request was made to the server</returns>
        public bool RequestConferenceDropParticipant(IAacConference aacConference, string aacParticipantId)
        {
            // A blank id is refused before the capability is checked.
            if (string.IsNullOrWhiteSpace(aacParticipantId))
            {
                return false;
            }

            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACModeratorOperations))
            {
                if (!aacConference.IsLocallyModerated)
                {
                    return false;
                }
                AacConference conference = (AacConference)aacConference;

                IParticipant participantToDrop = conference.GetParticipantByAacParticipantId(aacParticipantId);

                // An unknown id returns false.
                if (participantToDrop == null)
                {
                    return false;
                }
                else if (participantToDrop.ParticipationState != ParticipationState.Connected && participantToDrop.ParticipationState != ParticipationState.Connecting)
                {
                    // A participant that is neither Connected nor Connecting is only removed from
                    // the conference locally; true is returned and no engine command is queued.
                    conference.RemoveParticipant(participantToDrop);
                    return true;
                }

                // Connected or Connecting participants are dropped through a queued command.
                FlowMessage command = new DropConferenceParticipantsCommand(this, conference, new string[] { aacParticipantId }, loggingService);
                performer.QueueFlowMessage(command);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Requests the conference drop participants.
        /// </summary>
        /// <param name="conference">Conference that the participants is to be dropped from</param>
        /// <param name="engineParticipantIds">Array of AAC participant Id(s) of participant(s) to drop</param>
        /// <returns>True if the drop request was made to the server</returns>
        public bool RequestConferenceDropParticipants(IAacConference conference, string[] engineParticipantIds)
        {
            // Batch version: the ids are passed on as given, with no lookup or state check.
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACModeratorOperations))
            {
                if (!conference.IsLocallyModerated)
                {
                    return false;
                }

                FlowMessage command = new DropConferenceParticipantsCommand(this, conference, engineParticipantIds, loggingService);
                performer.QueueFlowMessage(command);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Requests the conference mute participant.
        /// </summary>
        /// <param name="conference">Conference that the participants are to be muted</param>
        /// <param name="aacParticipantIds">Array of AAC participant Id(s) of participant(s) to mute</param>
        /// <returns>True if the operation is successful performed</returns>
        public bool RequestConferenceMuteParticipant(IAacConference conference, string[] aacParticipantIds, bool enable)
        {
            // Checks, in order: several ids need local moderation. A single id other than "all" is
            // allowed for the local user's own id, when the local user is a moderator, or when no
            // local participant is found. An empty array is refused. Example: ["p2"] from a local
            // user "p1" who is not a moderator returns false.
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACModeratorOperations))
            {
                if (aacParticipantIds.Length > 1)
                {
                    if (!conference.IsLocallyModerated)
                    {
                        return false;
                    }
                }
                else if (aacParticipantIds.Length == 1)
                {
                    //Local user can mute all or self
                    if (aacParticipantIds[0].CompareTo("all") != 0)
                    {
                        IParticipant localUser = conference.GetLocalParticipant();
                        if (localUser != null)
                        {
                            if (aacParticipantIds[0].CompareTo(localUser.AacParticipantId) != 0)
                            {
                                if (!localUser.IsModerator)
                                {
                                    return false;
                                }
                            }
                        }
                    }

                }
                else if (aacParticipantIds.Length == 0)
                {
                    return false;
                }

                List<string> engineParticipantIdList = new List<string>();

                // Apart from a single entry containing "all", each id is kept only when the
                // participant exists, its audio-mute flag differs from enable and its engine audio
                // id is non-zero. Example: muting ["a","b"] when a is already muted queues only b.
                // A single "all" entry skips the lookup and sends an empty id array.
                if (aacParticipantIds.Length != 1 || !aacParticipantIds[0].Contains("all"))
                {
                    foreach (string aacParticipantId in aacParticipantIds)
                    {

                        IParticipant participantToMute = ((AacConference)conference).GetParticipantByAacParticipantId(aacParticipantId);

                        if (participantToMute == null)
                        {
                            continue;
                        }
                        else if (participantToMute.IsParticipantAudioMuted != enable && participantToMute.EngineParticipantAudioId != 0)
                        {
                            engineParticipantIdList.Add(participantToMute.AacParticipantId);
                        }
                    }
                }
                // The command is queued, and true returned, even when filtering left the list
                // empty.
                FlowMessage command = new MuteConferenceParticipantCommand(this, this, conference, engineParticipantIdList.ToArray(), enable, loggingService);
                performer.QueueFlowMessage(command);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Requests the make a participant a moderator.
        /// </summary>
        /// <param name="conference">Conference that the participant is to be made a moderator in</param>
        /// <param name="aacParticipantId">Conference Participant Id of participant to be made a moderator</param>
        public bool RequestConferenceMakeModerator(IAacConference conference, string aacParticipantId)
        {
            // A null conference is logged as critical and thrown as ArgumentException before any
            // capability check.
            if (conference == null)
            {
                var sb = new StringBuilder();
                sb.Append("Conference must not be null. ");
                sb.Append("engineParticipantId='");
                sb.Append(aacParticipantId);
                sb.Append("'.");
                loggingService.Write(TraceEventType.Critical, sb.ToString());
                throw new ArgumentException(string.Format("Error detail={0}", sb.ToString()));
            }

            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACModeratorOperations))
            {
                if (!conference.IsLocallyModerated)
                {
                    return false;
                }

                // An unknown id returns false; the command uses the participant's own
                // AacParticipantId.
                IParticipant participant = ((AacConference)conference).GetParticipantByAacParticipantId(aacParticipantId);

                if (participant == null)
                {
                    return false;
                }

                FlowMessage command = new ParticipantModeChangeCommand(this, this, conference, participant.AacParticipantId, SparkManager.ConferenceParticipantType.TYPE.MODERATOR, loggingService);
                performer.QueueFlowMessage(command);

                return true;
            }

            return false;
        }

        /// <summary>
        /// A null conference is logged, with every id or "null", and thrown as ArgumentException.
        /// </summary>
        public bool RequestConferenceMakePresenter(IAacConference conference, IEnumerable<string> participantIds)
        {
            if (conference == null)
            {
                var sb = new StringBuilder();
                sb.Append("Conference must not be null. ParticipantIds: ");

                if (participantIds != null)
                {
                    foreach (string participantId in participantIds)
                    {
                        sb.Append("participantId='" + participantId + "' ");
                    }
                }
                else
                {
                    sb.Append("null");
                }

                loggingService.Write(TraceEventType.Critical, sb.ToString());
                throw new ArgumentException(string.Format("Error detail={0}", sb.ToString()));
            }

            // Needs both the moderator capability and the web-collaboration capability.
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACModeratorOperations) && flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACWebCollaborationPPMPolicyMoreAAC))
            {
                if (!conference.IsLocallyModerated)
                {
                    return false;
                }

                // Ids are handled in order and the loop stops at the first one the conference does
                // not know. Ids before it stay queued and the method still returns true. Example:
                // [a, x, b] with x unknown queues only a.
                foreach (var participantId in participantIds)
                {
                    if (!((AacConference)conference).DoesParticipantExist(participantId))
                    {
                        break;
                    }

                    FlowMessage command = new ParticipantModeChangeCommand(this, this, conference, participantId, SparkManager.ConferenceParticipantType.TYPE.PRESENTER, loggingService);
                    performer.QueueFlowMessage(command);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Same flow as RequestConferenceMakePresenter, including the stop at the first unknown id,
        /// but sets the PARTICIPANT type.
        /// </summary>
        public bool RequestConferenceMakeParticipant(IAacConference conference, IEnumerable<string> participantsIds)
        {
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACModeratorOperations) && flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACWebCollaborationPPMPolicyMoreAAC))
            {
                if (!conference.IsLocallyModerated)
                {
                    return false;
                }

                foreach (string participantId in participantsIds)
                {
                    if (!((AacConference)conference).DoesParticipantExist(participantId))
                    {
                        break;
                    }

                    FlowMessage command = new ParticipantModeChangeCommand(this, this, conference, participantId, SparkManager.ConferenceParticipantType.TYPE.PARTICIPANT, loggingService);
                    performer.QueueFlowMessage(command);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Requests the end conference.
        /// </summary>
        /// <param name="conference">Conference to end</param>
        public void RequestEndConference(IAacConference conference, bool terminateImmediately)
        {
            // Always queued; there is no capability check.
            FlowMessage command = new TerminateConferenceCommand(this, conference, terminateImmediately, loggingService);
            performer.QueueFlowMessage(command);
        }

        /// <summary>
        /// Null arguments throw ArgumentException. Any one of three capabilities allows the merge.
        /// The source's first participant is staged as ToBeMerged, a MergeP2PToConferenceCommand is
        /// queued, and the source is put in SessionHasReadyToTransfer if staging has not done so
        /// already.
        /// </summary>
        public bool RequestMoveSessionToConference(IAacConference targetConference, IFlareSession sourceSession)
        {
            if (targetConference == null || sourceSession == null)
            {
                loggingService.Write(TraceEventType.Error, string.Format("Either targetConference or sourceSession is null.  targetConf={0} sourceSession={1}", targetConference, sourceSession));
                throw new ArgumentException(string.Format("Either targetConference or sourceSession is null.  targetConf={0} sourceSession={1}", targetConference, sourceSession));
            }

            /// expanding this to intercept the CM conference and promote a p2p 
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.CreateAdHocConference) ||
                flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AddCall) ||
                flareCapabilityManager.CanDo(FlareCapabilityIdentifier.JoinCall))
            {
                // The casts in the next statement require an AacConference and a TwoPartySession;
                // any other types throw InvalidCastException.
                PrepareParticipantToMergeToConference(targetConference, sourceSession);

                FlowMessage command = new Flare.SessionService.Service.Commands.MergeP2PToConferenceCommand(this, this, (AacConference)targetConference, (TwoPartySession)sourceSession, loggingService);
                performer.QueueFlowMessage(command);

                // set sourceSession's state to "SessionHasReadyToTransfer"
                // before CONF created and updated event are received from server to avoid issue,
                // otherwise, if P2P call is not ended, participants of conferenceSession may be failed to be added.
                if (sourceSession != null && sourceSession.CurrentState != SessionState.SessionHasReadyToTransfer)
                {
                    // Raised only when PrepareParticipantToMergeToConference did not already move
                    // the source to this state, for example when the source had no participants.
                    ChangeState(sourceSession, SessionState.SessionHasReadyToTransfer); 
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Stages fromSession's first participant in the conference's merge list. When the
        /// conference accepts it (a non-null result), that entry is marked ToBeMerged, fromSession
        /// moves to SessionHasReadyToTransfer and its own first participant is marked ToBeMerged.
        /// Sessions with no participants are skipped.
        /// </summary>
        private void PrepareParticipantToMergeToConference(IFlareSession conference, IFlareSession fromSession)
        {
            if (fromSession != null && fromSession.Participants.Count > 0)
            {
                IParticipant participantToMerge = ((AacConference)conference).AddParticipantToBeMerged(fromSession.Participants[0]);

                if (participantToMerge != null)
                {
                    ApplyNewParticipationState(conference, participantToMerge, ParticipationState.ToBeMerged);

                    /// set the state to "SessionHasReadyToTransfer"
                    ChangeState(fromSession, SessionState.SessionHasReadyToTransfer);

                    ApplyNewParticipationState(fromSession, fromSession.Participants[0], ParticipationState.ToBeMerged);
                }
            }
        }

        // MOVE TO CONFERENCE - overload without URI
        public void RequestPromoteP2PToConference(bool isModerator, MediaType.TYPE mediaType, string uriToInvite, IContact contactToInvite, ITwoPartySession sessionToMerge, bool doStartCollabOnPromote)
        {
            // Passes -1 as the spotlight id and null for both data nodes.
            RequestPromoteP2PToConference(isModerator, mediaType, -1, uriToInvite, contactToInvite, null, sessionToMerge, null, doStartCollabOnPromote);
        }

        // MOVE TO CONFERENCE OR MOVE BOTH TO CONFERENCE
        // Assertion when MoveBothToConference from Spotlight
        public void RequestPromoteP2PToConference(bool isModerator, MediaType.TYPE mediaType, int spotlightSessionID,
            string uriToInvite, IContact contactToInvite, SpotlightView.CustomControl.Carousel.Interfaces.IDataNode nodeToInvite, ITwoPartySession sessionToMerge, SpotlightView.CustomControl.Carousel.Interfaces.IDataNode nodeToMerge, bool doStartCollabOnPromote)
        {
            // Starts in Ringing through the object initializer, so no state event is raised for
            // that.
            var targetConference = new AacConference(SessionDirection.Out,
                spotlightSessionID,
                -1, SessionProxyManager.GetNextConferenceLabel())
            {
                CurrentState = SessionState.Ringing
            };
            // Kept on the conference and applied once escalation completes.
            targetConference.LaunchWebCollabWhenEscalationComplete = doStartCollabOnPromote;

            // nodeToMerge is self, which could be p2p ( with an empty URI) or CMConfererenceOwner
            // nodeToInvite is other, which could be a conference formed from a previous join

            IParticipant firstConferenceParticipant = null;
            // A non-blank URI becomes the first invitee. Its New state is reported against the P2P
            // being merged, not against the conference.
            if (!string.IsNullOrWhiteSpace(uriToInvite))
            {
                firstConferenceParticipant = targetConference.AddParticipantToBeAdded(uriToInvite, contactToInvite);
                ApplyNewParticipationState(sessionToMerge, firstConferenceParticipant, ParticipationState.New);
            }

            // The P2P's own participant is staged after the invitee.
            PrepareParticipantToMergeToConference(targetConference, sessionToMerge);

            // Build the local user's conference participant out of components.
            // ShortFormLocalUserId is a login UID, includes host and sip: 
            FlowMessage command = new Flare.SessionService.Service.Commands.PromoteP2PToConferenceCommand(this, performer, this, targetConference, firstConferenceParticipant, new ConferenceParticipant(ShortFormLocalUserId,
                                                                                                                                          string.Empty,
                                                                                                                                          aggregatedContactsService.GetContact(ShortFormLocalUserId)), mediaType, isModerator,
                                                                                                                                          (TwoPartySession)sessionToMerge,
                                                                                                                                          loggingService);

            // The command is queued first, then SessionObjectChanging announces the conference
            // that will replace the P2P.
            performer.QueueFlowMessage(command);

            NotifySessionObjectChanging(targetConference, sessionToMerge);
        }


        /// <summary>
        /// Both P2Ps are staged in the new conference, target first. The conference is returned at
        /// once, before the engine has created it, and SessionObjectChanging names the target P2P
        /// as the session being replaced.
        /// </summary>
        public IFlareSession RequestMergeP2PToP2P(bool isModerator, MediaType.TYPE mediaType,
            IFlareSession p2pTarget,
            IFlareSession p2pSource)
        {
            var targetConference = new AacConference(SessionProxyManager.GetNextConferenceLabel(), SessionDirection.Out);

            PrepareParticipantToMergeToConference(targetConference, p2pTarget);
            PrepareParticipantToMergeToConference(targetConference, p2pSource);

            /// mediaType needs to be audio for a P2P to P2P merge - because if video we hear crackling 
            /// and do not see video.   Collab should add the video.    

            /// Build the local user's conference participant out of components.
            FlowMessage command = new Flare.SessionService.Service.Commands.MergeP2PToP2PCommand(this, performer, this, targetConference, p2pTarget, p2pSource, new ConferenceParticipant(ShortFormLocalUserId,
                  string.Empty,
                  aggregatedContactsService.GetContact(ShortFormLocalUserId)), mediaType, isModerator,                                                                                          
                  loggingService);

            performer.QueueFlowMessage(command);

            // Only the target P2P is named as being replaced; the source P2P gets no
            // SessionObjectChanging here.
            NotifySessionObjectChanging(targetConference, p2pTarget);

            return targetConference;
        }

        /// <summary>
        /// For the from and to sessions, marks the first participant ToBeMerged and moves the
        /// session to SessionHasReadyToTransfer, repeating once per participant; a session with no
        /// participants is left alone. Then the IPOAdhocCommand is queued with the address and all
        /// three sessions.
        /// </summary>
        public void RequestAdhocIPO(string address, ITwoPartySession fromSession, ITwoPartySession toSession, ITwoPartySession thirdSession)
        {
            foreach (IParticipant participant in fromSession.Participants)
            {
                ApplyNewParticipationState(fromSession, fromSession.Participants[0], ParticipationState.ToBeMerged);
                ChangeState(fromSession, SessionState.SessionHasReadyToTransfer);

                ApplyNewParticipationState(fromSession, fromSession.Participants[0], ParticipationState.ToBeMerged);
            }

            foreach (IParticipant participant in toSession.Participants)
            {
                ApplyNewParticipationState(toSession, toSession.Participants[0], ParticipationState.ToBeMerged);
                ChangeState(toSession, SessionState.SessionHasReadyToTransfer);

                ApplyNewParticipationState(toSession, toSession.Participants[0], ParticipationState.ToBeMerged);
            }

            // The optional third session has all its participants set to New and enters Ringing
            // before the command is queued.
            if (thirdSession != null)
            {
                foreach (IParticipant participant in thirdSession.Participants)
                {
                    ApplyNewParticipationState(thirdSession, participant, ParticipationState.New);
                }

                ChangeState(thirdSession, SessionState.Ringing);
            }

            
            FlowMessage command = new Flare.SessionService.Service.Commands.IPOAdhocCommand(this, performer, this, address, fromSession,
                                                                                                        toSession, thirdSession,
                                                                                                        loggingService);

            performer.QueueFlowMessage(command);
        }

        public void RequestTransferP2PtoP2P(IFlareSession transfereeSession, IFlareSession transferTargetSession)
        {
            // The command receives the current dialing-rules flag, read from configuration at
            // request time.
            var command = new TransferP2PtoP2PCommand(this, this, transfereeSession, transferTargetSession, configService.DialingRulesEnabled);
            performer.QueueFlowMessage(command);
        }

        /// <summary>
        /// Each node is added to the to-be-added list and marked New on the conference before the
        /// command is queued; the cast requires an AacConference.
        /// </summary>
        public void RequestCreateAdHocConference(IAacConference conferenceToCreate, bool isModerator, MediaType.TYPE mediaType, int spotlightSessionID, IList<SpotlightView.CustomControl.Carousel.Interfaces.IDataNode> nodesToInvite)
        {
            IList<IParticipant> participantsToAdd = new List<IParticipant>();
            IParticipant participantToAdd;

            foreach (var node in nodesToInvite)
            {
                 participantToAdd = ((AacConference)conferenceToCreate).AddParticipantToBeAdded(node.Uri, node.Contact);
                participantsToAdd.Add(participantToAdd);
                ApplyNewParticipationState(conferenceToCreate, participantToAdd, ParticipationState.New);
            }

            FlowMessage command = new Flare.SessionService.Service.Commands.CreateAACAdHocConferenceCommand(this, performer, this, conferenceToCreate, participantsToAdd,
                                                                                                                  mediaType, isModerator,
                                                                                                                  loggingService);

            performer.QueueFlowMessage(command);
        }

        /// <summary>
        /// Does nothing without the web-collaboration capability; with it, the performer ends the
        /// collaboration.
        /// </summary>
        public void RequestEndWebCollaboration(IAacConference conference)
        {
            //We must make sure the app can do this before attempting to do this.
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.AACWebCollaborationPPMPolicyMoreAAC))
            {
                performer.RequestEndWebCollaboration(conference);
            }
        }

        private void RequestAnswerIncomingConferenceCall(IAacConference session)
        {
            FlowMessage command = new AcceptIncomingConferenceCommand(this, session, loggingService);
            performer.QueueFlowMessage(command);
        }

        private void RequestAnswerIncomingSessionCall(ITwoPartySession session)
        {
            // Not queued: the command runs at once through ExecuteNext. Its result comes back to
            // HandleCommandRequestResponse with this command as ResponseContext and is handled by
            // HandleAcceptIncomingSessionCommandResponse. The TargetId cast requires a
            // TwoPartySession.
            AbstractCommand command = new Flare.Framework.Commands.AcceptIncomingSessionCommand(session, session.ConnectionId, ((TwoPartySession)session).TargetId, this);
            command.ExecuteNext();
        }


        private void RequestIgnoreIncomingConferenceCall(int conferenceID)
        {
            performer.RequestIgnoreIncomingConferenceCall(conferenceID);
        }

        /// <summary>
        /// Elapsed ticks since the last creation. Creation is allowed once 1.5 seconds have passed,
        /// or when the difference is zero or negative, as after the system clock is set back.
        /// Example: 10,000,000 ticks (1 s) is refused; 15,000,000 or more is allowed.
        /// </summary>
        private bool CanStartNextOutgoingSession()
        {
            var tick = DateTime.Now.Ticks - lastSessionExecutionTime;
            return tick <= 0 || tick >= minConsecutiveSessionExecutionInterval;
        }

        /// <summary>
        /// Goes through RequestAddParticipant, so an Add operation event is raised. The participant
        /// starts in Ringing with the address as participantAddress; a blank address or name uses
        /// the unknown resources, while the contact lookup uses the raw address.
        /// </summary>
        private void AddRemoteParticipantFromSessionCreatedEvent(ITwoPartySession session, SessionCreatedEvent sessionCreatedEvent)
        {
            RequestAddParticipant(session, CreateParticipant(string.Empty,
                string.IsNullOrWhiteSpace(sessionCreatedEvent.remoteAddress) ? Properties.Resources.RemoteAddressUnknown : sessionCreatedEvent.remoteAddress,
                string.IsNullOrWhiteSpace(sessionCreatedEvent.remoteUserName) ? Properties.Resources.RemoteUserUnknown : sessionCreatedEvent.remoteUserName, aggregatedContactsService.GetContact(sessionCreatedEvent.remoteAddress)));
        }

        /// <summary>
        /// Sets the video from session created event.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="sessionCreatedEvent">The session created event.</param>
        private void SetVideoFromSessionCreatedEvent(IFlareSession session, SessionCreatedEvent sessionCreatedEvent)
        {
            // Only ever sets IsVideo to true: video and video-with-content count, and an audio
            // event leaves an earlier true value alone.
            if (sessionCreatedEvent.mediaType == MediaType.TYPE.MEDIATYPE_VIDEO
            || sessionCreatedEvent.mediaType == MediaType.TYPE.MEDIATYPE_VIDEO_CONTENT)
            {
                session.IsVideo = true;
            }
        }

        /// <summary>
        /// Removes the participant and reports the Drop operation for it.
        /// </summary>
        private void RemoveParticipantFromFlareSession(IFlareSession session, IParticipant participantToRemove)
        {
            session.RemoveParticipant(participantToRemove);
            SendParticipantOperationSuccess(session, participantToRemove, ParticipantOperation.Drop, ParticipantError.None);
        }

        /// <summary>
        /// Non-bridged sessions are active unless escalating to a conference. Bridged sessions are
        /// active only while off hook, whatever their state.
        /// </summary>
        private bool isActiveSession(IFlareSession session)
        {
            bool isActive = true;

            var bridged = session as IBridgedSession;
            if (bridged == null)
            {
                if (session.CurrentState == SessionState.EscalatingToConference)
                    isActive = false;
            }
            else
            {
                if (!bridged.IsOffHook)
                    isActive = false;
            }

            return isActive;
        }

        /// <summary>
        /// Adds the participant directly, so unlike the created-event variant no Add operation
        /// event is raised.
        /// </summary>
        private void AddRemoteParticipantFromSessionUpdatedEvent(ITwoPartySession session, SessionUpdatedEvent sessionUpdatedEvent)
        {
            session.AddParticipant(CreateParticipant(string.Empty,
                string.IsNullOrWhiteSpace(sessionUpdatedEvent.remoteAddress) ? Properties.Resources.RemoteAddressUnknown : sessionUpdatedEvent.remoteAddress,
                string.IsNullOrWhiteSpace(sessionUpdatedEvent.remoteUserName) ? Properties.Resources.RemoteUserUnknown : sessionUpdatedEvent.remoteUserName, 
                aggregatedContactsService.GetContact(sessionUpdatedEvent.remoteAddress)));
        }

        /// <summary>
        /// Network and incoming sessions have no spotlight (-1) and skip the outgoing timing and
        /// line checks.
        /// </summary>
        private ITwoPartySession CreateTwoPartySessionForNetworkSession(SessionDirection dir)
        {
            return CreateTwoPartySessionFromOccupiedSpotlight(dir, -1);
        }

        /// <summary>
        /// Keeps the known session object and refreshes its connection id and address from the
        /// event, then makes its first participant match the event.
        /// </summary>
        private ITwoPartySession UpdateTwoPartySession(SessionCreatedEvent sessionCreatedEvent, SessionDirection dir, TwoPartySession knownSession)
        {
            knownSession.ConnectionId = sessionCreatedEvent.connectionId;
            knownSession.SessionRemoteAddress = sessionCreatedEvent.remoteAddress;

            /// Since this is a known session that was already processed into the cache with 
            /// the proper SessionCreatedEvent.targetId attribute, we do not want to update
            /// that value except in the case of TWO SessionCreatedEvent for the same connection id.
            /// The second one is can happen if the finished connecting session raises the event twice
            /// in the driver.  Since it had a targeted id and this one does not we need to
            /// that slot is showing an outbound call (with events).  second session created event (again)
            /// added CM participants without removing existing p2p participants
            if (knownSession.Participants.Count == 0)
            {
                // With no participants yet, the event's remote party is added without an operation
                // event.
                knownSession.AddParticipant(CreateParticipant(string.Empty,
                    string.IsNullOrWhiteSpace(sessionCreatedEvent.remoteAddress) ? Properties.Resources.RemoteAddressUnknown : sessionCreatedEvent.remoteAddress,
                    string.IsNullOrWhiteSpace(sessionCreatedEvent.remoteUserName) ? Properties.Resources.RemoteUserUnknown : sessionCreatedEvent.remoteUserName,
                    aggregatedContactsService.GetContact(sessionCreatedEvent.remoteAddress)));
            }
            else
            {
                // If the first participant owns the event's address, it is updated in place with
                // the event's name and properties.
                if (knownSession.Participants[0].DoesAddressBelongToThisParticipant(sessionCreatedEvent.remoteAddress))
                {
                    knownSession.Participants[0].Update(sessionCreatedEvent.remoteAddress, sessionCreatedEvent.remoteUserName, sessionCreatedEvent.propertyList);
                }
                else
                {
                    // Otherwise it is replaced by a participant built from the event that keeps
                    // the old participation state. Example: a known participant in Connected with
                    // another address becomes a new participant, still Connected. No operation
                    // events are raised for the swap.
                    IParticipant oldParticipant = knownSession.Participants[0];
                    IParticipant newParticipant = CreateParticipant(sessionCreatedEvent, oldParticipant.ParticipationState);
                    knownSession.RemoveParticipant(oldParticipant);
                    knownSession.AddParticipant(newParticipant);
                    
                }
            }

            return knownSession;
        }

        /// <summary>
        /// Every two-party creation from the public factories passes through here: reset the
        /// throttle clock, attach to a proxy, raise SessionAdded. The session is not stored in the
        /// performer.
        /// </summary>
        private ITwoPartySession CreateTwoPartySessionFromOccupiedSpotlight(SessionDirection dir, int spotlightSessionId)
        {
            lastSessionExecutionTime = DateTime.Now.Ticks;
            var session = new TwoPartySession(Flare.Framework.Enums.SessionType.Regular, dir, spotlightSessionId);
            AssociateFlareSessionToProxy(session);
            NotifySessionAdded(session);
            return session;
        }

        /// <summary>
        /// Bridged sessions are not attached to a proxy here; both callers in this class attach
        /// them afterwards.
        /// </summary>
        private IBridgedSession CreateBridgedSession(SessionDirection dir)
        {
            lastSessionExecutionTime = DateTime.Now.Ticks;
            //For bridged session, there will not be an occupied spotlight
            //so pass -1 on associating spotlight for this session
            var session = new BridgedSession(dir, -1);
            NotifySessionAdded(session);
            return session;
        }

        /// <summary>
        /// Creates the flare session from
        /// </summary>
        /// <param name="sessionCreatedEvent">The session created event.</param>
        /// <returns></returns>
        private IBridgedSession CreateBridgedSessionFromSessionCreatedEvent(SessionCreatedEvent sessionCreatedEvent)
        {
            // Direction is Out only for the principal subject. The steps run in order: proxy,
            // connection id, address, video flag, on hook, None state, then the remote participant
            // with an Add operation event.
            IBridgedSession session = null;

            if (sessionCreatedEvent.subject == "session created by principal on bridged line appearance")
            {
                session = CreateBridgedSession(SessionDirection.Out);
            }
            else
            {
                session = CreateBridgedSession(SessionDirection.In);
            }

            AssociateFlareSessionToProxy((FlareSession)session);
            session.ConnectionId = sessionCreatedEvent.connectionId;
            session.SessionRemoteAddress = sessionCreatedEvent.remoteAddress;
            SetVideoFromSessionCreatedEvent(session, sessionCreatedEvent);
            session.IsOffHook = false;
            ChangeState(session, SessionState.None);
            AddRemoteParticipantFromSessionCreatedEvent(session, sessionCreatedEvent);
            return session;
        }



        /// <summary>
        /// Builds a BridgedSession from the known one under the event's connection id, on hook. The
        /// remote party is added directly with no Add operation event; the session is not attached
        /// to a proxy here and not announced with SessionAdded.
        /// </summary>
        private IBridgedSession CreateBridgedSessionWithKnownSessionProperty(SessionCreatedEvent sessionCreatedEvent, SessionDirection dir, FlareSession knownSession)
        {
            BridgedSession session = new BridgedSession(sessionCreatedEvent.connectionId, dir, knownSession);
            session.SessionRemoteAddress = sessionCreatedEvent.remoteAddress;
            session.IsOffHook = false;

            session.AddParticipant(CreateParticipant(string.Empty,
                string.IsNullOrWhiteSpace(sessionCreatedEvent.remoteAddress) ? Properties.Resources.RemoteAddressUnknown : sessionCreatedEvent.remoteAddress,
                string.IsNullOrWhiteSpace(sessionCreatedEvent.remoteUserName) ? Properties.Resources.RemoteUserUnknown : sessionCreatedEvent.remoteUserName, aggregatedContactsService.GetContact(sessionCreatedEvent.remoteAddress)));
            return session;
        }



        #region IF I thought I could get away with interface

        /// <summary>
        /// Handles command results by response class. Results of AcceptIncomingSessionCommand and
        /// TransferP2PtoP2PCommand are recognised by their ResponseContext instead. Anything else
        /// is ignored.
        /// </summary>
        public void HandleCommandRequestResponse(CommandBaseResponse requestResponse)
        {
            // Command group response
            if (requestResponse is FlareCreateConferenceResponse)
            {
                HandleCreateConferenceResponse(requestResponse as FlareCreateConferenceResponse);
            }
            else if (requestResponse is FlareAcceptConferenceResponse)
            {
                HandleAcceptConferenceResponse(requestResponse as FlareAcceptConferenceResponse);
            }
            else if (requestResponse is FlareMoveSessionToConferenceResponse)
            {
                HandleMoveSessionToConferenceResponse(requestResponse as FlareMoveSessionToConferenceResponse);
            }
            else if (requestResponse is FlareAddParticipantResponse)
            {
                HandleAddParticipantResponse(requestResponse as FlareAddParticipantResponse);
            }
            else if (requestResponse is FlarePromoteP2PToConferenceResponse)
            {
                HandlePromoteP2PToConferenceEvent(requestResponse as FlarePromoteP2PToConferenceResponse);
            }
            else if (requestResponse is FlareSessionEndedResponse)
            {
                HandleSessionEndedEvent(requestResponse as FlareSessionEndedResponse);
            }
            else if (requestResponse is FlareLocalMuteResponse)
            {
                HandleLocalMuteResponse(requestResponse as FlareLocalMuteResponse);
            }
            else
            {
                // Reached only when the response is none of the classes above.
                if (requestResponse.ResponseContext is Flare.Framework.Commands.AcceptIncomingSessionCommand)
                {
                    HandleAcceptIncomingSessionCommandResponse((Flare.Framework.Commands.AcceptIncomingSessionCommand)requestResponse.ResponseContext, requestResponse.ResponseType);
                }
                else if (requestResponse.ResponseContext is TransferP2PtoP2PCommand)
                {
                    HandleTransferP2PtoP2PCommandResponse((TransferP2PtoP2PCommand)requestResponse.ResponseContext, requestResponse.ResponseType);
                }
            }
        }
        #endregion

        /// <summary>
        /// Status types not listed are ignored.
        /// </summary>
        private void HandleCreateConferenceResponse(FlareCreateConferenceResponse response)
        {

            switch (response.ResponseType)
            {
                case SparkResponseStatusType.CreateAdHocConferenceSucceeded:
                    HandleCreateConferenceSuccessResponse(response);
                    break;
                case SparkResponseStatusType.CreateAdHocConferenceInProgress:
                    HandleCreateConferenceInProgressResponse(response);
                    break;
                case SparkResponseStatusType.CreateAdHocConferenceFailed:
                    HandleCreateConferenceFailedResponse(response);
                    break;
                case SparkResponseStatusType.ConferenceCreated:
                    HandleConferenceCreatedEvent(response);
                    break;
                case SparkResponseStatusType.ConferenceUpdated:
                    HandleConferenceUpdatedEvent(response);
                    break;
            }

        }

        private void HandleCreateConferenceInProgressResponse(FlareCreateConferenceResponse response)
        {
            AacConference conference = response.ResponseContext as AacConference;
            if (conference != null)
            {
                // Records the engine's conference id and moves the conference to Ringing as an
                // in-between state.
                conference.ConferenceId = response.ResponseMsg.conferenceId;
                //Use an intermediate state
                ChangeState(conference, SessionState.Ringing);

            }
        }

        private void HandleCreateConferenceSuccessResponse(FlareCreateConferenceResponse response)
        {
            AacConference conference = response.ResponseContext as AacConference;
            if (conference != null)
            {
                // Takes the engine's connection id and stores the conference in the performer
                // under it, so later connection-id lookups find it.
                conference.ConnectionId = response.ResponseMsg.connectionId;
                //create a valid session in the active dictionaries
                performer.StoreSessionAgainstId(response.ResponseMsg.connectionId, conference);
                loggingService.Write(TraceEventType.Information, string.Format("Conference associated with connectionId key in active sessions dictionary.  Req. Id={0} Connection Id={1} Conference Id={2}", response.ResponseMsg.requestId, response.ResponseMsg.connectionId, response.ResponseMsg.conferenceId));
            }
        }

        /// <summary>
        /// A failed create goes through RemoveFailedSession: Discarded, then Released, then removal
        /// from the performer.
        /// </summary>
        private void HandleCreateConferenceFailedResponse(FlareCreateConferenceResponse response)
        {
            loggingService.Write(TraceEventType.Information, string.Format("Create Conference Response failure.  Req. Id={0} ConnectionId={1} Conference Id={2}", response.ResponseMsg.requestId, response.ResponseMsg.connectionId, response.ResponseMsg.conferenceId));

            AacConference conference = response.ResponseContext as AacConference;
            if (conference != null)
            {
                RemoveFailedSession(conference);
            }
        }

        /// <summary>
        /// Unknown conference ids are only logged. Conferences in AdHoc or None are skipped; since
        /// ConferenceCreatedEvent moves a conference to AdHoc, a repeated created event for it is
        /// ignored.
        /// </summary>
        private void HandleConferenceCreatedEvent(FlareCreateConferenceResponse eventResponse)
        {
            var conference = performer.GetSessionFromConferenceId(eventResponse.CreatedEvent.conferenceId);
            
            if (conference == null)
            {
                loggingService.Write(TraceEventType.Information, string.Format("Conference Create Event for a Conference not managed by Session Service Conf. Id={0}", eventResponse.CreatedEvent.conferenceId));
            }
            else if (conference.CurrentState != SessionState.AdHoc &&
              conference.CurrentState != SessionState.None)                //ConferenceCreatedEvent generated by engine with no ConferenceId for p2p promote
            {
                ConferenceCreatedEvent((AacConference)conference, eventResponse.CreatedEvent.conference);
            }
        }

        /// <summary>
        /// Updates for conferences the performer does not yet track are logged and dropped.
        /// </summary>
        private void HandleConferenceUpdatedEvent(FlareCreateConferenceResponse eventResponse)
        {
            var conference = performer.GetSessionFromConferenceId(eventResponse.UpdatedEvent.conferenceId);

            if (conference == null)
            {
                loggingService.Write(TraceEventType.Information, string.Format("Conference Updated Event for a Conference not yet established Conference Id={0}", eventResponse.UpdatedEvent.conferenceId));
            }
            
            if (conference != null)
            {
                ConferenceUpdated((IAacConference)conference, eventResponse.UpdatedEvent.conference);
            }
        }

        /// <summary>
        /// InProgress and Failed lead to no change.
        /// </summary>
        private void HandleAcceptConferenceResponse(FlareAcceptConferenceResponse response)
        {
            switch (response.ResponseType)
            {
                case SparkResponseStatusType.AcceptIncomingConferenceSucceeded:
                    HandleAcceptConferenceSuccessResponse(response);
                    break;
                case SparkResponseStatusType.AcceptIncomingConferenceFailed:
                    HandleAcceptConferenceFailedResponse(response);
                    break;
                case SparkResponseStatusType.AcceptIncomingConferenceInProgress:
                    //Ignore
                    break;
            }
        }

        private void HandleAcceptConferenceSuccessResponse(FlareAcceptConferenceResponse response)
        {
            loggingService.Write(TraceEventType.Information, string.Format("Conference accepted for Conf. Id={0}", response.ResponseMsg.conferenceId));

            IFlareSession session = performer.GetSessionFromConferenceId(response.ResponseMsg.conferenceId);
            if (session != null)
            {
                // InLockout first, which clears the global mute; then every participant is
                // reported promoted; then the conference moves to InUse.
                ChangeState(session, SessionState.InLockout);
                NotifyAddParticipantsAccepted(session);
                ChangeState(session, SessionState.InUse);
            }
            else
            {
                loggingService.Write(TraceEventType.Information, string.Format("Unable to find matching conference.  Net conference Id={0}", response.ResponseMsg.conferenceId));
            }
        }

        private void HandleAcceptConferenceFailedResponse(FlareAcceptConferenceResponse response)
        {
        }

        /// <summary>
        /// Only Failed and Ended act. Ended completes the move and releases the P2P; Succeeded and
        /// InProgress do nothing.
        /// </summary>
        private void HandleMoveSessionToConferenceResponse(FlareMoveSessionToConferenceResponse response)
        {
            switch (response.ResponseType)
            {
                case SparkResponseStatusType.MoveSessionToConferenceInProgress:
                    //no action needed intermediate notification
                    break;
                case SparkResponseStatusType.MoveSessionToConferenceFailed:
                    HandleMoveSessionToConferenceFailedResponse(response);
                    break;
                case SparkResponseStatusType.MoveSessionToConferenceSucceeded:
                    //This is essentially a no-event success
                    break;
                case SparkResponseStatusType.MoveSessionToConferenceEnded:
                    HandleMoveSessionToConferenceSuccess(response);
                    break;
            }
        }

        /// <summary>
        /// Restores the P2P, honouring the response's failure-notify flag.
        /// </summary>
        private void HandleMoveSessionToConferenceFailedResponse(FlareMoveSessionToConferenceResponse response)
        {
            RestoreP2PFromMergeAndRestoreTargetConference((AacConference)response.ResponseContext, response.P2PSession, response.DoGenerateFailureNotify);
        }

        /// <summary>
        /// The P2P is removed from the performer before it is released, so Released handlers no
        /// longer find it there, and its CallState is not changed here.
        /// </summary>
        private void HandleMoveSessionToConferenceSuccess(FlareMoveSessionToConferenceResponse eventResponse)
        {
            performer.RemoveSession(eventResponse.P2PSession.ConnectionId);
            
            ChangeState(eventResponse.P2PSession, SessionState.Released);
        }

        /// <summary>
        /// Entered events and ItemDroppedFromConferenceAndAdded share one handler; in-progress,
        /// success and ignored-promote statuses do nothing.
        /// </summary>
        private void HandleAddParticipantResponse(FlareAddParticipantResponse response)
        {
            switch (response.ResponseType)
            {
                case SparkResponseStatusType.AddParticipantInProgress:

                    //No active behavior required
                    break;
                case SparkResponseStatusType.AddParticipantFailed:

                    HandleAddParticipantFailedResponse(response);
                    break;
                case SparkResponseStatusType.AddParticipantSucceeded:
                    break;
                case SparkResponseStatusType.AddParticipantFailedEvent:
                    HandleAddParticipantFailedEvent(response);
                    break;
                case SparkResponseStatusType.ConferenceParticipantEnteredEvent:
                case SparkResponseStatusType.ItemDroppedFromConferenceAndAdded:
                    HandleConferenceParticipantEnteredEvent(response);
                    break;
                case SparkResponseStatusType.ConferenceParticipantEnteredByUpdate:
                    HandleParticipantEnteredThroughUpdatedEventSuccess(response);
                    break;
                case SparkResponseStatusType.ConferenceParticipantUpdatedEvent:
                    HandleConferenceParticipantUpdatedEvent(response);
                    break;
                case SparkResponseStatusType.PromoteToConferenceParticipantEnteredEvent:
                    HandlePromoteToConferenceParticipantEnteredEvent(response);
                    break;
                case SparkResponseStatusType.PromoteToConferenceParticipantEnteredByUpdate:
                    HandlePromoteToConferenceParticipantEnteredThroughUpdateEvent(response);
                    break;
                case SparkResponseStatusType.PromoteToConferenceFailedParticipantIgnored:
                    //P2P two party promote cannot be accomplished -- it is treated as a failure
                    break;
            }
        }

        private void HandleAddParticipantFailedResponse(FlareAddParticipantResponse response)
        {
            AacConference conference = response.ResponseContext as AacConference;

            if (conference != null)
            {
                IParticipant participantToAdd = response.ParticipantToAdd;

                if (participantToAdd != null)
                {
                    // Turns the engine's reason into a participation state, announces it on a new
                    // ConferenceParticipant copy, then moves the invitee from the to-be-added list
                    // to the exited list. Example: reason "404" leaves the invitee
                    // NoLongerConferencing among the exited participants.
                    ParticipationState newState = TranslateAddParticipantFailureResponseCode(response.ResponseMsg.reason);
                    var modifiedProperties = conference.UpdateParticipantState((ConferenceParticipant)participantToAdd, newState);

                    var eventArgs = new ConferenceParticipantEventArgs(conference, new ConferenceParticipant(participantToAdd), modifiedProperties);
                    NotifyConferenceEvent(eventArgs);
                    conference.RemoveParticipantToBeAdded(participantToAdd);
                    conference.AddExitedParticipant(participantToAdd, false);
                }
            }
        }

        /// <summary>
        /// Failed events always set Canceling and drop the invitee from the to-be-added list,
        /// without adding it to the exited list.
        /// </summary>
        private void HandleAddParticipantFailedEvent(FlareAddParticipantResponse eventResponse)
        {
            AacConference conference = eventResponse.ResponseContext as AacConference;
            if (conference != null)
            {
                var updatedEventList = conference.UpdateParticipantState(eventResponse.ParticipantToAdd, ParticipationState.Canceling);
                var eventArgs = new ConferenceParticipantEventArgs(conference, new ConferenceParticipant(eventResponse.ParticipantToAdd), updatedEventList);
                NotifyConferenceEvent(eventArgs);
                conference.RemoveParticipantToBeAdded(eventResponse.ParticipantToAdd);
            }
        }

        private void HandleConferenceParticipantEnteredEvent(FlareAddParticipantResponse eventResponse)
        {
            AacConference conference = (AacConference)eventResponse.ResponseContext;
            // Only the first participant in the event is processed, because the loop breaks after
            // one; an empty array does nothing.
            foreach (var participant in eventResponse.ParticipantEnteredEvent.participants)
            {
                ConferenceParticipantEntered(conference, participant, eventResponse.ParticipantToAdd);
                break;
            }
        }

        private void HandleParticipantEnteredThroughUpdatedEventSuccess(FlareAddParticipantResponse eventResponse)
        {
            ConferenceParticipantEntered(((AacConference)eventResponse.ResponseContext), eventResponse.ParticipantUpdatedEvent.participant, eventResponse.ParticipantToAdd);
        }

        /// <summary>
        /// Goes through the overload that treats an unknown participant as newly entered.
        /// </summary>
        private void HandleConferenceParticipantUpdatedEvent(FlareAddParticipantResponse eventResponse)
        {
            ConferenceParticipantUpdated(((AacConference)eventResponse.ResponseContext), eventResponse.ParticipantUpdatedEvent.participant, eventResponse.ParticipantToAdd);
        }

        /// <summary>
        /// After the entry, every participant property is announced as changed for the promoted
        /// participant.
        /// </summary>
        private void HandlePromoteToConferenceParticipantEnteredThroughUpdateEvent(FlareAddParticipantResponse eventResponse)
        {
            AacConference conference = (AacConference)eventResponse.ResponseContext;
            IParticipant participantToUpdate = eventResponse.ParticipantToAdd;
            ConferenceParticipantEntered(conference, eventResponse.ParticipantUpdatedEvent.participant, participantToUpdate);
            ProcessFullParticipantUpdatedEvent(conference, participantToUpdate);
        }

        private void HandlePromoteToConferenceParticipantEnteredEvent(FlareAddParticipantResponse eventResponse)
        {
            AacConference conference = (AacConference)eventResponse.ResponseContext;
            IParticipant participantToUpdate = eventResponse.ParticipantToAdd;
            ConferenceParticipantsEntered(conference, eventResponse.ParticipantEnteredEvent.participants);
            ProcessFullParticipantUpdatedEvent(conference, participantToUpdate);
        }

        /// <summary>
        /// Announces a fixed set of ten participant properties as changed, so listeners refresh the
        /// whole participant after a promote. Nothing is raised when participantToUpdate is null.
        /// </summary>
        private void ProcessFullParticipantUpdatedEvent(AacConference conference, IParticipant participantToUpdate)
        {
            List<ConferenceParticipantProperties> updateList = new List<ConferenceParticipantProperties>();
            updateList.Add(ConferenceParticipantProperties.Direction);
            updateList.Add(ConferenceParticipantProperties.AudioMute);
            updateList.Add(ConferenceParticipantProperties.IsParticipantAudioMuted);
            updateList.Add(ConferenceParticipantProperties.VideoMute);
            updateList.Add(ConferenceParticipantProperties.ParticipationState);
            updateList.Add(ConferenceParticipantProperties.ParticipationStartTime);
            updateList.Add(ConferenceParticipantProperties.IsModerator);
            updateList.Add(ConferenceParticipantProperties.ParticipantParticipationState);
            updateList.Add(ConferenceParticipantProperties.Type);
            updateList.Add(ConferenceParticipantProperties.ParticipantDirection);

            ProcessConferenceParticipantUpdated(conference, participantToUpdate, updateList);
        }


        /// <summary>
        /// Only SessionEnded acts; in-progress, failed and IPO success are ignored.
        /// </summary>
        private void HandlePromoteP2PToConferenceEvent(FlarePromoteP2PToConferenceResponse eventResponse)
        {
            switch (eventResponse.ResponseType)
            {
                case SparkResponseStatusType.PromoteToConferenceInProgress:
                    //NOP for now
                    break;
                case SparkResponseStatusType.PromoteToConferenceFailed:
                    break;
                case SparkResponseStatusType.PromoteToConferenceSessionEnded:
                    HandlePromotedToConferenceSessionEndedEvent(eventResponse);
                    break;
                //This state should only be reported as part of the IPO case so we do not ever expect to see it
                case SparkResponseStatusType.PromoteP2PToIPOAdhocSucceeded:
                    break;

            }
        }

        /// <summary>
        /// Status types not listed are ignored.
        /// </summary>
        private void HandleSessionEndedEvent(FlareSessionEndedResponse eventResponse)
        {
            switch (eventResponse.ResponseType)
            {
                //There are no distinct steps to the MoveSessionToConference command so it has no 
                //methods For Command Progress updates
                case SparkResponseStatusType.MoveSessionToConferenceSessionEnded:
                    HandleMoveSessionToConferenceSessionEndedEvent(eventResponse);
                    break;
                case SparkResponseStatusType.MergeP2PToP2PUnexpectedConferenceEnded:
                    HandleMergeP2PToP2PUnexpectedConferenceEndedEvent(eventResponse);
                    break;
                case SparkResponseStatusType.MoveSessionToConferenceUnexpectedConferenceEnded:
                    HandleMoveSessionToConferenceUnexpectedConferenceEndedEvent(eventResponse);
                    break;
            }
        }

        /// <summary>
        /// Removes the session under the ended event's connection id, then releases the session
        /// held in the response context.
        /// </summary>
        private void HandleMoveSessionToConferenceSessionEndedEvent(FlareSessionEndedResponse eventResponse)
        {
            performer.RemoveSession(eventResponse.SessionEndedEvent.connectionId);
            ChangeState((IFlareSession)eventResponse.ResponseContext, SessionState.Released);
        }

        private void HandleMergeP2PToP2PUnexpectedConferenceEndedEvent(FlareSessionEndedResponse eventResponse)
        {
            RestoreP2PsInP2PToP2PMergeWhenConferenceEnds((AacConference)eventResponse.ResponseContext, eventResponse.TargetP2P, eventResponse.SourceP2P, true);
        }

        private void HandleMoveSessionToConferenceUnexpectedConferenceEndedEvent(FlareSessionEndedResponse eventResponse)
        {
            RestoreP2PFromMoveToConferenceAndEndCachedConference((AacConference)eventResponse.ResponseContext, eventResponse.SourceP2P, true);
        }

        private void HandlePromotedToConferenceSessionEndedEvent(FlarePromoteP2PToConferenceResponse eventResponse)
        {
            var targetConference = (AacConference)eventResponse.ResponseContext;
            var p2pToPromote = eventResponse.P2PToPromote;

            ProcessPromoteP2PToConference(targetConference, p2pToPromote);

            // After the promote completes, each local-user participant is announced as entered,
            // with one list event per participant.
            foreach (var participant in targetConference.Participants)
            {
                if (participant.IsLocalUser)
                {
                    NotifyConferenceParticipantsEntered(targetConference, new List<IParticipant> { participant });
                }
            }
        }

        /// <summary>
        /// Only a successful local audio mute or unmute changes the global state. Any other
        /// response leaves it in Muting or UnMuting. Example: if no success arrives after a mute
        /// request, a new MuteAllSessionAudio does nothing while UnMuteAllSessionAudio still queues
        /// an unmute.
        /// </summary>
        private void HandleLocalMuteResponse(FlareLocalMuteResponse eventResponse)
        {
            switch (eventResponse.ResponseType)
            {
                case SparkResponseStatusType.LocalMuteSucceeded:
                    if (eventResponse.MediaToMuteType == MediaType.TYPE.MEDIATYPE_AUDIO)
                    {
                        if (eventResponse.IsMuted)
                        {
                            ChangeAudioMuteState(AudioMuteState.Muted, (IFlareSession)eventResponse.ResponseContext);
                        }
                        else
                        {
                            ChangeAudioMuteState(AudioMuteState.UnMuted, (IFlareSession)eventResponse.ResponseContext);
                        }
                    }
                    break;
                case SparkResponseStatusType.LocalUnmuteFailed:
                    break;
                case SparkResponseStatusType.LocalMuteInProgress:
                    break;
                case SparkResponseStatusType.RemoteMuteSucceeded:
                    break;
                case SparkResponseStatusType.RemoteMuteFailed:
                    break;
            }
        }


        /// <summary>
        /// Pickup-in-progress is cleared before the cache is checked, so the flag clears even for a
        /// session the performer has dropped. Responses for such sessions are logged and ignored.
        /// </summary>
        private void HandleAcceptIncomingSessionCommandResponse(Flare.Framework.Commands.AcceptIncomingSessionCommand command, SparkResponseStatusType responseType)
        {
            IFlareSession session = command.GetSession();

            if (session == null)
            {
                loggingService.Write(TraceEventType.Error, "Accept Session response recieved without a reference to session being accepted.");
                return;
            }

            /// handle error codes (fail to ring)
            session.StopPickupInProgress();

            if (performer.GetSessionFromConnectionId(session.ConnectionId) == null)
            {
                loggingService.Write(TraceEventType.Error, string.Format("Unable to find matching session from SessionPerformer cache.  Connection Id={0}", session.ConnectionId));
                return;
            }

            switch (responseType)
            {
                // A failed accept on a session that is already Ended moves it to
                // InPromoteToConference and ends it at once. A failed accept in any other state
                // leaves the session as it is.
                case SparkResponseStatusType.AcceptIncomingSessionFailed:
                    if (session.CurrentState == SessionState.Ended)
                    {
                        ChangeState(session, SessionState.InPromoteToConference);
                        RequestEndSession(session, true);
                    }

                    break;
                // Success tells a bridged session, enters InLockout (clearing the global mute) and
                // reports each participant promoted. Unlike the conference path, it does not go on
                // to InUse here.
                case SparkResponseStatusType.AcceptIncomingSessionSucceeded:
                    if (session is IBridgedSession)
                    {
                        (session as IBridgedSession).AcceptSessionResponseReceived();
                    }

                    ChangeState(session, SessionState.InLockout);
                    NotifyAddParticipantsAccepted(session);
                    break;
            }
        }

        /// <summary>
        /// Both pending flags are cleared for every response type, including InProgress, before the
        /// switch.
        /// </summary>
        private void HandleTransferP2PtoP2PCommandResponse(TransferP2PtoP2PCommand command, SparkResponseStatusType responseType)
        {
            ((FlareSession)command.TransfereeSession).IsTransferPending = false;
            ((FlareSession)command.TransferTargetSession).IsTransferPending = false;
            switch (responseType)
            {
                case SparkResponseStatusType.TransferP2PToP2PInProgress:
                    break;
                case SparkResponseStatusType.TransferP2PToP2PFailed:
                case SparkResponseStatusType.InvalidTransferTarget:
                case SparkResponseStatusType.TransferP2PToP2PBlockedByCallConnectPending:
                case SparkResponseStatusType.TransferP2PToP2PBlockedByDialRuleFailure:
                    // The four failure statuses are published together as a TransferFailedEvent
                    // that carries both sessions and the status.
                    eventAggregator.GetEvent<TransferFailedEvent>().Publish(new TransferSessionResponsePayload(responseType, command.TransfereeSession, command.TransferTargetSession) );
                    break;
                case SparkResponseStatusType.TransferP2PToP2PCompleted:
                    loggingService.Write(TraceEventType.Information, string.Format("Transfer success: sourceSession={0} targetSession={1}", command.TransfereeSession, command.TransferTargetSession));
                    // A transferee without participants is not announced. The target must still
                    // have a participant, otherwise FirstOrDefault returns null and reading
                    // DisplayName throws.
                    if (command.TransfereeSession.Participants.Any())
                    {
                        eventAggregator.GetEvent<TransferSucceededEvent>().Publish(new TransferActors() { TransfereeName = command.TransfereeSession.Participants.FirstOrDefault().DisplayName, TargetName = command.TransferTargetSession.Participants.FirstOrDefault().DisplayName});
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies the delegate before invoking it, so a handler removed on another thread between
        /// the check and the call cannot leave a null delegate to invoke.
        /// </summary>
        public void OnMediaMetricEventReceived(DataEventArgs<ActiveCallMediaMetrics> e)
        {
            EventHandler<DataEventArgs<ActiveCallMediaMetrics>> handler = MediaMetricEventReceived;
            if (null != handler)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Reset has no default handler, so here the null check matters.
        /// </summary>
        public void OnReset(EventArgs e)
        {
            EventHandler handler = Reset;
            if (null != handler)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Neither overload attaches a proxy, resets the throttle clock or checks the line limit;
        /// they only build and announce the session.
        /// </summary>
        internal TwoPartySession CreateTwoPartySession(SessionDirection direction)
        {
             var session = new TwoPartySession(direction);
            NotifySessionAdded(session);
            return session;
        }

        /// <summary>
        /// Sets video before SessionAdded, so handlers see the final media type.
        /// </summary>
        internal TwoPartySession CreateTwoPartySession(string dialoutAddress, IContact contact, SessionDirection direction, bool isVideo)
        {
            var session = new TwoPartySession(dialoutAddress, contact, direction);
            session.IsVideo = isVideo;
            NotifySessionAdded(session);
            return session;
        }

        /// <summary>
        /// Builds a conference with invitees staged, without contacts, but queues nothing and
        /// raises no event; StartAACConference starts it.
        /// </summary>
        internal AacConference RequestCreateAdHocConference(IList<string> dialoutAddressList, bool isVideo)
        {
            AacConference conference = new AacConference(SessionProxyManager.GetNextConferenceLabel(), SessionDirection.Out);
            conference.IsVideo = isVideo;
            foreach (string dialoutAddress in dialoutAddressList)
            {
                conference.AddParticipantToBeAdded(dialoutAddress, null);
            }
            return conference;
        }

        /// <summary>
        /// Uses an empty label instead of the next conference label.
        /// </summary>
        internal AacConference RequestCreateAdHocConference(IList<IParticipant> participants, bool isVideo)
        {
            AacConference conference = new AacConference(string.Empty, SessionDirection.Out);
            conference.IsVideo = isVideo;
            foreach (IParticipant participantToAdd in participants)
            {
                conference.AddParticipantToBeAdded(participantToAdd);
            }
            return conference;
        }

        /// <summary>
        /// Builds a promote target without queuing anything; PromoteToAACConference queues it. With
        /// a non-blank URI, the source's first participant and the invitee are both marked New
        /// before the source's participant is staged for merge.
        /// </summary>
        internal AacConference RequestCreateAdHocConferenceForPromote(bool isVideo, string uriToInvite, IContact contactToInvite, IFlareSession sourceSession, bool doStartCollabOnPromote)
        {
            var targetConference = new AacConference(SessionProxyManager.GetNextConferenceLabel(), SessionDirection.Out);
            targetConference.LaunchWebCollabWhenEscalationComplete = doStartCollabOnPromote;
            targetConference.IsVideo = isVideo;
            IParticipant firstConferenceParticipant = null;
            if (!string.IsNullOrWhiteSpace(uriToInvite))
            {
                firstConferenceParticipant = targetConference.AddParticipantToBeAdded(uriToInvite, contactToInvite);
                ApplyNewParticipationState(sourceSession, sourceSession.Participants[0], ParticipationState.New);
                ApplyNewParticipationState(targetConference, firstConferenceParticipant, ParticipationState.New);
            }
            PrepareParticipantToMergeToConference(targetConference, sourceSession);
            return targetConference;
        }

        /// <summary>
        /// Always created with the local user as moderator; the flag chooses video or audio.
        /// </summary>
        internal void StartAACConference(AacConference conference, IList<IParticipant> participantsList, bool isVideo)
        {
            FlowMessage command = new Flare.SessionService.Service.Commands.CreateAACAdHocConferenceCommand(this, performer, this, conference, participantsList, isVideo ? MediaType.TYPE.MEDIATYPE_VIDEO : MediaType.TYPE.MEDIATYPE_AUDIO,
                                                                                                                  true,
                                                                                                                  loggingService);
            performer.QueueFlowMessage(command);
        }


        /// <summary>
        /// Resolves the proxy manager on each call and casts it to the concrete
        /// SessionProxyManager. If another ISessionProxyManager implementation is registered, the
        /// cast throws InvalidCastException.
        /// </summary>
        internal void AssociateFlareSessionToProxy(Flare.SessionService.Service.FlareSession session)
        {
            SessionProxyManager proxyManager = (SessionProxyManager)ServiceLocator.Current.GetInstance<ISessionProxyManager>();
            proxyManager.CreateEmptySession(session);
        }


        /// <summary>
        /// Both types are checked up front. The command gets the first to-be-added invitee, if any,
        /// media that follows the target's video flag, and the local user as moderator.
        /// </summary>
        internal void PromoteToAACConference(IFlareSession targetSession, IFlareSession sourceSession)
        {
            if (!(targetSession is AacConference) || !(sourceSession is TwoPartySession))
            {
                throw new ArgumentException("Target session must be AacConference type and source session must be TwoPartySession type.");
            }

            IParticipant participantToAdd = null;
            if (((AacConference)targetSession).ParticipantsToAdd.Count > 0)
            {
                participantToAdd = ((AacConference)targetSession).ParticipantsToAdd[0]; //is used to just bootstrap today, will be needed in fuure once we move away from p2p bootstrapping approach
            }

            /// Build the local user's conference participant out of components.  string.Empty -> local displayname             
            IParticipant participantCreator = new ConferenceParticipant(ShortFormLocalUserId,
            string.Empty,
            aggregatedContactsService.GetContact(ShortFormLocalUserId));
            
            // Video follows the target conference, not the source P2P.
            MediaType.TYPE mediaType = targetSession.IsVideo ? MediaType.TYPE.MEDIATYPE_VIDEO : MediaType.TYPE.MEDIATYPE_AUDIO;
            FlowMessage command = new Flare.SessionService.Service.Commands.PromoteP2PToConferenceCommand(this, performer, this, (AacConference)targetSession, participantToAdd,
                                                                                                                participantCreator, mediaType,
                                                                                                                true,
                                                                                                                (TwoPartySession)sourceSession,
                                                                                                                loggingService);
            performer.QueueFlowMessage(command);
            NotifySessionObjectChanging(targetSession, sourceSession);
        }

        /// <summary>
        /// Blank addresses are ignored.
        /// </summary>
        internal void InviteParticipant(IFlareSession conference, string dialedOutAddress, IContact contact)
        {
            if (string.IsNullOrWhiteSpace(dialedOutAddress))
            {
                return;
            }
            // The invitee is attached to the conference's proxy and set to New.
            IParticipant participantToAdd = ((AacConference)conference).AddParticipantToBeAdded(dialedOutAddress, contact);
            ((Participant)participantToAdd).SessionProxy = ((FlareSession)conference).Proxy;
            participantToAdd.ParticipationState = ParticipationState.New;

            List<IParticipant> list = new List<IParticipant>() { participantToAdd };
            // Announced as entered before the AddConferenceParticipantCommand is queued, so it
            // shows in participant lists while the add is still pending.
            NotifyConferenceParticipantsEntered(conference, list);
            FlowMessage command = new AddConferenceParticipantCommand(this, this, conference, participantToAdd, loggingService);
            performer.QueueFlowMessage(command);
        }

        /**
         *need to be called in test framework
         */
        public void InjectConcreteSession(IFlareSession session)
        {
            // Stores the session under its current connection id, with no state change and no
            // event.
            performer.StoreSessionAgainstId(session.ConnectionId, session);
        }

#region should not be here

        /// <summary>
        /// Acts only for the local user, and only when IsParticipantAudioMuted is among the changed
        /// properties.
        /// </summary>
        private void ApplyMute(ConferenceParticipantEventArgs evt)
        {
            if(!evt.Participant.IsLocalUser)
            {
                return;
            }

            if (evt.ModifiedProperties.Contains(ConferenceParticipantProperties.IsParticipantAudioMuted))
            {
                // If the conference now shows the local user muted while the session is not,
                // Mute(false) is called on the session.
                if (evt.Participant.IsParticipantAudioMuted && !evt.Session.IsAudioMuted)
                {
                    evt.Session.Mute(false);
                }
                else if (evt.Session.IsLectureModeOn && !evt.Session.IsAudioMuted && !evt.Participant.IsModerator && !evt.Participant.IsPresenter)
                {
                    //this happens when someone else changes me from audio muted to audio un-muted 
                    //need to cancel remote mute request like this ( and this is less disruptive to UI than remote mute enum )
                    loggingService.Write(TraceEventType.Information, "Trying to apply the local mute when the audioMute property of the ConferenceParticipantUpdateEvent is false");

                    // In lecture mode, an unmuted session whose local user is neither moderator
                    // nor presenter also gets Mute(false), unless AudioMute changed in the same
                    // update.
                    if (evt.ModifiedProperties.Contains(ConferenceParticipantProperties.AudioMute) && evt.Session.IsLectureModeOn)
                    {
                        return;
                    }
                    
                    evt.Session.Mute(false);
                }
            }
        }
#endregion

        /// <summary>
        /// Returns the performer's collection as it gives it.
        /// </summary>
        public ICollection<IFlareSession> GetActiveSessions()
        {
            return performer.GetActiveSessions();
        }
    }
}
