/*
 * Keeps the call and conference sessions that the engine knows about, turns each message from the
 * engine into session state changes, and builds the requests this client sends back. A session
 * first waits in pendingRequests under the id of the request that created it. When a successful
 * CreateSessionResponse arrives, MoveSession moves it into activeSessions under the engine's
 * connection id. ReceivedMessageEventHandler passes every engine message to ProcessMessage, which
 * picks a Handle overload by message type. Many handlers first offer the message to the queued
 * FlowMessage commands in flowMessages and fall back to direct handling only when no command
 * claims it. State changes and notifications go through the owning SessionService, and
 * dictionaryLock guards the two session dictionaries in most methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Flare.AggregatedContactsService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.LoginService.Enums;
using Flare.LoginService.Interfaces;
using Flare.OnexPService.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service;
using Flare.SessionService.Service.Commands;
using Flare.SessionService.Service.Handlers;
using Microsoft.Practices.ServiceLocation;
using SparkManager;
using FlarePolicy;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;
using Flare.Framework.Models;
namespace Flare.SessionService
{
    /// <summary>
    /// There is one instance per SessionService. Field initializers and the constructor resolve the
    /// logger, the login service and the engine through ServiceLocator.Current, so the container
    /// must be configured before an instance is created.
    /// </summary>
    public class SessionPerformer
    {
        #region variables

        /// <summary>
        /// Resolved once, when the instance is built, and shared by every handler for trace output.
        /// </summary>
        private readonly ILogger logger = ServiceLocator.Current.GetInstance<ILogger>();        
        /// <summary>
        /// Holds a request id paired with its request message and session until the matching
        /// response arrives. StoreSessionAgainstRequestId throws on a duplicate id, while
        /// AddPendingRequest silently keeps the first entry.
        /// </summary>
        private readonly Dictionary<int, PendingRequest> pendingRequests = new Dictionary<int, PendingRequest>(); //reqid -> session
        /// <summary>
        /// Holds one session per engine connection id. The promote methods swap a different session
        /// object in under the same key, so the connection id stays fixed while the session's
        /// concrete type changes.
        /// </summary>
        private readonly Dictionary<int, IFlareSession> activeSessions = new Dictionary<int, IFlareSession>();//connectionid -> session
        /// <summary>
        /// Marks a connection or conference id that has no value. The hold and unhold response
        /// handlers skip the session lookup for it, the SessionEndedEvent handler stops early on
        /// it, and IncomingConferenceEvent passes it to the new conference.
        /// </summary>
        private const int CONNECTION_ID_UNSET = -1;
        private readonly SessionService service;
        private readonly ILoginService loginService = ServiceLocator.Current.GetInstance<ILoginService>();
        /// <summary>
        /// Guards pendingRequests and activeSessions. The request senders also hold it across
        /// SendMessage and the store, so a response handled on another thread cannot look up a
        /// request id before it has been recorded.
        /// </summary>
        private readonly object dictionaryLock = new object();
        /// <summary>
        /// Serialises reads and writes of dialingRulesEnabled, which is read each time a
        /// create-session request is built.
        /// </summary>
        private readonly object dialingRulesEnabledLock = new object();
        /// <summary>
        /// Maps request ids to the FlowMessage command that owns them.
        /// FlowMessageUpdateEventHandler is the only place that changes it, and one command can sit
        /// under more than one request id at once.
        /// </summary>
        private readonly Dictionary<int, FlowMessage> flowMessages; //reqid -> flowmessage
        /// <summary>
        /// The pattern is not anchored, so IsMatch succeeds as soon as any one character of the
        /// input is a digit, star or pound.
        /// </summary>
        private readonly Regex allowedDTMFCharacters=new Regex("[#*0-9]");
        private bool dialingRulesEnabled;

        /// <summary>
        /// Left null until first read through the ProxyManager property, which resolves it from the
        /// service locator.
        /// </summary>
        private ISessionProxyManager proxyManager;
        private IAdapterService adapterService;
        /// <summary>
        /// Resolved in the constructor; every outgoing request goes through it, and its
        /// MessageReceived event is the only way messages reach ProcessMessage.
        /// </summary>
        private readonly IEngine engine;
        private IAggregatedContactsService aggregatedContactsService;

        #endregion

        #region ctor
        /// <summary>
        /// Wires this instance to the engine. After the constructor returns, every engine message
        /// is dispatched through ReceivedMessageEventHandler to ProcessMessage.
        /// </summary>
        public SessionPerformer(SessionService service)
        {
            this.service = service;
            flowMessages = new Dictionary<int, FlowMessage>();
            // The engine comes from the Unity container, while the other services use the plain
            // ServiceLocator lookup.
            engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();
            engine.MessageReceived += ReceivedMessageEventHandler;
        }
        #endregion
        #region Properties

         /// <summary>
         /// Assigning an adapter subscribes to its ServiceChanged event. The value must not be
         /// null, because the setter dereferences it straight away.
         /// </summary>
         public IAdapterService AdapterService
        {

            get
            {
                return adapterService;
            }
            set
            {
                adapterService = value;
                // Removing the handler before adding it means that assigning the same adapter
                // twice still leaves only one subscription.
                adapterService.ServiceChanged -= ServiceChangedEventHandler;
                adapterService.ServiceChanged += ServiceChangedEventHandler;
            }

        }

         /// <summary>
         /// Each time the adapter reports a change, the contact service used for caller lookups is
         /// refreshed from adapterService.ContactService.
         /// </summary>
         private void ServiceChangedEventHandler(object sender, EventArgs e)
         {
             AggregatedContactsService = adapterService.ContactService;
         }


         /// <summary>
         /// Resolved lazily and cached in proxyManager. The resolved instance is cast to
         /// SessionProxyManager, so any other registered implementation of the interface would make
         /// this getter throw InvalidCastException.
         /// </summary>
         private ISessionProxyManager ProxyManager
        {
            get
            {
                return proxyManager ?? (proxyManager = (SessionProxyManager)ServiceLocator.Current.GetInstance<ISessionProxyManager>());
            }
        }

         /// <summary>
         /// Read by RequestStartSession to fill applyDialingRules on every outgoing call; the
         /// voicemail request ignores it.
         /// </summary>
         public bool DialingRulesEnabled
         {
             get
             {
                 lock (dialingRulesEnabledLock)
                 {
                     return dialingRulesEnabled;
                 }
             }
             set
             {
                 lock (dialingRulesEnabledLock)
                 {
                     dialingRulesEnabled = value;
                 }
             }
         }


         /// <summary>
         /// The incoming session and incoming conference handlers call GetContact on this service,
         /// so it must be set, directly or through ServiceChangedEventHandler, before such events
         /// arrive.
         /// </summary>
         public IAggregatedContactsService AggregatedContactsService { get { return aggregatedContactsService; } set { aggregatedContactsService = value; } }

         /// <summary>
         /// Counts only sessions that have a connection id; sessions still waiting in
         /// pendingRequests are not included.
         /// </summary>
         public int NumberOfActiveSessions
         {
             get
             {
                 lock (dictionaryLock)
                 {
                     return activeSessions.Count;
                 }
             }
         }

         #endregion

        #region Session Manipulation

         /// <summary>
         /// The returned ValueCollection is a view over the dictionary, so it reflects later adds
         /// and removes. The lock covers only obtaining it, not later enumeration by the caller.
         /// </summary>
         internal ICollection<IFlareSession> GetActiveSessions()
         {
             lock (dictionaryLock)
             {
                 return activeSessions.Values;
             }
         }


         /// <summary>
         /// Runs on whichever thread the engine raises MessageReceived on, and handles each message
         /// entirely on that thread.
         /// </summary>
         private void ReceivedMessageEventHandler(object sender, ReceivedEventArgs e)
        {
            ProcessMessage(e.msg);
        }

        /// <summary>
        /// Keeps flowMessages in step with the request ids a command is using, as reported through
        /// the command's FlowMessageUpdateEvent. For example, a command stored under id 10 that
        /// reports UpdateWithNewRequestId with PreviousRequestId 10 and reqId 11 ends up only under
        /// 11.
        /// </summary>
        public void FlowMessageUpdateEventHandler(int reqId, FlowMessage msgFlow, FlowMessageUpdateType flowMessageUpdateType)
        {
            switch (flowMessageUpdateType)
            {
                case FlowMessageUpdateType.AssociateWithNewRequestId:

                    // An id that is already present keeps its existing command, so a repeated
                    // association is ignored.
                    if (!flowMessages.ContainsKey(reqId))
                    {
                        flowMessages.Add(reqId, msgFlow);
                    }

                    break;
                case FlowMessageUpdateType.UpdateWithNewRequestId:

                    // The command is re-keyed only when its previous id is still registered. The
                    // Add then requires that reqId is not already a key, or it throws.
                    if (flowMessages.ContainsKey(msgFlow.PreviousRequestId))
                    {
                        flowMessages.Remove(msgFlow.PreviousRequestId);
                        flowMessages.Add(reqId, msgFlow);
                    }

                    break;
                case FlowMessageUpdateType.UnassociateWithOldRequestId:

                    // Does nothing when reqId is not registered, so a repeated unassociate has no
                    // effect.
                    if (flowMessages.ContainsKey(reqId))
                    {
                        flowMessages.Remove(reqId);
                        // The handler is detached only once no other key still maps to this
                        // command, because one command can own several request ids at a time.
                        if (!flowMessages.ContainsValue(msgFlow))
                            msgFlow.FlowMessageUpdateEvent -= FlowMessageUpdateEventHandler;

                        logger.Write(TraceEventType.Information, "Queued Flow Message Request Item count={0}", flowMessages.Count);
                    }

                    break;
            }
        }


        /// <summary>
        /// Moves a session from pendingRequests to activeSessions once the engine has given it a
        /// connection id. For example, a session under request 42 ends up under connection 7 with
        /// ConnectionId set to 7. It returns null when the request id is not pending, and the
        /// CreateSessionResponse handler takes that null to mean the response belongs to a session
        /// that is already active.
        /// </summary>
        internal IFlareSession MoveSession(int requestId, int connectionId)
        {
            lock (dictionaryLock)
            {
                if (!pendingRequests.ContainsKey(requestId))
                {
                    return null;
                }
                var session = pendingRequests[requestId].Session;
                // The connection id is written onto the session before it is stored, so lookups
                // through activeSessions and through the session itself agree.
                session.ConnectionId = connectionId;
                // Add throws if another session already holds this connection id, and in that case
                // the pending entry is left in place.
                activeSessions.Add(connectionId, session);

                pendingRequests.Remove(requestId);
                logger.Write(TraceEventType.Information, String.Format("Moved session from {0} to {1}", requestId, connectionId));
                return session;
            }
        }


        /// <summary>
        /// Returns the session that waited for requestId and drops the entry, or logs a warning and
        /// returns null when there is no such entry. Its callers use the result to decide whether
        /// there is a session whose state must change.
        /// </summary>
        internal IFlareSession RemoveSessionFromRequestList(int requestId)
        {
            lock (dictionaryLock)
            {
                if (!pendingRequests.ContainsKey(requestId))
                {
                    logger.Write(TraceEventType.Warning, "RequestId not found Id={0}", requestId);
                    return null;
                }
                var session = pendingRequests[requestId].Session;

                pendingRequests.Remove(requestId);
                logger.Write(TraceEventType.Information, String.Format("Removed session from pending list with reqId={0} session connectionId={1}", requestId, session.ConnectionId));
                return session;
            }
        }

        /// <summary>
        /// Returns the removed session, or null with a warning when the connection id is unknown.
        /// The warning and the info log both show the remaining active and flow message counts.
        /// </summary>
        internal IFlareSession RemoveSession(int connectionId)
        {
            lock (dictionaryLock)
            {
                if (!activeSessions.ContainsKey(connectionId))
                {
                    logger.Write(TraceEventType.Warning, String.Format("Session not found connectionId={0}, activeSessionCount={1}, flowMessageCount={2}", connectionId, activeSessions.Count, flowMessages.Count));
                    return null;
                }
                var session = activeSessions[connectionId];
                activeSessions.Remove(connectionId);
                logger.Write(TraceEventType.Information, String.Format("Removed session from active list with connectionId={0}, activeSessionCount={1}, flowMessageCount={2}", connectionId, activeSessions.Count, flowMessages.Count));
                return session;

            }
        }

        /// <summary>
        /// Empties both session dictionaries at once. Queued commands in flowMessages are left as
        /// they are.
        /// </summary>
        internal void ClearSessionsCache()
        {
            activeSessions.Clear();
            pendingRequests.Clear();
            logger.Write(TraceEventType.Information, "Cleared all session from active and pending lists");
        }

        /// <summary>
        /// Returns null when the connection id is not active, because TryGetValue leaves the out
        /// value at its default.
        /// </summary>
        internal IFlareSession GetSessionFromConnectionId(int connectionId)
        {
            IFlareSession session;
            activeSessions.TryGetValue(connectionId, out session);
            return session;
        }

        /// <summary>
        /// Scans the queued commands in dictionary order and returns the target conference of the
        /// first promote or merge command that applies to conferenceId. It returns null when no
        /// such command matches.
        /// </summary>
        internal IFlareSession GetTargetConferenceInPromote(int conferenceId)
        {
            foreach (FlowMessage msgFlow in flowMessages.Values)
            {
                if (msgFlow is PromoteP2PToConferenceCommand)
                {
                    if ((msgFlow as PromoteP2PToConferenceCommand).IsApplicableToSession(conferenceId))
                    {
                        return (msgFlow as PromoteP2PToConferenceCommand).TargetConference;
                    }
                }
                else if (msgFlow is MergeP2PToP2PCommand)
                {
                    if ((msgFlow as MergeP2PToP2PCommand).IsApplicableToSession(conferenceId))
                    {
                        return (msgFlow as MergeP2PToP2PCommand).TargetConference;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns false as soon as any active AacConference already uses the label, and true
        /// otherwise, including when there are no sessions. For example, with a conference labelled
        /// "A" active, asking about "A" gives false and asking about "B" gives true.
        /// </summary>
        internal bool IsValidConferenceLabelValue(string confLabelValue)
        {
            foreach (IFlareSession session in activeSessions.Values)
            {
                if (session is AacConference)
                {
                    if ((session as AacConference).ConferenceLabel.Equals(confLabelValue))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Does a linear scan of the active sessions and matches only sessions that implement
        /// IAacConference with an equal ConferenceId. It returns null and logs a warning when
        /// nothing matches.
        /// </summary>
        internal IFlareSession GetSessionFromConferenceId(int conferenceId)
        {
            lock (dictionaryLock)
            {
                IFlareSession conference = null;
                foreach (IFlareSession session in activeSessions.Values)
                {
                    if (session is IAacConference && ((IAacConference)session).ConferenceId == conferenceId)
                    {
                        logger.Write(TraceEventType.Information, "Conference found.  conferenceId={0}", conferenceId);
                        return session;
                    }
                }
                logger.Write(TraceEventType.Warning, "Conference not found.  conferenceId={0}", conferenceId);
                return conference;
            }
        }

        /// <summary>
        /// Finds the transfer mediator that is waiting for a new connection. Only sessions with
        /// IsTransferPending are checked, and each one must be a FlareSession because the mediator
        /// is read through that cast.
        /// </summary>
        internal SessionTransferMediator GetTransferMediatorForConnectionId(int connectionId)
        {
            foreach (var session in activeSessions.Values)
            {
                if (session.IsTransferPending)
                {
                    var mediator = ((FlareSession)session).TransferMediator;
                    if (mediator.IsTransferTargetSession(connectionId))
                    {
                        return mediator;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a conference that is still waiting for its creating request's response. The
        /// ConferenceEndedEvent handler uses it when the conference has not reached activeSessions
        /// yet.
        /// </summary>
        private PendingRequest GetPendingRequestByConferenceId(int conferenceId)
        {
            lock (dictionaryLock)
            {
                foreach (PendingRequest pendReq in pendingRequests.Values)
                {
                    if (pendReq.Session is IAacConference && ((IAacConference)pendReq.Session).ConferenceId == conferenceId)
                    {
                        logger.Write(TraceEventType.Information, "Conference found.  conferenceId={0}", conferenceId);
                        return pendReq;
                    }
                }
                logger.Write(TraceEventType.Warning, "Conference not found.  conferenceId={0}", conferenceId);
                return null;
            }
        }


        /// <summary>
        /// Compares exact runtime types, so a request whose type derives from requestType is not
        /// counted.
        /// </summary>
        internal int GetNumberOfPendingRequestType(Type requestType)
            {
                int count = 0;
                foreach (PendingRequest pendReq in pendingRequests.Values)
                {
                    if (pendReq.RequestMsg.GetType() == requestType)
                    {
                        count++;
                    }
                }
                return count;
            }

        /// <summary>
        /// Counts queued commands of exactly commandType. A command stored under several request
        /// ids is counted once for each id.
        /// </summary>
        internal int GetNumberOfActiveCommands(Type commandType)
        {
            int count = 0;
            foreach (FlowMessage flowMsg in flowMessages.Values)
            {
                if (flowMsg.GetType() == commandType)
                {
                    count++;
                }
            }

            return count;
        }
        #endregion Session Manipulation

        #region Session Storage
        /// <summary>
        /// Dictionary.Add throws ArgumentException if requestId is already pending, so each request
        /// id can be stored only once until it is removed.
        /// </summary>
        internal void StoreSessionAgainstRequestId(int requestId, IFlareSession session, BaseRequest reqMsg)
        {
            lock (dictionaryLock)
            {
                pendingRequests.Add(requestId, new PendingRequest(reqMsg, session));
                logger.Write(TraceEventType.Information, String.Format("Added session to pending list with reqId={0}", requestId));
            }
        }


        /// <summary>
        /// Also used for inbound sessions and conferences, which skip the pending stage because
        /// their connection id is known from the first event.
        /// </summary>
        internal void StoreSessionAgainstId(int connectionId, IFlareSession session)
        {
            lock (dictionaryLock)
            {
                activeSessions.Add(connectionId, session);
                logger.Write(TraceEventType.Information, String.Format("Added session to active list with connectionId={0}", connectionId));
            }

        }

        #endregion Session Storage

        #region Session creation

        /// <summary>
        /// Replaces the two-party session under its connection id with the new conference. The
        /// conference takes the old session's state first, then the service is told about the
        /// promotion, so it already sees the conference in activeSessions.
        /// </summary>
        internal void PromoteSessionToAACConference(int connectionId, IAacConference conference, IFlareSession session)
        {
            conference.CurrentState = session.CurrentState;
            activeSessions[connectionId] = conference;
            service.ProcessPromoteP2PToConference(conference, session);
        }

        /// <summary>
        /// Does the same swap as the AAC promotion but under dictionaryLock, and does not notify
        /// the service.
        /// </summary>
        internal void PromoteSessionToCMConference(int connectionId, ICMConference cmConference, IFlareSession session)
        {
            lock (dictionaryLock)
            {
                cmConference.CurrentState = session.CurrentState;
                activeSessions[connectionId] = cmConference;
            }
        }
       
        /// <summary>
        /// This overload puts a two-party session in place of the existing one, copying the old
        /// session's state under the lock.
        /// </summary>
        internal void PromoteSessionToCMConference(int connectionId, ITwoPartySession p2pSession, IFlareSession session)
        {
            lock (dictionaryLock)
            {
                p2pSession.CurrentState = session.CurrentState;
                activeSessions[connectionId] = p2pSession;
            }
        }
        
        #endregion Session creation
   
        #region Process incoming Message

        /// <summary>
        /// Picks the handler by message type. In the if/else chain the first type test that matches
        /// wins, and `is` also matches derived types. Any other message that derives from
        /// BaseResponse goes to ProcessResponse, and every other message is dropped.
        /// </summary>
        private void ProcessMessage(BaseMessage sparkMessage)
        {
            // This check stands outside the else-if chain, so a capabilities update is always
            // checked here and then still goes through the chain below.
            if (sparkMessage is CapabilitiesUpdatedEvent)
            {
                CapabilitiesUpdatedEvent capabilities = sparkMessage as CapabilitiesUpdatedEvent;
                // A blank short-form id in the event keeps the value the service already has.
                if (!string.IsNullOrWhiteSpace(capabilities.shortFormUserID))
                {
                    service.ShortFormLocalUserId = capabilities.shortFormUserID;
                }
                
           }

            if (sparkMessage is FailedEvent)
            {
                LogMessage(sparkMessage);
                Handle((FailedEvent)sparkMessage);
            }

            else if (sparkMessage is CreateSessionResponse)
            {
                LogMessage(sparkMessage);
                Handle((CreateSessionResponse)sparkMessage);
            }
            else if (sparkMessage is AcceptSessionResponse)
            {
                LogMessage(sparkMessage);
                //No need to handle anything as we will get a SessionUpdatedEvent
            }
            else if (sparkMessage is DenySessionResponse)
            {                
                LogMessage(sparkMessage);
                Handle((DenySessionResponse)sparkMessage);
            }
            else if (sparkMessage is HoldSessionResponse)
            {
                LogMessage(sparkMessage);
                Handle((HoldSessionResponse) sparkMessage);
            }
            else if (sparkMessage is UnholdSessionResponse)
            {
                LogMessage(sparkMessage);
                Handle((UnholdSessionResponse) sparkMessage);
            }
            else if (sparkMessage is EndSessionResponse)
            {
                LogMessage(sparkMessage);
                Handle((EndSessionResponse)sparkMessage);

            }
            else if (sparkMessage is EstablishedEvent)
            {
                LogMessage(sparkMessage);
                Handle((EstablishedEvent)sparkMessage);
            }
            else if (sparkMessage is SessionEndedEvent)
            {
                LogMessage(sparkMessage);
                Handle((SessionEndedEvent)sparkMessage);
            }
            else if (sparkMessage is CallBeingTransferredEvent)
            {
                LogMessage(sparkMessage);
                Handle((CallBeingTransferredEvent)sparkMessage);
            }
            else if (sparkMessage is SessionCreatedEvent)
            {
                LogMessage(sparkMessage);
                Handle((SessionCreatedEvent)sparkMessage);
            }
            else if (sparkMessage is SessionDeniedEvent)
            {
                LogMessage(sparkMessage);
                Handle((SessionDeniedEvent)sparkMessage);
            }
            else if (sparkMessage is JoinFailedEvent)
            {
                LogMessage(sparkMessage);
                Handle((JoinFailedEvent)sparkMessage);
            }
            else if (sparkMessage is IncomingSessionEvent)
            {
                LogMessage(sparkMessage);
                Handle((IncomingSessionEvent)sparkMessage);
            }
            else if (sparkMessage is SessionUpdatedEvent)
            {
                LogMessage(sparkMessage);
                Handle((SessionUpdatedEvent)sparkMessage);

            }
            else if (sparkMessage is HeldEvent)
            {
                LogMessage(sparkMessage);
                Handle((HeldEvent)sparkMessage);
            }
            else if (sparkMessage is UnheldEvent)
            {
                LogMessage(sparkMessage);
                Handle((UnheldEvent)sparkMessage);
            }
            else if (sparkMessage is SendDTMFResponse)
            {
                LogMessage(sparkMessage);
                SendDTMFResponse resp = (SendDTMFResponse)sparkMessage;
                // Releases the pending entry that RequestPressDigit stored for this DTMF request;
                // the response's status is not checked.
                RemoveSessionFromRequestList(resp.requestId);
            }
            else if (sparkMessage is MuteStateEvent)
            {
                LogMessage(sparkMessage);
                Handle((MuteStateEvent)sparkMessage);
            }
            else if (sparkMessage is MuteAdaptorResponse)
            {
                LogMessage(sparkMessage);
            }
            else if (sparkMessage is CreateConferenceResponse)
            {
                LogMessage(sparkMessage);
                // Responses to requests that FlowMessage commands sent are routed by request id to
                // the command that owns them, through FlowMessageHandleResponse.
                FlowMessageHandleResponse((BaseResponse)sparkMessage);
            }
            else if (sparkMessage is ConferenceCreatedEvent)
            {
                LogMessage(sparkMessage);
                Handle((ConferenceCreatedEvent)sparkMessage);
            }

            else if (sparkMessage is IncomingConferenceEvent)
            {
                LogMessage(sparkMessage);
                Handle((IncomingConferenceEvent)sparkMessage);
            }

            else if (sparkMessage is ChangeParticipantTypeResponse)
            {
                LogMessage(sparkMessage);
                FlowMessageHandleResponse((BaseResponse)sparkMessage);
            }
            
            else if (sparkMessage is AcceptConferenceResponse)
            {
                LogMessage(sparkMessage);
                FlowMessageHandleResponse((BaseResponse)sparkMessage);
                //No need to handle anything as we will get a ConferenceCreatedEvent
            }
            else if (sparkMessage is DenyConferenceResponse)
            {
                LogMessage(sparkMessage);
                Handle((DenyConferenceResponse)sparkMessage);
            }
            else if (sparkMessage is ConferenceDeniedEvent)
            {
                LogMessage(sparkMessage);
                Handle((ConferenceDeniedEvent)sparkMessage);
            }
            else if (sparkMessage is ChangeConferenceAttributeResponse)
            {
                LogMessage(sparkMessage);
                FlowMessageHandleResponse((BaseResponse)sparkMessage);
            }
            else if (sparkMessage is MuteParticipantResponse)
            {
                LogMessage(sparkMessage);
                FlowMessageHandleResponse((BaseResponse)sparkMessage);
            }
            else if (sparkMessage is DropParticipantResponse)
            {
                LogMessage(sparkMessage);
                FlowMessageHandleResponse((BaseResponse)sparkMessage);
            }
            else if (sparkMessage is EndConferenceResponse)
            {
                LogMessage(sparkMessage);
                FlowMessageHandleResponse((BaseResponse)sparkMessage);
            }
            else if (sparkMessage is ConferenceEndedEvent)
            {
                LogMessage(sparkMessage);
                Handle((ConferenceEndedEvent)sparkMessage);
            }
            else if (sparkMessage is ConferenceUpdatedEvent)
            {
                LogMessage(sparkMessage);
                Handle((ConferenceUpdatedEvent)sparkMessage);
            }
            else if (sparkMessage is ConferenceResumedEvent)
            {
                LogMessage(sparkMessage);
                Handle((ConferenceResumedEvent)sparkMessage);
            }
            else if (sparkMessage is AddParticipantResponse)
            {
                LogMessage(sparkMessage);
                FlowMessageHandleResponse((BaseResponse) sparkMessage);
            }
            else if (sparkMessage is ConferenceParticipantEnteredEvent)
            {
                LogMessage(sparkMessage);
                Handle((ConferenceParticipantEnteredEvent)sparkMessage);
            }
            else if (sparkMessage is ConferenceParticipantUpdatedEvent)
            {
                LogMessage(sparkMessage);
                Handle((ConferenceParticipantUpdatedEvent)sparkMessage);
            }

            else if (sparkMessage is ConferenceParticipantExitedEvent)
            {
                LogMessage(sparkMessage);
                Handle((ConferenceParticipantExitedEvent)sparkMessage);
            }
            else if (sparkMessage is ActiveTalkerIdEvent)
            {
                LogMessage(sparkMessage);
                Handle((ActiveTalkerIdEvent) sparkMessage);
            }

            else if (sparkMessage is MoveSessionToConferenceResponse)
            {
                LogMessage(sparkMessage);
                FlowMessageHandleResponse((BaseResponse)sparkMessage);
            }

            else if (sparkMessage is TransferSessionResponse)
            {
                LogMessage(sparkMessage);
                FlowMessageHandleResponse((BaseResponse)sparkMessage);
            }
            else if (sparkMessage is MuteConferenceResponse || sparkMessage is HoldParticipantResponse ||
                sparkMessage is MoveParticipantResponse)
            {
                // These three response types are only checked for failure. RESPONSE_SUCCESS and
                // CM_BUILD_RESOURCES_READY both count as success, and anything else is logged as
                // an error.
                BaseResponse response = (BaseResponse)sparkMessage;
                ReturnCode statusCode = (ReturnCode)response.statusCode;
                if (statusCode != ReturnCode.RESPONSE_SUCCESS && statusCode != ReturnCode.CM_BUILD_RESOURCES_READY)
                {
                    logger.Write(TraceEventType.Error, String.Format("Response '{0}' failed with code '{1}'", sparkMessage, statusCode));
                }                
            }
            else if (sparkMessage is SessionMediaVideoActivityEvent)
            {
                Handle((SessionMediaVideoActivityEvent)sparkMessage);
            }
            #region Media Metric Handling
            else if (sparkMessage is MediaMetricEvent)
            {
                Handle((MediaMetricEvent)sparkMessage);
            }
            else if (sparkMessage is StartMetricMonitorResponse)
            {
                FlowMessageHandleResponse((BaseResponse)sparkMessage);
            }
            else if (sparkMessage is EndMetricMonitorResponse)
            {
                FlowMessageHandleResponse((BaseResponse)sparkMessage);
            }
            #endregion
            else
            {
                // Responses that match none of the branches above, such as the conference hold and
                // resume responses, are matched against pendingRequests.
                if (sparkMessage is BaseResponse)
                {
                    ProcessResponse(sparkMessage as BaseResponse);
                
                }
            }

        }
        #region FlowMessage related
        /// <summary>
        /// A response whose request id is not a key in flowMessages is ignored.
        /// </summary>
        private void FlowMessageHandleResponse(BaseResponse sparkResponse)
        {
            FlowMessage flowMessage = null;
            if (flowMessages.TryGetValue(sparkResponse.requestId, out flowMessage))
            {
                flowMessage.HandleResponse(sparkResponse);
            }
        }
       
        /// <summary>
        /// Offers the message to each queued command in turn and reports whether any of them
        /// claimed it. With allowMultipleHandlers false, it stops at the first command that returns
        /// true; with true, every command gets the message.
        /// </summary>
        private bool FlowMessagesHandleEvent(BaseMessage sparkMessage, bool allowMultipleHandlers)
        {
            bool hadHandler = false;
            // The loop runs over a copy, so it is unaffected if flowMessages changes during a
            // HandleEvent call; changing a Dictionary while enumerating it throws.
            var flowMsgsClone = new List<FlowMessage>(flowMessages.Values);
            foreach (var flowMsg in flowMsgsClone)
            {
                if (flowMsg.HandleEvent(sparkMessage))
                {
                    hadHandler = true;
                    if (!allowMultipleHandlers)
                    {
                        break;
                    }
                }
            }
            return hadHandler;
        }
        #endregion
        #region Event Handling
        #region FailedEvent
        /// <summary>
        /// When the conference-build capability is on, a command that claims the failure ends the
        /// handling here. Otherwise the commands are offered the event once more, and only a
        /// two-party session with a pending transfer is then ended directly.
        /// </summary>
        private void Handle(FailedEvent failedEvent)
        {
            // The capability manager is resolved from the container on each message, not cached.
            var capabilityManager = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IFlareCapabilityManager>();
            if (capabilityManager.CanDo(FlareCapabilityIdentifier.CONFERENCE_BUILD))
            {
                bool won = FlowMessagesHandleEvent(failedEvent, false);
                if (won)
                {
                    return;
                }
            }
            FlowMessagesHandleEvent(failedEvent, false);
            var session = GetSessionFromConnectionId(failedEvent.connectionId);
            
            //We handle failed events only for 2PartySessions  
            //AAC handled in FlowMsg.HandleEvent
            if (session != null && session is ITwoPartySession)
            {
                if (session.IsTransferPending)
                {
                    // The session is removed before the service hears of the failed transfer and
                    // before it is moved to ENDED.
                    session = RemoveSession(failedEvent.connectionId);
                    service.ProcessTransferFailedEvent((FlareSession)session);
                    service.ChangeState(session,SessionState.ENDED);
                }
            }
            
        }
        #endregion FailedEvent

        #region CreateSessionResponse
        /// <summary>
        /// Handles the engine's answer to RequestStartSession. On success the pending session is
        /// moved to its connection id and set to RINGING. If nothing was pending, an active session
        /// with that connection id gets the response's remote address. On failure the session is
        /// found in the pending list or else the active list, and driven through TERMINATING to
        /// ENDED.
        /// </summary>
        private void Handle(CreateSessionResponse response)
        {
            logger.Write(TraceEventType.Information, String.Format("Session Created with remoteAddress={0} with sessionId={1} status code={2}", response.remoteAddress, response.connectionId, response.statusCode));

            var capabilityManager = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IFlareCapabilityManager>();
            if (capabilityManager.CanDo(FlareCapabilityIdentifier.CONFERENCE_BUILD))
            {
                bool won = FlowMessagesHandleEvent(response, false);
                if (won)
                {
                    return;
                }
            }
            IFlareSession session;
            // CM_BUILD_RESOURCES_READY counts as success here, as it does in
            // LogSessionResponseFailure.
            if ((response.statusCode == (int)ReturnCode.CM_BUILD_RESOURCES_READY) || (response.statusCode == (int)ReturnCode.RESPONSE_SUCCESS))
            {
                //Move session out and update all references
                session = MoveSession(response.requestId, response.connectionId);
                if (session != null)//create
                {
                    service.ChangeState(session, SessionState.RINGING);

                    logger.Write(TraceEventType.Information, String.Format("Moved session from pending list.  Req. Id={0} net Session Id={1}",
                        response.requestId, response.connectionId));
                }
                else //transfer
                {
                    session = GetSessionFromConnectionId(response.connectionId);
                    if (session != null)
                    {
                        ((FlareSession)session).SessionRemoteAddress = response.remoteAddress;
                    }
                }
            }

            else
            {
                logger.Write(TraceEventType.Information, String.Format("Create Session Response failure.  Net connection Id={0} statusCode={1}",
                   response.connectionId, response.statusCode));
                session = RemoveSessionFromRequestList(response.requestId);

                if (session != null)
                {
                    // The two changes are made in order, so listeners see TERMINATING before
                    // ENDED.
                    service.ChangeState(session, SessionState.TERMINATING);
                    service.ChangeState(session, SessionState.ENDED);
                }
                else
                {
                    session = GetSessionFromConnectionId(response.connectionId);
                    if (session != null)
                    {
                        service.ChangeState(session, SessionState.TERMINATING);
                        service.ChangeState(session, SessionState.ENDED);
                    }
                }
            }
        }
        #endregion CreateSessionResponse

        #region EndSessionResponse
        /// <summary>
        /// Ending a session needs no action on its response; the session is ended when
        /// SessionEndedEvent arrives, so only a failure is logged here.
        /// </summary>
        private void Handle(EndSessionResponse response)
        {
            LogSessionResponseFailure(response.GetType().Name, response, response.connectionId);
        }
        #endregion EndSessionResponse

        #region DenySessionResponse
        private void Handle(DenySessionResponse response)
        {
            LogSessionResponseFailure(response.GetType().Name, response, response.connectionId);
        }
        #endregion DenySessionResponse

        #region HoldSessionResponse

        /// <summary>
        /// RequestHoldSession sets HOLDING before sending, so only a session still in HOLDING is
        /// settled here: HOLD_FAILED on a failure code and HELD on success. A session in any other
        /// state, for example one already moved on by a HeldEvent, is left alone.
        /// </summary>
        private void Handle(HoldSessionResponse response)
        {   
            bool requestFailed = LogSessionResponseFailure(response.GetType().Name, response, response.connectionId);
            int connectionId = response.connectionId;
            // A connection id of -1 skips the lookup and takes the not-found path.
            IFlareSession session = (connectionId == CONNECTION_ID_UNSET) ? null : GetSessionFromConnectionId(connectionId);

            if (session == null)
            {
                logger.Write(TraceEventType.Information, "Unable to find session for HoldSessionResponse (connectionId={0}).", connectionId);
            }
            else if (session.CurrentState == SessionState.HOLDING)
            {
                if (requestFailed)
                {
                    service.ChangeState(session, SessionState.HOLD_FAILED);
                }
                else
                {
                    service.ChangeState(session, SessionState.HELD);
                }
            }
        }

        #endregion

        #region UnholdSessionResponse

        /// <summary>
        /// Only a failure matters here. A session still in UNHOLDING goes back to HELD, while a
        /// success waits for the UnheldEvent handler to set RESUMED.
        /// </summary>
        private void Handle(UnholdSessionResponse response)
        {
            bool requestFailed = LogSessionResponseFailure(response.GetType().Name, response, response.connectionId);
            int connectionId = response.connectionId;
            IFlareSession session = (connectionId == CONNECTION_ID_UNSET) ? null : GetSessionFromConnectionId(connectionId);

            if (session == null)
            {
                logger.Write(TraceEventType.Information, "Unable to find session for UnholdSessionResponse (connectionId={0}).", connectionId);
            }
            else if (requestFailed && session.CurrentState == SessionState.UNHOLDING)
            {
                service.ChangeState(session, SessionState.HELD);
            }
        }

        #endregion

        /// <summary>
        /// Returns true and logs an error when the status is neither RESPONSE_SUCCESS nor
        /// CM_BUILD_RESOURCES_READY; the hold and unhold handlers use that result to choose the
        /// next state. The name argument is only used in the log text.
        /// </summary>
        private bool LogSessionResponseFailure(String name, BaseResponse response, int connectionId)
        {
            ReturnCode statusCode = (ReturnCode)response.statusCode;
            if (statusCode != ReturnCode.RESPONSE_SUCCESS && statusCode != ReturnCode.CM_BUILD_RESOURCES_READY)//if not success, ignore
            {
                logger.Write(TraceEventType.Error, "{0} failed (connectionId={1}, statusCode={2}).", name, connectionId, statusCode);
                return true;
            }
            return false;
        }
        #region EstablishedEvent
        /// <summary>
        /// The commands are offered the event, but the session is handled whatever they return. A
        /// found session gets IsVideo from the media type, moves to ESTABLISHED, has its far-end
        /// participant renamed if it is a two-party session, and starts media monitoring.
        /// </summary>
        private void Handle(EstablishedEvent establishedEvent)
        {
            FlowMessagesHandleEvent(establishedEvent, false);
            int connectionId = establishedEvent.connectionId;
            var session = GetSessionFromConnectionId(connectionId);            
            if (session != null)
            {
                // Both Video and AudioVideoShared count as video; every other media type sets
                // IsVideo back to false.
                if (establishedEvent.mediaType == MediaType.TYPE.AudioVideoShared || establishedEvent.mediaType == MediaType.TYPE.Video)
                {
                    session.IsVideo = true;
                }
                else
                {
                    session.IsVideo = false;
                }
                service.ChangeState(session, SessionState.ESTABLISHED);
                // The engine names the far end as the call is answered.
                if (session is ITwoPartySession && session.Participants.Count > 0)
                {
                    IParticipant remote = session.Participants[0];
                    service.ProcessSessionParticipantUpdated(session, remote, ((Participant)remote).Update(establishedEvent.remoteUserName, null));
                }
                // The metric names are joined with a pipe. A video call asks for
                // "audioMediaMetrics|videoMediaMetrics", while an audio call asks for audio
                // metrics only.
                service.RequestStartMediaMonitoring(session.IsVideo ? "audioMediaMetrics|videoMediaMetrics" : "audioMediaMetrics");
                ((FlareSession)session).ProcessEstablishedEvent();                
            }
            else
            {
                logger.Write(TraceEventType.Information, String.Format("Unable to find matching session. Net Session Id={0}", connectionId));
            }

        }
        #endregion EstablishedEvent

        #region SessionMediaVideoActivityEvent
        /// <summary>
        /// Event for when media change activity happens for a session
        /// </summary>
        /// <param name="mediaEvent"></param>
        private void Handle(SessionMediaVideoActivityEvent mediaEvent)
        {
            // Unclaimed media activity is sent to the session it belongs to. A positive
            // conferenceId picks the lookup by conference, and otherwise the connection id is
            // used; a zero or negative conference id falls back to the connection.
            bool won = FlowMessagesHandleEvent(mediaEvent, false);
            if (won)
            {
                return;
            }
            IFlareSession session = null;
            if (mediaEvent.conferenceId > 0)
            {
                session = GetSessionFromConferenceId(mediaEvent.conferenceId);
            }
            else
            {
                session = GetSessionFromConnectionId(mediaEvent.connectionId);
            }
            if (session != null)
            {
                service.ProcessMediaVideoActivityEvent((FlareSession)session, mediaEvent);
            }
        }
        #endregion

        #region SessionEndedEvent
        /// <summary>
        /// Ends a two-party session or CM conference. Commands may claim the event first when the
        /// conference-build capability is on. A known session that is still active and has no merge
        /// pending then triggers a reset, and the commands get a second pass. Only then is the
        /// session removed, any pending transfer reported as failed, a merge proxy link cleared and
        /// the state set to ENDED.
        /// </summary>
        private void Handle(SessionEndedEvent sessionEndedEvent)
        {
            var capabilityManager = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IFlareCapabilityManager>();
            if (capabilityManager.CanDo(FlareCapabilityIdentifier.CONFERENCE_BUILD))
            {
                bool won = FlowMessagesHandleEvent(sessionEndedEvent, false);

                if (won)
                {
                    return;
                }
            }
            var sessionForReset = GetSessionFromConnectionId(sessionEndedEvent.connectionId);
            logger.Write(TraceEventType.Information, String.Format("End session event for id={0}", sessionEndedEvent.connectionId));
            if (sessionForReset != null && this.activeSessions.ContainsKey(sessionForReset.ConnectionId) && !sessionForReset.IsMergePending)
            {
                if (!(this.activeSessions.Count > 0))
                {
                    service.RequestEndMediaMonitoring(sessionForReset.IsVideo ? "audioMediaMetrics|videoMediaMetrics" : "audioMediaMetrics");
                }
                // The reset is raised before the session is removed from activeSessions.
                service.OnReset(EventArgs.Empty);
            }
            bool won2 = FlowMessagesHandleEvent(sessionEndedEvent, false); //run through flow messages again as we need to cascade the session ended event down
            if (won2)
            {
                return;
            }
            
            int connectionId = sessionEndedEvent.connectionId;

            // An unset connection id cannot name an active session, so handling stops after the
            // reset and the command passes.
            if (connectionId == CONNECTION_ID_UNSET)
            {
                return;
            }
            var session = sessionForReset;
            if (session != null && (session is ITwoPartySession || session is ICMConference))
            {
                // The session is taken out of activeSessions before its transfer and merge state
                // is examined and before listeners are told it ended.
                session = RemoveSession(connectionId);
                
                if (session.IsTransferPending)
                {
                    service.ProcessTransferFailedEvent((FlareSession)session);
                }

                // A session ending during a merge drops its proxy's TargetSession, so the proxy no
                // longer points at it.
                if (session.Proxy != null && session.IsMergePending) 
                {
                    ((SessionProxy)session.Proxy).TargetSession = null;
                }
                
                // Both the state machine state and CallState are set to ENDED.
                service.ChangeState(session, SessionState.ENDED);
                session.CallState = SessionState.ENDED;
            }
            else
            {
                logger.Write(TraceEventType.Information, String.Format("Unable to find matching session.  Net Session Id={0}", connectionId));
            }

        }
        #endregion SessionEndedEvent

        #region CallBeingTransferredEvent

        /// <summary>
        /// Only a session found by connection id is prepared for transfer. The FlareSession cast
        /// means any active session here must be of that type.
        /// </summary>
        private void Handle(CallBeingTransferredEvent callBeingTransferredEventData)
        {            
             var session =(FlareSession) GetSessionFromConnectionId(callBeingTransferredEventData.connectionId);
             if (session != null)
             {
                 if (callBeingTransferredEventData.isConferenceRelated)
                 {
                     new CallBeingTransferredHandler(session, callBeingTransferredEventData.isConferenceRelated);
                 }
                 service.ReadySessionForTransfer(session, callBeingTransferredEventData);
             }
        }
        #endregion

        #region SessionCreatedEvent

        /// <summary>
        /// While login is in progress, new sessions are ignored and only logged. Otherwise an
        /// unknown connection id is matched first against a pending transfer, whose mediator takes
        /// the new session, and a new session is created only when no transfer is waiting. A
        /// connection id that is already active changes nothing.
        /// </summary>
        private void Handle(SessionCreatedEvent sessionCreatedEvent)
        {
            if (loginService.CurrentState == LoginState.Logging)
            {
                logger.Write(TraceEventType.Warning, "LoginState=={0}. Did not process new session. ConnectionId={1} ConferenceId={2}", loginService.CurrentState, sessionCreatedEvent.connectionId, sessionCreatedEvent.conferenceId);
                return;
            }
            var capabilityManager = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IFlareCapabilityManager>();
            if (capabilityManager.CanDo(FlareCapabilityIdentifier.CONFERENCE_BUILD))
            {
                bool won = FlowMessagesHandleEvent(sessionCreatedEvent, false);
                if (won)
                {
                    return;
                }
            }
            var session = GetSessionFromConnectionId(sessionCreatedEvent.connectionId);

            // The mediator is looked up only when no active session has this connection id.
            SessionTransferMediator mediator = (session == null)
                                                   ? GetTransferMediatorForConnectionId(
                                                       sessionCreatedEvent.connectionId)
                                                   : null;
            //No prior session with this id
            if (mediator != null)
            {
                service.ProcessTransferToNewSession(mediator, sessionCreatedEvent);
            }
            else if (session == null)
            {
                session = service.CreateSession(sessionCreatedEvent);
            }
        }
        #endregion SessionCreatedEvent

        #region ConferenceDeniedEvent

        /// <summary>
        /// The state check stops a second DENIED change when the conference was already denied, for
        /// example through DenyConferenceResponse.
        /// </summary>
        private void Handle(ConferenceDeniedEvent conferenceDeniedEvent)
        {
            IFlareSession session = GetSessionFromConferenceId(conferenceDeniedEvent.conferenceId);

            if (session != null && session.CurrentState != SessionState.DENIED)
            {
                service.ChangeState(session, SessionState.DENIED);
            }
        }


        #endregion ConferenceDeniedEvent

        #region SessionDeniedEvent
        /// <summary>
        /// Skips the change when the session is already DENIED, so a repeated denial does not
        /// notify twice.
        /// </summary>
        private void Handle(SessionDeniedEvent sessionDeniedEvent)
        {
            IFlareSession session = GetSessionFromConnectionId(sessionDeniedEvent.connectionId);

            if (session != null)
            {
                if (session.CurrentState != SessionState.DENIED)
                {
                    service.ChangeState(session, SessionState.DENIED);
                }
            }
        }
        #endregion SessionDeniedEvent

        #region JoinFailedEvent

        private void Handle(JoinFailedEvent joinFailedEvent)
        {
            IFlareSession session = GetSessionFromConnectionId(joinFailedEvent.connectionId);

            if (session != null)
            {
                service.ChangeState(session, SessionState.JOIN_FAILED);
            }
        }

        #endregion
        
        #region IncomingSessionEvent

        /// <summary>
        /// Builds an inbound two-party session, stores it under its connection id, attaches the
        /// caller as its only participant and puts it in IDLE. The session is stored before the
        /// contact lookup, so it is already findable by connection id while the participant is
        /// being built.
        /// </summary>
        private void Handle(IncomingSessionEvent incomingSessionEvent)
        {
            TwoPartySession session;
            logger.Write(TraceEventType.Information, String.Format("Incoming session event for connectionId={0}", incomingSessionEvent.connectionId));

            session = (TwoPartySession)service.CreateIncomingSession(incomingSessionEvent);
            StoreSessionAgainstId(incomingSessionEvent.connectionId, session);
            IContact contact = AggregatedContactsService.GetContact(incomingSessionEvent.remoteAddress);

            string displayName = string.Empty;            
            var capabilityManager = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IFlareCapabilityManager>();
            // With the capability on, the name is the remote user name followed by a newline and
            // the user part of the address in brackets. For example, user name Reception with an
            // address of 1234, an @ and a domain gives Reception, a newline and (1234); an empty
            // user name leaves the text starting with the newline.
            if (capabilityManager.CanDo(FlareCapabilityIdentifier.SHOW_ADDRESS_IN_PARTICIPANT_NAME))
            {
                if (!string.IsNullOrEmpty(incomingSessionEvent.remoteUserName))
                {
                    displayName = incomingSessionEvent.remoteUserName;
                }
                if (!string.IsNullOrEmpty(incomingSessionEvent.remoteAddress))
                {
                    displayName += string.Format("{0}({1})", Environment.NewLine, incomingSessionEvent.remoteAddress.Split('@')[0]);
                }
            }
            else
            {
                displayName = incomingSessionEvent.remoteUserName;
            }

            IParticipant participant = service.CreateParticipant(String.Empty, incomingSessionEvent.remoteAddress,
                                                         displayName, contact);
          
            session.AddParticipant(participant);

            // Video is only ever switched on here; an audio call keeps the session's default.
            if (incomingSessionEvent.mediaType == MediaType.TYPE.Video || incomingSessionEvent.mediaType == MediaType.TYPE.AudioVideoShared)
            {
                session.IsVideo = true;
            }

            service.ChangeState(session, SessionState.IDLE);
            
        }
        #endregion IncomingSessionEvent

        #region SessionUpdatedEvent

        /// <summary>
        /// All commands see the update first. When the conference-build capability is on and the
        /// remote name contains "Conf ", the commands get a second pass. If none claims it and the
        /// update carries no conference id, a P2P session is promoted to an IPO adhoc conference.
        /// Any update still unclaimed goes to the service's generic session update.
        /// </summary>
        private void Handle(SessionUpdatedEvent sparkMessage)
        {
            bool won = FlowMessagesHandleEvent(sparkMessage, false);
            var capabilityManager = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IFlareCapabilityManager>();
            if (capabilityManager.CanDo(FlareCapabilityIdentifier.CONFERENCE_BUILD))
            {
                // Runs only with the capability, and remoteUserName must not be null here or
                // Contains throws.
                if (sparkMessage.remoteUserName.Contains("Conf "))
                    {
                        var flowMsgsClone = new List<FlowMessage>(flowMessages.Values);
                        foreach(var flowMsg in flowMsgsClone)
                        {                        
                            if(flowMsg.HandleEvent(sparkMessage))
                            {
                                won = true;
                                break;
                            }
                        }
                    }
                    if (!won)
                   
                    {
                    //No flow msg handled this event

                    //P2P to IPO Adhoc conference: Check whether this is a conference updated event 
                    if (!sparkMessage.conferenceIdSpecified && sparkMessage.remoteUserName.Contains("Conf "))
                    {
                        var session = GetSessionFromConnectionId(sparkMessage.connectionId);
                        // Only a plain P2P session is promoted; sessions of any other concrete
                        // type are left to the generic update below.
                        if (session != null && session.ConcreteType == SessionType.P2P)
                        {
                            service.PromoteP2PToIPOAdhoc(session, sparkMessage);
                        }
                    }
                }
            }
            
            // After a promotion, this lookup by connection id returns whatever activeSessions
            // holds for that connection at that moment.
            if (!won)
                {
                var session = GetSessionFromConnectionId(sparkMessage.connectionId);
                if (session != null)
                {
                    service.ProcessSessionUpdatedEvent(session, sparkMessage);
                }
            }
        }

        #endregion SessionUpdatedEvent

        #region MuteStateEvent
        /// <summary>
        /// The proxy manager always learns of the mute change first. It gets the audio flag when
        /// one is given, else the video flag, else false, and a third argument that tells whether a
        /// video flag was given. Unclaimed audio changes then update the service's mute state and
        /// the first unheld session.
        /// </summary>
        private void Handle(MuteStateEvent muteStateEvent)
        {
            ProxyManager.UpdateMute(muteStateEvent.connectionId,
                                    muteStateEvent.audioMutedSpecified ? muteStateEvent.audioMuted :
                                    muteStateEvent.videoMutedSpecified ? muteStateEvent.videoMuted : false, muteStateEvent.videoMutedSpecified);
            bool won = FlowMessagesHandleEvent(muteStateEvent, false);
            
            if (won)
            {
                return;
            }
            if (muteStateEvent.audioMutedSpecified)
            {
                // A negative connection id records a device-wide audio mute. The proxyManager
                // field is set by this point because the ProxyManager getter above resolved it.
                if (muteStateEvent.connectionId < 0)
                {
                    ((SessionProxyManager)proxyManager).IsDeviceAudioMuted = muteStateEvent.audioMuted;
                }
                // The lookup can return null, for example for the device-wide case, and that null
                // is passed on to ChangeAudioMuteState.
                var session = GetSessionFromConnectionId(muteStateEvent.connectionId);
                if (muteStateEvent.audioMuted)
                {
                    service.ChangeAudioMuteState(AudioMuteState.Muted, session);
                }
                else
                {
                    service.ChangeAudioMuteState(AudioMuteState.NotMuted, session);
                }

                // The first unheld session in dictionary order is muted or unmuted to match, which
                // need not be the session the event named.
                session = GetUnheldSession(); //All sessions stay in the same mute state
                if (session != null)
                {
                    if (muteStateEvent.audioMuted)
                    {
                        session.MuteSession(FlareSessionMediaType.AUDIO);
                        //should not force remote session to mute 
                    }
                    else
                    {
                        session.UnmuteSession(FlareSessionMediaType.AUDIO);
                        //should not force remote session to unmute 
                    }
                }
            }
        }
        #endregion

        #region HeldEvent
        /// <summary>
        /// Unclaimed hold events mark an AAC conference as held and clear its active talker, or set
        /// a two-party session or CM conference to HELD. The proxy manager is told of the hold even
        /// when no session was found.
        /// </summary>
        private void Handle(HeldEvent evt)
        {
            bool won = FlowMessagesHandleEvent(evt,false);
                       
            if (won)
            {
                return;
            }
                var session = GetSessionFromConnectionId(evt.connectionId);
            if (session is IAacConference)
            {
                    service.ConferenceHeld((IAacConference) session);
                    if (session is AacConference)
                    {
                        (session as AacConference).ProcessActiveTalkerIdChange(service, null);
                    }
                }
                else if (session is ITwoPartySession || session is ICMConference)
                {
                    service.ChangeState(session, SessionState.HELD);
                }

                ProxyManager.UpdateHold(evt.connectionId, true);
                            
        }
        #endregion

        #region UnheldEvent
        /// <summary>
        /// No commands are offered this event. An AAC conference is resumed through the service,
        /// and a two-party session or CM conference goes to RESUMED.
        /// </summary>
        private void Handle(UnheldEvent evt)
        {
            var session = GetSessionFromConnectionId(evt.connectionId);
            if (session is IAacConference)
            {
                service.ConferenceResumed(session as IAacConference);
            }
            else if (session is ITwoPartySession || session is ICMConference)
            {
                service.ChangeState(session, SessionState.RESUMED);
            }

        }
        #endregion
        #region ConferenceCreatedEvent

        /// <summary>
        /// An unclaimed creation event is forwarded only for a conference that has moved past
        /// RINGING and IDLE. The session must then be an AacConference or the cast throws.
        /// </summary>
        private void Handle(ConferenceCreatedEvent conferenceCreatedEvent)
        {
            bool won = FlowMessagesHandleEvent(conferenceCreatedEvent, false);
            
            if (won)
            {
                return;
            }
                    var session = GetSessionFromConferenceId(conferenceCreatedEvent.conferenceId);

                    if (session == null)
                    {
                        logger.Write(TraceEventType.Information, String.Format("Conference Create Event for a Conference not yet established Request Id={0}", conferenceCreatedEvent.conferenceId));
                    }
            else if (session.CurrentState != SessionState.RINGING && session.CurrentState != SessionState.IDLE)
                {
                        service.ConferenceCreatedEvent((AacConference)session, conferenceCreatedEvent.conference);
                    }
        }
        #endregion

        #region IncomingConferenceEvent

        /// <summary>
        /// Builds an inbound AacConference for the invitation. It passes CONNECTION_ID_UNSET and
        /// the event's connection id to the constructor along with the next conference label, and
        /// marks it RINGING before any notification. It is then stored under the event's connection
        /// id, tied to a proxy and announced, and only then moved to JOIN_REQUESTED through the
        /// service.
        /// </summary>
        private void Handle(IncomingConferenceEvent incomingConferenceEvent)
        {
            var session = new AacConference(SessionDirection.INBOUND, CONNECTION_ID_UNSET,
                                            incomingConferenceEvent.connectionId,
                                            ProxyManager.GetNextConferenceLabel())
            {
                CurrentState = SessionState.RINGING
            };
            session.ConferenceId = incomingConferenceEvent.conferenceId;
            // Unlike the two-party handlers, only AudioVideoShared counts as video here; a plain
            // Video invitation leaves IsVideo false.
            session.IsVideo = (incomingConferenceEvent.mediaType == MediaType.TYPE.AudioVideoShared);
            var callingNumber = incomingConferenceEvent.remoteAddress;
            // remoteName must not be null, because the trim helper calls Contains on it.
            var displayName = TrimQuotesFromRemoteName(incomingConferenceEvent.remoteName);

            IContact contact = AggregatedContactsService.GetContact(incomingConferenceEvent.remoteAddress);

           
            ConferenceParticipant participant = new ConferenceParticipant(callingNumber, displayName, contact);
            participant.ParticipationState = ParticipationState.INVITED;
            session.AddParticipant(participant);
            
            StoreSessionAgainstId(incomingConferenceEvent.connectionId, session);          
            service.AssociateFlareSessionToProxy(session);
            service.NotifySessionAdded(session);
            service.ChangeState(session, SessionState.JOIN_REQUESTED);
        }
        #endregion IncomingConferenceEvent

        #region DenyConferenceResponse

        /// <summary>
        /// A conference id of -1 means the deny failed and is only logged. Otherwise the conference
        /// goes to ENDING unless it is already ENDING or DENIED.
        /// </summary>
        private void Handle(DenyConferenceResponse response)
        {
            if (response.conferenceId == CONNECTION_ID_UNSET)
            {
                logger.Write(TraceEventType.Information, String.Format("Deny Session Response failure.  Net connection Id={0} statusCode={1}",
                                response.conferenceId, response.statusCode));

            }
            else
            {
                int conferenceId = response.conferenceId;
                IFlareSession session = GetSessionFromConferenceId(conferenceId);
                if (session != null)
                {
                    if (session.CurrentState != SessionState.ENDING && session.CurrentState != SessionState.DENIED)
                    {
                        service.ChangeState(session, SessionState.ENDING);
                    }
                }
                else
                {
                    logger.Write(TraceEventType.Information, String.Format("Unable to find matching session.  Net Session Id={0}", conferenceId));
                }
            }
        }
        #endregion DenyConferenceResponse

        #region ConferenceEndedEvent

        /// <summary>
        /// Every command sees the end event, and then every command that applies to the conference
        /// is destroyed. The conference is then removed from the active list and set to ENDED. If
        /// it was never active, it is dropped from the pending list instead.
        /// </summary>
        private void Handle(ConferenceEndedEvent conferenceEndedEvent)
        {
            FlowMessagesHandleEvent(conferenceEndedEvent, true);
            // GetFlowMessagesForConference builds a separate list first, so the loop is unaffected
            // if Destroy changes flowMessages.
            foreach (var flowMessage in GetFlowMessagesForConference(conferenceEndedEvent.conferenceId))
            {
                flowMessage.Destroy();
            }
            IFlareSession session = GetSessionFromConferenceId(conferenceEndedEvent.conferenceId);

            if (session != null)
            {
                var sessionRemoved = RemoveSession(session.ConnectionId);
                    
                if (sessionRemoved != null)
                {
                    logger.Write(TraceEventType.Information, "Processing Conference Ended event.  ConnectionId={0} ConferenceId={1}", session.ConnectionId, session is IAacConference ? ((IAacConference)session).ConferenceId : -1);
                    // Both the state machine state and CallState end up ENDED, as in the
                    // SessionEndedEvent handler.
                    service.ChangeState(session, SessionState.ENDED);
                    session.CallState = SessionState.ENDED;
                }

            }
            else
            {
                var req = GetPendingRequestByConferenceId(conferenceEndedEvent.conferenceId);
                if (req != null)
                {
                    var sessionRemoved = RemoveSessionFromRequestList(req.RequestMsg.requestId);
                    if (sessionRemoved != null)
                    {
                        // The state change uses the session from the pending request, since
                        // sessionRemoved is only checked for null.
                        service.ChangeState(req.Session, SessionState.ENDED);
                    }
                }
                else
                {

                    logger.Write(TraceEventType.Information, string.Format(CultureInfo.InvariantCulture,
                                 "Unexpected Message Sequence: A session associated with conference ID={0} does not exists",
                                 conferenceEndedEvent.conferenceId));
                }
            }
        }
        #endregion ConferenceEndedEvent

        #region ConferenceUpdatedEvent

        /// <summary>
        /// Every command may claim the update (multiple handlers allowed). An unclaimed update goes
        /// to the conference found by id, which must implement IAacConference.
        /// </summary>
        private void Handle(ConferenceUpdatedEvent conferenceUpdatedEvent)
        {
            bool won = FlowMessagesHandleEvent(conferenceUpdatedEvent, true);            
            if (won)
            {
                return;
            }
            IFlareSession session = GetSessionFromConferenceId(conferenceUpdatedEvent.conferenceId);
            
                    if (session == null)
                    {
                        logger.Write(TraceEventType.Information, String.Format("Conference Updated Event for a Conference not in active list. Conference Id={0}", conferenceUpdatedEvent.conferenceId));
                    }
                     if (session != null)
                     {
                       service.ConferenceUpdated((IAacConference) session, conferenceUpdatedEvent.conference);
                     }
                }
        #endregion ConferenceUpdatedEvent

        #region ConferenceResumedEvent

        /// <summary>
        /// Unlike the other conference handlers, an unknown conference id throws here instead of
        /// being logged, and the exception leaves ProcessMessage through the engine's
        /// MessageReceived event.
        /// </summary>
        private void Handle(ConferenceResumedEvent conferenceResumedEvent)
        {
            IFlareSession session = GetSessionFromConferenceId(conferenceResumedEvent.conferenceId);
            if (session == null)
            {
                throw new Exception(string.Format(CultureInfo.InvariantCulture,
                                                  "Unexpected Message Sequence: A session associated with conference ID={0} does not exists",
                                                  conferenceResumedEvent.conferenceId));
            }
            service.ConferenceResumed((IAacConference) session);
        }
        #endregion ConferenceResumedEvent

        #region ConferenceParticipantEnteredEvent





        /// <summary>
        /// Stops when the first command claims the event. Otherwise the entered participants are
        /// passed to the conference, or an error is logged when no active conference has the id.
        /// </summary>
        private void Handle(ConferenceParticipantEnteredEvent conferenceParticipantEnteredEvent)
        {
            bool won = FlowMessagesHandleEvent(conferenceParticipantEnteredEvent, false);
            
            if (won)
            {
                return;
            }
            
                    IFlareSession session = GetSessionFromConferenceId(conferenceParticipantEnteredEvent.conferenceId);
                    if (session != null)
                    {
                       service.ConferenceParticipantsEntered((IAacConference) session,
                                                             conferenceParticipantEnteredEvent.participants);
                    }
                    else
                    {
                        logger.Write(TraceEventType.Error, string.Format(CultureInfo.InvariantCulture, "A session associated with conference ID={0} does not exists", conferenceParticipantEnteredEvent.conferenceId));
                    }
                }
        #endregion ConferenceParticipantEnteredEvent

        #region ConferenceParticipantUpdatedEvent
        
        /// <summary>
        /// Works like the entered-participant handler, but for a single updated participant.
        /// </summary>
        private void Handle(ConferenceParticipantUpdatedEvent conferenceParticipantUpdatedEvent)
        {
            bool won = FlowMessagesHandleEvent(conferenceParticipantUpdatedEvent, false);
            
            if (won)
            {
                return;
            }
                   IFlareSession session = GetSessionFromConferenceId(conferenceParticipantUpdatedEvent.conferenceId);
                    if (session != null)
                    {
                        service.ConferenceParticipantUpdated((IAacConference) session,
                                                             conferenceParticipantUpdatedEvent.participant);
                    }
                    else
                    {
                        logger.Write(TraceEventType.Error, string.Format(CultureInfo.InvariantCulture, "A session associated with conference ID={0} does not exists", conferenceParticipantUpdatedEvent.conferenceId));
            }
        }
        #endregion ConferenceParticipantUpdatedEvent

        #region ConferenceParticipantExitedEvent

        /// <summary>
        /// The commands are offered the exit, but the conference is updated whatever they return.
        /// It must be an AacConference for the cast to succeed.
        /// </summary>
        private void Handle(ConferenceParticipantExitedEvent conferenceParticipantExitedEvent)
        {
            FlowMessagesHandleEvent(conferenceParticipantExitedEvent, false);
                   
                   IFlareSession session = GetSessionFromConferenceId(conferenceParticipantExitedEvent.conferenceId);
                    if (session != null)
                    {
                        service.ConferenceParticipantsExited((AacConference)session,
                                                             conferenceParticipantExitedEvent.participantIds,
                                                             conferenceParticipantExitedEvent.timestamp);
                    }
                    else
                    {
                        logger.Write(TraceEventType.Error, string.Format(CultureInfo.InvariantCulture, "A session associated with conference ID={0} does not exists", conferenceParticipantExitedEvent.conferenceId));
                    }
                }
        #endregion ConferenceParticipantExitedEvent

        #region ActiveTalkerIdEvent
        /// <summary>
        /// The found session must be an AacConference for the cast to succeed. A missing conference
        /// stays null through the cast and is only logged.
        /// </summary>
        private void Handle(ActiveTalkerIdEvent activeTalkerIdEvent)
        {
                    AacConference conference = (AacConference) GetSessionFromConferenceId(activeTalkerIdEvent.conferenceId);
            if (conference == null)
            {
                logger.Write(TraceEventType.Error,
                             string.Format(
                                 "Received ActiveTalkerIdEvent for an invalid conferenceId='{0}' connectionId='{1}' sessionId='{2}'",
                                 activeTalkerIdEvent.conferenceId, activeTalkerIdEvent.connectionId,
                                 activeTalkerIdEvent.sessionId));
                    }
            else
            conference.ProcessActiveTalkerIdChange(this.service, activeTalkerIdEvent.sourceId);
        }
        #endregion 

        #region Media Metrics

        /// <summary>
        /// Media metrics are tied to the first unheld active session in dictionary order. When
        /// every session is held, or none exists, the metrics are dropped.
        /// </summary>
        private void Handle(MediaMetricEvent mediaMetricEvent)
        {
            IFlareSession activeCallSession = activeSessions.FirstOrDefault(session => !session.Value.IsHeld).Value;
            if (activeCallSession != null)
            {
                service.OnMediaMetricEventReceived(new DataEventArgs<ActiveCallMediaMetrics>(new ActiveCallMediaMetrics { MediaMetricEvent = mediaMetricEvent, ActiveSession = activeCallSession }));
            }
        }

        #endregion

        #endregion Event Handling
        #endregion
       
        #region Response handling

        /// <summary>
        /// Handles responses to requests stored with AddPendingRequest. The entry is removed before
        /// anything else, so a response with the same id arriving again is ignored. Only conference
        /// hold and resume responses are passed to the service, and any other matched response just
        /// clears its entry.
        /// </summary>
        private void ProcessResponse(BaseResponse response)
        {
            PendingRequest req;
            if ((req = GetPendingRequest(response.requestId)) != null)
            {
                logger.Write(TraceEventType.Information, String.Format("Received response msg={0}", response));
                RemoveMatchingRequest(response.requestId);

                if(response is ConferenceHoldResponse)//confhold
                {
                // The cast relies on the pending request for this id having been stored by
                // RequestConferenceHold.
                ConferenceHoldRequest confHoldReq = (ConferenceHoldRequest)req.RequestMsg;
                    SparkResponseStatusType holdReqResponseStatus =GetResponseStatus(confHoldReq, (ReturnCode)response.statusCode);
                service.SparkResponseReceived(req.Session, holdReqResponseStatus, response.reason, confHoldReq);
            }
                else if(response is ConferenceResumeResponse)
                
                {//confResume
                    // The cast relies on the pending request having been stored by
                    // RequestConferenceResume.
                    ConferenceResumeRequest confResumeReq = (ConferenceResumeRequest)req.RequestMsg;
                    SparkResponseStatusType confResumeReqResponseStatus = GetResponseStatus(confResumeReq, (ReturnCode)response.statusCode);
                    service.SparkResponseReceived(req.Session, confResumeReqResponseStatus, response.reason, confResumeReq);
                }
                }
        }
        
        /// <summary>
        /// An id that is already pending keeps its first request and session, so a second call with
        /// the same id is ignored.
        /// </summary>
        internal void AddPendingRequest(BaseRequest req, IFlareSession s)
        {
            if (!pendingRequests.ContainsKey(req.requestId))
            {
                pendingRequests.Add(req.requestId, new PendingRequest(req, s));
            }
        }
        private void RemoveMatchingRequest(int reqId)
        {
            if (pendingRequests.ContainsKey(reqId))
            {
                pendingRequests.Remove(reqId);
            }
        }
        /// <summary>
        /// Returns null for an unknown request id; ProcessResponse uses that null to ignore the
        /// response.
        /// </summary>
        private PendingRequest GetPendingRequest(int requestId)
        {
            if (pendingRequests.ContainsKey(requestId))
            {
                return pendingRequests[requestId];
            }
            return null;            
        }
        #endregion #Response handling

        #region MessageActions 

        /// <summary>
        /// Subscribing before ExecuteNext means any update the command raises while it runs already
        /// reaches FlowMessageUpdateEventHandler, which is how it gets into flowMessages.
        /// </summary>
        internal void QueueFlowMessage(FlowMessage message)
        {
            message.FlowMessageUpdateEvent += FlowMessageUpdateEventHandler;
            message.ExecuteNext();
        }

        #region CreateSessionRequest
        /// <summary>
        /// Replaces any video list on the request with a single primary stream of 1280 by 720 in
        /// both directions.
        /// </summary>
        private void FillInDefaultVideoInfo(CreateSessionRequest msg)
        {   
            msg.videoInformation = new VideoInformation[1];
            VideoInformation info = new VideoInformation();
            info.direction = MediaDirection.TYPE.Both;            
            info.size = new VideoSize ();
            info.size.height = 720;
            info.size.width = 1280;
            info.vasRank = 0;
            info.groupId = 0;
            info.sessionId = -1;
            info.windowId = 1;//Primary video id
            msg.videoInformation[0] = info;
        }

        /// <summary>
        /// Starts an outbound call to the first participant, so the session needs at least one
        /// participant. The address is formatted as a phone address and the current dialing-rules
        /// setting is applied. Both video modes also set IsVideo and add the default video stream,
        /// while every mode except NormalAudio asks for AudioVideoShared media.
        /// </summary>
        internal void RequestStartSession(ITwoPartySession session, CallingMode mode)
        {
            string remoteAddress = session.Participants[0].UriHandle;
            remoteAddress=  Flare.AggregatedContactsService.ContactAddressHelper.FormatPhoneAddress(remoteAddress);
            logger.Write(TraceEventType.Information, String.Format("Submitting create session request to remote address={0}", remoteAddress));
            CreateSessionRequest req = new CreateSessionRequest();
            req.mediaType = mode == CallingMode.NormalAudio ? MediaType.TYPE.Audio : MediaType.TYPE.AudioVideoShared;
            req.remoteAddress = remoteAddress;
            req.targetId = MsgId.Auto;
            lock (dialingRulesEnabledLock)
            {
                req.applyDialingRules= DialingRulesEnabled;
            }
            
            req.applyDialingRulesSpecified = true;
            if (mode == CallingMode.BestAvailableVideo || mode == CallingMode.RequiredVideo)
            {
                session.IsVideo = true;
                FillInDefaultVideoInfo(req);
            }
            // The request id recorded is the one the request carries after SendMessage returns,
            // and it is the key CreateSessionResponse later passes to MoveSession.
            lock (dictionaryLock)
            {
                engine.SendMessage(req);
                logger.Write(TraceEventType.Information, String.Format("Create Session Request sent={0} mediaType={1} RemoteAddr={2} TargetId={3}", req, req.mediaType, req.remoteAddress, req.targetId));
                StoreSessionAgainstRequestId(req.requestId, session, req);
            }
        }
        /// <summary>
        /// Only two-party sessions and CM conferences get an end request; the state is left for
        /// SessionEndedEvent to change. Other session types are logged as errors.
        /// </summary>
        internal void RequestEndSession(IFlareSession session)
        {
            logger.Write(TraceEventType.Information, String.Format("Submitting end session request to session={0}", session.ToString()));
            if (session is ITwoPartySession || session is ICMConference)
            {
                EndSessionRequest req = new EndSessionRequest();
                req.connectionId = session.ConnectionId;
                engine.SendMessage(req);
            }
            else
            {
                logger.Write(TraceEventType.Error, "End Session requested for unknown session type with connection ID: " + session.ConnectionId);
            }
        }

        internal void RequestHoldSession(IFlareSession session)
        {
            logger.Write(TraceEventType.Information, String.Format("Submitting hold session request to session={0}", session.ToString()));
            if (session is ITwoPartySession || session is ICMConference)
            {
                HoldSessionRequest req = new HoldSessionRequest();
                req.connectionId = session.ConnectionId;
                // HOLDING is set before sending, because the HoldSessionResponse handler acts only
                // on sessions still in that state.
                service.ChangeState(session, SessionState.HOLDING);
                engine.SendMessage(req);
            }
            else
            {
                logger.Write(TraceEventType.Error, "Hold Session requested for unknown session type with connection ID: " + session.ConnectionId);
            }
        }

        internal void RequestUnHoldSession(IFlareSession session)
        {
            logger.Write(TraceEventType.Information, String.Format("Submitting unhold session request to session={0}", session.ToString()));
            if (session is ITwoPartySession || session is ICMConference)
            {
                UnholdSessionRequest req = new UnholdSessionRequest();
                req.connectionId = session.ConnectionId;
                // UNHOLDING is set before sending, so a failed UnholdSessionResponse can return
                // the session to HELD.
                service.ChangeState(session, SessionState.UNHOLDING);
                engine.SendMessage(req);
            }
            else
            {
                logger.Write(TraceEventType.Error, "UnHold Session requested for unknown session type with connection ID: " + session.ConnectionId);
            }
        }

        /// <summary>
        /// Refuses the incoming call through the engine's deny helper for the session's connection
        /// id, without changing the session's state here.
        /// </summary>
        internal void RequestIgnoreIncomingCall(ITwoPartySession s)
        {
            logger.Write(TraceEventType.Information, String.Format("Submitting ignore session request to session={0}", s.ToString()));
            int connId = s.ConnectionId;            
            engine.RequestDenySession(connId, 0);
            
        }

        /// <summary>
        /// Starts a voicemail call. The address is used as given without phone formatting, dialing
        /// rules are turned off and marked unspecified, and IsVideo is forced to false. The media
        /// type still follows the mode, so only NormalAudio gives Audio.
        /// </summary>
        internal void RequestStartVMSession(ITwoPartySession session, CallingMode mode)
        {
            string remoteAddress = session.Participants[0].UriHandle;
            logger.Write(TraceEventType.Information, String.Format("Submitting create VMsession request to remote address={0}", remoteAddress));
            CreateSessionRequest req = new CreateSessionRequest();
            req.mediaType = mode == CallingMode.NormalAudio ? MediaType.TYPE.Audio : MediaType.TYPE.AudioVideoShared;
            req.remoteAddress = remoteAddress;
            req.targetId = MsgId.Auto;
            lock (dialingRulesEnabledLock)
            {
                req.applyDialingRules = false; //apply dial rules for VM prefix not required
            }
            
            req.applyDialingRulesSpecified = false;
            session.IsVideo = false;            
            lock (dictionaryLock)
            {
                engine.SendMessage(req);
                logger.Write(TraceEventType.Information, String.Format("Create VMSession Request sent={0} mediaType={1} RemoteAddr={2} TargetId={3}", req, req.mediaType, req.remoteAddress, req.targetId));
                StoreSessionAgainstRequestId(req.requestId, session, req);
            }
        }
        #endregion CreateSessionRequest
        #region ConfCreateRelated
        /// <summary>
        /// Refuses an incoming conference by id through the engine's deny helper; the state change
        /// comes later through the conference deny handlers.
        /// </summary>
        internal void RequestIgnoreIncomingConferenceCall(int conferenceID)
        {
            logger.Write(TraceEventType.Information, String.Format("Submitting ignore session request to session={0}", conferenceID));
            int conferenceId = conferenceID;
            engine.RequestDenyConference(conferenceId, 0);

        }

        internal void RequestEndConference(int conferenceId, bool terminateImmediately)
        {
            logger.Write(TraceEventType.Information, String.Format("Submitting end conference request to conference={0}", conferenceId));
            EndConferenceRequest req = new EndConferenceRequest();
            req.conferenceId = conferenceId;
            req.targetId = MsgId.Auto;
            // terminateImmediately becomes dropAllParticipants. No pending entry is kept, so this
            // request's response is never matched by request id.
            req.dropAllParticipants = terminateImmediately;
            engine.SendMessage(req);

        }
        #endregion ConfCreateRelated
        #region ConfHold/resume
        /// <summary>
        /// The pending entry pairs this request with the session, so ProcessResponse can pass the
        /// outcome to the service through GetResponseStatus.
        /// </summary>
        internal void RequestConferenceHold(IFlareSession session, int conferenceID)
        {
            ConferenceHoldRequest req = new ConferenceHoldRequest { conferenceId = conferenceID, targetId = MsgId.Auto };
            
            engine.SendMessage(req);                
                AddPendingRequest(req, session);           
        }

        internal void RequestConferenceResume(IFlareSession session, int conferenceID)
        {
            ConferenceResumeRequest req = new ConferenceResumeRequest { conferenceId = conferenceID, targetId = MsgId.Auto };
           
            engine.SendMessage(req);
            AddPendingRequest(req, session);
                               
        }
        #endregion

        /// <summary>
        /// Sent without a pending entry, so nothing here matches its response by request id.
        /// </summary>
        internal void RequestEndWebCollaboration(IAacConference conference)
        {            
            EndWebCollabRequest req = new EndWebCollabRequest { targetId = MsgId.Auto, conferenceId = (conference).ConferenceId };            
            engine.SendMessage(req);
        }


        internal void RequestSparkToRing(bool shouldSparkRing)
        {
            //if RING == ON then mute ringer is false. and if RING == OFF then MuteRingerRequest == True
            //i.e. we need to pass opposite to RING value to MuteRinger.
            MuteRingerRequest request = new MuteRingerRequest();
            request.mute = !shouldSparkRing;
            engine.SendMessage(request);
        }

        #region PressDigit

        /// <summary>
        /// Sends a DTMF string and returns false, sending nothing, when no character of it is a
        /// digit, star or pound. The session is stored under the request id so that the
        /// SendDTMFResponse branch of ProcessMessage can release it.
        /// </summary>
        internal bool RequestPressDigit(IFlareSession s, string digit)
        {
            //DTMF-Digit Restriction including only '#,*,0-9'
            if (!allowedDTMFCharacters.IsMatch(digit))
            {
                return false;
            }
            var req = new SendDTMFRequest();
            req.targetId = MsgId.Auto;
            req.dtmfSymbols = digit;

            lock (dictionaryLock)
            {
                engine.SendMessage(req);
                int reqId = req.requestId;
                StoreSessionAgainstRequestId(reqId, s, req);
            }
            return true;
        }
        
        /// <summary>
        /// Turns one SessionDigit into its single-character symbol and sends it. For example, POUND
        /// becomes "#", which passes the character check. A null session or an unmapped digit
        /// returns false without sending anything.
        /// </summary>
        internal bool RequestPressDigit(IFlareSession s, SessionDigit digit)
        {
            logger.Write(TraceEventType.Information, String.Format("Submitting digit press"));
            if (s == null)
            {
                logger.Write(TraceEventType.Information, "Invalid session. Aborting digit press");
                return false;
            }

            string digitSymbol;
            switch (digit)
            {
                case SessionDigit.ZERO:
                    digitSymbol = "0";
                    break;
                case SessionDigit.ONE:
                    digitSymbol = "1";
                    break;
                case SessionDigit.TWO:
                    digitSymbol = "2";
                    break;
                case SessionDigit.THREE:
                   digitSymbol = "3";
                    break;
                case SessionDigit.FOUR:
                    digitSymbol = "4";
                    break;
                     case SessionDigit.FIVE:
                    digitSymbol = "5";
                    break;
                     case SessionDigit.SIX:
                    digitSymbol="6";
                    break;
                     case SessionDigit.SEVEN:
                    digitSymbol="7";
                    break;
                      case SessionDigit.EIGHT:
                    digitSymbol = "8";
                    break;
                     case SessionDigit.NINE:
                    digitSymbol = "9";
                    break;
                     case SessionDigit.STAR:
                    digitSymbol="*";
                    break;
                     case SessionDigit.POUND:
                    digitSymbol = "#";
                    break;

                default:
                    logger.Write(TraceEventType.Error, String.Format("Invalid digit pressed={0}", digit));
                    return false;
            }
            return RequestPressDigit(s, digitSymbol);
        }
        #endregion

        #region Promote
        /// <summary>
        /// Puts the two-party session that stands for the adhoc conference in place of the original
        /// P2P session under the same connection id. State is copied before the swap, and the
        /// service is notified after it.
        /// </summary>
        internal void PromoteSessionToIPOAdhoc(int connectionId, ITwoPartySession conference, IFlareSession session)
        {

            conference.CurrentState = session.CurrentState;
            activeSessions[connectionId] = conference;
            service.ProcessPromoteP2PToIPOAdhoc(conference, session);



        }
        #endregion
        #endregion
        #region Convenience
        /// <summary>
        /// Maps a response code to the status reported for the request type. For a hold,
        /// RESPONSE_IN_PROGRESS gives CONFERENCE_HOLD_FAILURE and RESPONSE_SUCCESS gives
        /// CONFERENCE_HOLD_SUCCESSFUL. A resume also counts RESPONSE_IN_PROGRESS_TIMED_OUT as
        /// failure, and a create treats every non-success code as failed. Any other code for a hold
        /// or resume, and any other request type, gives INVALID_REQUEST.
        /// </summary>
        private SparkResponseStatusType GetResponseStatus(BaseRequest req, ReturnCode responseStatusCode)
        {
            if (req is ConferenceHoldRequest)
            {
                if (responseStatusCode == ReturnCode.RESPONSE_IN_PROGRESS)
                {
                    return SparkResponseStatusType.CONFERENCE_HOLD_FAILURE;
                }
                if (responseStatusCode == ReturnCode.RESPONSE_SUCCESS)
                {
                    return SparkResponseStatusType.CONFERENCE_HOLD_SUCCESSFUL;
                }
            }
            else if (req is ConferenceResumeRequest)
            {
                if (responseStatusCode == ReturnCode.RESPONSE_IN_PROGRESS_TIMED_OUT || responseStatusCode == ReturnCode.RESPONSE_IN_PROGRESS)
                {
                    return SparkResponseStatusType.CONFERENCE_RESUME_FAILURE;
                }
                if (responseStatusCode == ReturnCode.RESPONSE_SUCCESS)
                {
                    return SparkResponseStatusType.CONFERENCE_RESUME_SUCCESSFUL;
                }
            }
            else if (req is CreateConferenceRequest)
            {
                if (responseStatusCode == ReturnCode.RESPONSE_SUCCESS)
                {
                    return SparkResponseStatusType.CREATE_CONFERENCE_SUCCESS;
                }
                return SparkResponseStatusType.CONFERENCE_CREATE_FAILED;
            }
          
            return SparkResponseStatusType.INVALID_REQUEST;
        }
        /// <summary>
        /// The logged text is whatever the message's ToString returns.
        /// </summary>
        private void LogMessage(object sparkMessage)
        {
            logger.Write(TraceEventType.Information, String.Format("Received msg={0}", sparkMessage));
        }
        /// <summary>
        /// Collects, into a new list, the queued commands for which IsApplicableToSession returns
        /// true for the conference id. The ConferenceEndedEvent handler destroys each of them.
        /// </summary>
        private List<FlowMessage> GetFlowMessagesForConference(int conferenceId)
        {
            var messages = new List<FlowMessage>();
            foreach (FlowMessage flowMsg in flowMessages.Values)
            {
                if (flowMsg.IsApplicableToSession(conferenceId))
                {
                    messages.Add(flowMsg);
                }
            }
            return messages;
        }
        /// <summary>
        /// Removes only leading and trailing double quotes, so a name wrapped in quotes comes back
        /// bare while quotes inside the name stay.
        /// </summary>
        private string TrimQuotesFromRemoteName(string remoteName)
        {
            return remoteName.Contains('"') ? remoteName.Trim('"') : remoteName;
        }
        /// <summary>
        /// Returns the first active session in dictionary order that is not held, or null when all
        /// are held or none exists. The mute handler and the media metric handler both rely on this
        /// ordering.
        /// </summary>
        private IFlareSession GetUnheldSession()
        {
            return activeSessions.Values.FirstOrDefault(session => !session.IsHeld);
            
        }
        
        #endregion
    }
}
