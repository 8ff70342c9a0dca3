/*
 * A two-party call session that turns call controls into commands or session-service requests.
 * Those controls include start, accept, ignore, end, merge, transfer and escalation to a
 * conference. Some constructors subscribe to the service's object-changed and state-changed
 * events; otherwise Start, DialMessagingService and Accept do it through RegisterEventHandlers.
 * The handlers are removed when this session enters DroppingPendingHardCall. When the service
 * replaces this session with a conference or a transfer target, the Proxy is redirected to the new
 * session. Responses arrive through HandleCommandRequestResponse, which raises session change
 * events and clears merge state. Subscriptions made on the first AddParticipant keep the session
 * name and image in step with the remote participant.
 */
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service;
using Flare.SessionService.Service.Mementos;
using System.Diagnostics;
using System;
using Flare.AggregatedContactsService.Interfaces;
using SparkManager;
using Flare.SessionService.Enums;
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Events;
using Flare.SessionService.CustomEventArgs;
using Flare.Framework.Commands;
using Flare.Framework.Commands.Response;
namespace Flare.SessionService
{
    using System.Linq;

    using Flare.Framework.Interfaces;

    using Microsoft.Practices.Prism.Events;

    public class TwoPartySession : FlareSession, ITwoPartySession
    {
        #region Fields

        /// <summary>
        /// Set by AddCollabMedia to refuse a second escalation while one is in progress.
        /// </summary>
        private bool isBeingEscalated;

        private bool escalationSucceeded;

        /// <summary>
        /// Null until AddParticipant subscribes; kept so SessionStateChangeHandler can unsubscribe.
        /// </summary>
        private SubscriptionToken participantDisplayNameChangeToken;

        private SubscriptionToken participantImageUriChangeToken;

        #endregion

        #region Constructor

        /// <summary>
        /// Registers the service event handlers at once and sets ShouldHandleSessionChangedEvent.
        /// </summary>
        internal TwoPartySession(SessionType type, Enums.SessionDirection dir, int spotlightSessionId)
            : base(type, dir, spotlightSessionId)
        {
            this.RegisterEventHandlers();
        }

        /// <summary>
        /// Copies TargetId but subscribes to nothing; the handlers are added later when Accept
        /// calls RegisterEventHandlers.
        /// </summary>
        internal TwoPartySession(SessionType type, int connectionId, Enums.SessionDirection dir, FlareSession session)
            : base(type, connectionId, dir, session)
        {
            this.TargetId = session.TargetId;
        }

        /// <summary>
        /// Subscribes to the service events directly, without setting
        /// ShouldHandleSessionChangedEvent. GetReadyToTransfer uses this constructor to build the
        /// transfer target.
        /// </summary>
        internal TwoPartySession(int connectionId, FlareSession session)
            : base(SessionType.P2P, connectionId, session)
        {
            this.service.SessionObjectChanged += this.SessionObjectChangeHandler;
            this.service.SessionStateChanged += this.SessionStateChangeHandler;
        }

        /// <summary>
        /// Copy constructor used by SaveToMemento; TargetId is copied explicitly.
        /// </summary>
        internal TwoPartySession(TwoPartySession session)
            : base(SessionType.P2P, session)
        {
            this.TargetId = session.TargetId;
        }
        #endregion

        public bool IsBeingEscalated
        {
            get
            {
                return this.isBeingEscalated;
            }

            set
            {
                this.isBeingEscalated = value;
            }
        }

        public bool EscalationSucceeded
        {
            get
            {
                return this.escalationSucceeded;
            }

            set
            {
                this.escalationSucceeded = value;
            }
        }

        #region Methods

        internal override BasicMemento SaveToMemento()
        {
            // The memento wraps a new TwoPartySession built from this one rather than this
            // instance.
            return new TwoPartySessionMemento(new TwoPartySession(this));
        }

        internal override void RestoreFromMemento(BasicMemento memento)
        {
            TwoPartySessionMemento restoreMemento = null;
            // Only a TwoPartySessionMemento whose image carries this session's connection id gets
            // past these checks.
            if (null != (restoreMemento = memento as TwoPartySessionMemento))
            {
                if (restoreMemento.TwoPartySessionImage.ConnectionId != this.ConnectionId)
                {
                    return;
                }
            }
        }

        internal override void GetReadyToTransfer(CallBeingTransferredEvent callBeingTransferredMessage)
        {
            this.logger.Write(TraceEventType.Information, string.Format("Getting ready for transfer from {0} to this connectionId {1}", this, callBeingTransferredMessage.targetConnectionId));

            // Pairs this session with a new P2P session for the target connection id. The transfer
            // flags come from the message, and SessionObjectChangeHandler later reads
            // IsRequestConferenceRelated.
            TransferMediator = new SessionTransferMediator(
                this,
                new TwoPartySession(callBeingTransferredMessage.targetConnectionId, this),
                callBeingTransferredMessage.isConferenceRelated,
                callBeingTransferredMessage.isTransferee);
        }

        #endregion

        #region Event Handler

        private void HandleAcceptIncomingSessionCommandResponse(AcceptIncomingSessionCommand command, SparkResponseStatusType responseType)
        {
            // Only CallListTerminationSucceeded is acted on; other response types for the accept
            // command are ignored.
            switch (responseType)
            {   
                case SparkResponseStatusType.CallListTerminationSucceeded:
                    // just force a session update auto switch if needed
                    this.RaiseSessionChangeEvent(FlareSessionEventType.SessionControlChanged);
                    this.logger.Write(
                        TraceEventType.Error,
                        string.Format("Failed to accept incoming call"));
                    break; 
            }            
        }

        private void ParticipantDisplayNameChangedHandler(ParticipantPropertyChangeInfo participantPropertyChangeInfo)
        {
            // The subscription filter already limits events to this Proxy; this also requires that
            // the participant belongs to this session.
            if (this.Participants.Contains(participantPropertyChangeInfo.Participant))
            {
                SetSessionName(participantPropertyChangeInfo.Participant.DisplayName);
            }
        }

        private void ParticipantImageUriChangedHandler(ParticipantPropertyChangeInfo participantPropertyChangeInfo)
        {
            if (this.Participants.Contains(participantPropertyChangeInfo.Participant))
            {
                SetSessionImageUri(participantPropertyChangeInfo.Participant.ImageUri);
            }
        }

        private void HandleBlindTransferCommandResponse(BlindTransferCommand command, SparkResponseStatusType responseType)
        {
            // TransferFailed publishes the transferee session. TransferSuccess publishes the
            // transferee's first participant name and the transfer target.
            switch (responseType)
            {
                case SparkResponseStatusType.TransferFailed:
                    this.eventAggregator.GetEvent<TransferFailedEvent>().Publish(
                        new TransferSessionResponsePayload(
                            responseType,
                            command.TransfereeSession));
                    break;
                case SparkResponseStatusType.TransferSuccess:
                    this.logger.Write(
                        TraceEventType.Information,
                        string.Format(
                            "Transfer success: sourceSession={0} targetSession={1}",
                            command.TransfereeSession,
                            command.TransferTarget));
                    // Guards FirstOrDefault, which would return null for a session without
                    // participants.
                    if (null != command.TransfereeSession && null != command.TransfereeSession.Participants
                        && command.TransfereeSession.Participants.Any())
                    {
                        this.eventAggregator.GetEvent<TransferSucceededEvent>().Publish(
                            new TransferActors
                                {
                                TransfereeName =
                                    command.TransfereeSession.Participants.FirstOrDefault().DisplayName,
                                TargetName = command.TransferTarget
                            });
                    }
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Creates a P2P session with no participant and no event handlers registered.
        /// </summary>
        internal TwoPartySession(Enums.SessionDirection dir)
            : base(SessionType.P2P, dir)
        { 
        }

        internal TwoPartySession(string dialedOutAddress, IContact contact, Enums.SessionDirection dir)
            : base(SessionType.P2P, dir)
        {
            // AddParticipant is the virtual override, so it also sets RemoteSessionParticipant and
            // creates the property-change subscriptions.
            var tParticipant = new Participant(dialedOutAddress, contact);
            AddParticipant(tParticipant);
            SetSessionName(tParticipant.DisplayName);
        }

        internal override IFlareSession PromoteToAacConference(string remoteAddressToInvite, IContact contact)
        {
            // A null, empty or whitespace address returns null before any merge state is set.
            if (string.IsNullOrWhiteSpace(remoteAddressToInvite))
            {
                return null;
            }
            // Set before the request so the session is already marked while the conference is
            // created.
            IsMergePending = true;

            // Assumes the service is a SessionService. The final false passed here is true when
            // AddCollabMedia makes the same call.
            var aacConference = (this.service as SessionService).RequestCreateAdHocConferenceForPromote(IsVideo, remoteAddressToInvite, contact, this, false);
            (this.service as SessionService).PromoteToAACConference(aacConference, this);
            
            return aacConference;
        }

        internal void RegisterEventHandlers()
        {
            // Enables SessionObjectChangeHandler; without it, object-change events are logged but
            // ignored.
            this.ShouldHandleSessionChangedEvent = true;
            // Each call adds one more subscription of each handler, because C# events keep
            // duplicate handlers rather than replacing them.
            this.service.SessionObjectChanged += this.SessionObjectChangeHandler;
            this.service.SessionStateChanged += this.SessionStateChangeHandler;
        }

        #region ICommandControl

        public override void Start()
        {
            // Start applies dialing rules; DialMessagingService uses the same path without them.
            this.StartCommand(true);
        }

        public override void DialMessagingService()
        {
            this.StartCommand(false);
        }

        public override void End(bool dropAllParticipants)
        {
            // Raised before any check, so listeners hear of the end request even for a pending
            // hard call.
            this.RaiseSessionChangeEvent(FlareSessionEventType.PendingEndCallRequest);

            // if pending hard call don't send end request to server 
            if(CallState == SessionState.InitialOffering)
            {
                // No server request is sent for a call still in InitialOffering; this state is
                // also what SessionStateChangeHandler waits for before detaching the handlers.
                CallState = SessionState.DroppingPendingHardCall;
                return;
            }

            var command = new EndP2PSessionCommand(this, this);
            command.ExecuteNext();
        }

        public override void Accept()
        {
            // Handlers are registered before the accept command runs, so the resulting object
            // changes are handled.
            this.RegisterEventHandlers();
            var command = new AcceptIncomingSessionCommand(this, this.ConnectionId, this.TargetId, this);
            command.ExecuteNext();
        }

        public override void Ignore()
        {
            var command = new IgnoreIncomingSessionCommand(this.Proxy, this.ConnectionId, 0, this);
            command.ExecuteNext();
        }

        public override void Merge(IFlareSession session)
        {
            this.logger.Write(
                TraceEventType.Information,
                "Merge 2 sessions.\nTargetSession=>{0}\nSourceSession=>{1}",
                this,
                session.CurrentSession);

            // Video is used if either side has video; audio plus video gives GALDEVIA_VIDEO.
            MediaType.TYPE inviteMediaType = (this.IsVideo || session.IsVideo)
                                                 ? MediaType.TYPE.GALDEVIA_VIDEO
                                                 : MediaType.TYPE.GALDEVIA_AUDIO;
            // Both sessions are flagged pending; MergeSuccess, MergeFailed or
            // SourceAndTargetSessionMergeFailed responses clear the flags.
            this.IsMergePending = true;
            ((FlareSession)session.CurrentSession).IsMergePending = true;

            this.RaiseSessionChangeEvent(session, FlareSessionEventType.SessionMergeStarted);

            // The Proxy is pointed at the session the merge request returns.
            this.Proxy.TargetSession = this.service.RequestMergeP2PToP2P(
                true,
                inviteMediaType,
                this,
                session.CurrentSession);
        }

        public override void Merge(IFlareSession session,bool mergeAllSession)
        {
            logger.Write(TraceEventType.Information, "Merge 2 sessions.\nTargetSession=>{0}\nSourceSession=>{1}", this, session);

            this.IsMergePending = true;
            (session as FlareSession).IsMergePending = true;

            ITwoPartySession activeP2PSession = null;
        
                // Merges through an IPO ad hoc session at the conference server address from
                // configuration.
                this.service.RequestAdhocIPO(this.configService.OnexPServerClientConfig.ConferenceServerAddress, this, session as ITwoPartySession, activeP2PSession);
         
        }

        public override void Transfer(IFlareSession session)
        {
            // Both sessions are flagged as pending transfer before the service request is made.
            this.IsTransferPending = true;
            ((FlareSession)session).IsTransferPending = true;
            this.logger.Write(
                TraceEventType.Information,
                string.Format(
                    "Processing request to transfer from {0} to {1}",
                    this,
                    session));

            this.service.RequestTransferP2PtoP2P(
                session,
                this);
        }

        #endregion

        #region Add Participants

        public override void AddParticipants(System.Collections.Generic.IList<IContact> contacts)
        {
        }

        /// <summary>
        /// Adds the remote participant with the passed in participant object
        /// </summary>
        /// <param name="participant">The remote participant to add</param>
        /// <remarks>
        /// Use this method when you already have the participant object
        /// If you don't have the participant object, use the method which builds the object for you from the passed in
        /// contact object
        /// </remarks>
        public override void AddParticipant(IParticipant participant)
        {
            // The remote participant becomes the one most recently added.
            base.AddParticipant(participant);
            this.RemoteSessionParticipant = participant;

            // Subscribes only once per session. Prism's false argument keeps a weak reference to
            // the handler, and PublisherThread runs it on the publishing thread.
            if (participantDisplayNameChangeToken == null)
            {
                participantDisplayNameChangeToken =
                    eventAggregator.GetEvent<ParticipantPropertyChangeEvent>()
                                   .Subscribe(
                                       ParticipantDisplayNameChangedHandler,
                                       ThreadOption.PublisherThread,
                                       false,
                                       x => x.Session == Proxy && x.Type == ParticipantPropertyEventType.DisplayName);
            }

            if (participantImageUriChangeToken == null)
            {
                participantImageUriChangeToken =
                    eventAggregator.GetEvent<ParticipantPropertyChangeEvent>()
                                   .Subscribe(
                                       ParticipantImageUriChangedHandler,
                                       ThreadOption.PublisherThread,
                                       false,
                                       x => x.Session == Proxy && x.Type == ParticipantPropertyEventType.ImageUri);
            }

            // The session name and image are set from the new participant right away instead of
            // waiting for a change event.
            SetSessionName(participant.DisplayName);
            SetSessionImageUri(participant.ImageUri);
        }

        /// <summary>
        /// Adds the remote participant with the passed in dialed out address and the contact associated with
        /// that address
        /// </summary>
        /// <param name="dialedOutAddress">The dial address</param>
        /// <param name="contact">The contact associated with that address</param>
        public override void AddParticipant(string dialedOutAddress, IContact contact)
        {
            base.AddParticipant(dialedOutAddress, contact);
        }

        #endregion

        #region Others

        public override void AddCollabMedia()
        {
            this.logger.Write(
                TraceEventType.Information,
                "Escalating into conference by adding collab into\nSession=>{0}\nIsBeingEscalated",
                this,
                this.IsBeingEscalated);

            // A second escalation request is logged and dropped.
            if (this.IsBeingEscalated)
            {
                this.logger.Write(
                    TraceEventType.Error,
                    "An attempt was made to escalate a two party call which was already in the process of being escalated");
                return;
            }

            this.IsBeingEscalated = true;
            // An ad hoc conference is requested with no address and no contact, so only this
            // call's party is carried over.
            var aacConference =
                (this.service as SessionService).RequestCreateAdHocConferenceForPromote(
                    this.IsVideo,
                    string.Empty,
                    null,
                    this,
                    true);
            (this.service as SessionService).PromoteToAACConference(aacConference, this);

            this.RaiseSessionChangeEvent(FlareSessionEventType.SessionEscalationStarted);

            // Change session wrapper target session to Conference 
            this.Proxy.TargetSession = aacConference;
        }

        #endregion

        private void SessionObjectChangeHandler(object sender, SessionObjectChangedEventArgs e)
        {
            this.logger.Write(
                TraceEventType.Information,
                string.Format(
                    "Processing session object changed [shouldHandle={0}]. This session: {1} from {2} to {3}", this.ShouldHandleSessionChangedEvent, this, e.OldFlareSession, e.NewFlareSession));

            // Every session receives every object-change event, so events about other sessions are
            // dropped.
            if (e.OldFlareSession != this)
            {
                return;
            }

            // Nothing is redirected unless RegisterEventHandlers enabled handling and a Proxy
            // exists.
            if (this.ShouldHandleSessionChangedEvent && this.Proxy != null)
            {
                // A switch to any conference type redirects the Proxy and activates it.
                if ((e.NewFlareSession is AacConference || e.NewFlareSession is CMConference || e.NewFlareSession is IPOAdhocSession) && e.OldFlareSession is TwoPartySession)
                {
                    this.logger.Write(TraceEventType.Information, string.Format("Changing P2P session to {0}", e.NewFlareSession));
                    this.Proxy.TargetSession = e.NewFlareSession;
                    this.Proxy.ActivateTargetSession();
                }
                else if (e.NewFlareSession is TwoPartySession && e.OldFlareSession is TwoPartySession)
                {
                    // A P2P-to-P2P switch redirects only during a transfer prepared by
                    // GetReadyToTransfer that is not conference related.
                    if (TransferMediator != null)
                    {
                        if (!TransferMediator.IsRequestConferenceRelated)
                        {
                            this.logger.Write(TraceEventType.Information, string.Format("Transferring session from {0} to {1}", e.OldFlareSession, e.NewFlareSession));
                            this.Proxy.TargetSession = e.NewFlareSession;
                            this.Proxy.ActivateTargetSession();
                        }
                    }

                }
            }
        }

        private void SessionStateChangeHandler(object sender, SessionStatusEventArgs e)
        {
            // Only this session entering DroppingPendingHardCall detaches its service handlers and
            // aggregator subscriptions.
            if (e.Session == this && e.CurrentState == SessionState.DroppingPendingHardCall)
            {
                this.service.SessionObjectChanged -= this.SessionObjectChangeHandler;
                this.service.SessionStateChanged -= this.SessionStateChangeHandler;
                eventAggregator.GetEvent<ParticipantPropertyChangeEvent>().Unsubscribe(participantDisplayNameChangeToken);
                eventAggregator.GetEvent<ParticipantPropertyChangeEvent>().Unsubscribe(participantImageUriChangeToken);
            }
        }

        #region ICommandResponseHandler

        public override void HandleCommandRequestResponse(CommandBaseResponse requestResponse)
        {
            // The base class handles the response first; exactly one branch below then runs. The
            // type checks come before the context check, so a StateChangeToInvalidSession answer
            // to an accept command only destroys the session.
            base.HandleCommandRequestResponse(requestResponse);

            if (requestResponse.ResponseType == SparkResponseStatusType.SessionModeChanged)
            {
                this.RaiseSessionChangeEvent(FlareSessionEventType.SessionControlledChanged);
            }
            else if (requestResponse.ResponseType == SparkResponseStatusType.SessionStateChanged)
            {
                this.RaiseSessionChangeEvent(FlareSessionEventType.StateChange);
            }
            else if (requestResponse.ResponseType == SparkResponseStatusType.SessionCallInformationUpdate)
            {
                this.RaiseSessionChangeEvent(FlareSessionEventType.CallInformationLabelChanged);
            }
            else if (requestResponse.ResponseType == SparkResponseStatusType.SessionParticipantModification)
            {
                this.RaiseSessionChangeEvent(FlareSessionEventType.SessionParticipantModification);
            }
            else if (requestResponse.ResponseType == SparkResponseStatusType.SessionCapabilitiesChanged)
            {
                this.RaiseSessionChangeEvent(FlareSessionEventType.SessionCapabilitiesChanged);
            }
            else if (requestResponse.ResponseType == SparkResponseStatusType.MergeSuccess)
            {
                // Success and failure both clear the merge flag and reset the Proxy target set in
                // Merge.
                IsMergePending = false;
                this.RaiseSessionChangeEvent(FlareSessionEventType.SessionMergeEnded);
                if (Proxy != null)
                {
                    Proxy.ResetTargetSession();
                }
            }
            else if (requestResponse.ResponseType == SparkResponseStatusType.MergeFailed)
            {
                IsMergePending = false;
                this.RaiseSessionChangeEvent(FlareSessionEventType.SessionMergeFailed);
                if (Proxy != null)
                {
                    Proxy.ResetTargetSession();
                }
            }
            else if (requestResponse.ResponseType == SparkResponseStatusType.StateChangeToInvalidSession)
            {
                CallState = SessionState.SessionDestroyed;
            }
            else if (requestResponse.ResponseType == SparkResponseStatusType.SourceAndTargetSessionMergeFailed)
            {
                // Assumes this response type is always a MultiSessionOperationResponse. The flags
                // and Proxy targets of both sessions are cleared before the failure is raised on
                // the source session's Proxy.
                MultiSessionOperationResponse response = (MultiSessionOperationResponse)requestResponse;
                    
                ((FlareSession)response.SourceSession).IsMergePending = false;
                if (((FlareSession)response.SourceSession).Proxy != null)
                {
                    ((FlareSession)response.SourceSession).Proxy.TargetSession = null;
                }
                    
                ((FlareSession)response.TargetSession).IsMergePending = false;
                if (((FlareSession)response.TargetSession).Proxy != null)
                {
                    ((FlareSession)response.TargetSession).Proxy.TargetSession = null;
                }

                this.RaiseSessionChangeEvent(response.SourceSession.Proxy, FlareSessionEventType.SessionMergeFailure);
            }
            else if (
                requestResponse.ResponseType == SparkResponseStatusType.TransferSuccess
                || requestResponse.ResponseType == SparkResponseStatusType.TransferFailed)
            {
                // The context is taken as a BlindTransferCommand, whose transferee and target the
                // handler reads.
                this.HandleBlindTransferCommandResponse(
                    requestResponse.ResponseContext as BlindTransferCommand, 
                    requestResponse.ResponseType);
            }
            else if (requestResponse.ResponseContext is AcceptIncomingSessionCommand)
            {
                this.HandleAcceptIncomingSessionCommandResponse(
                    requestResponse.ResponseContext as AcceptIncomingSessionCommand,
                    requestResponse.ResponseType);
            }
        }

        private void StartCommand(bool isDialingRuleApplied)
        {
            // Handlers are registered before the create command, and PendingStartCallRequest is
            // raised only after ExecuteNext returns.
            this.RegisterEventHandlers();
            var command = new CreateP2PSessionCommand(this, isDialingRuleApplied, this);
            command.ExecuteNext();
            this.RaiseSessionChangeEvent(FlareSessionEventType.PendingStartCallRequest);
        }
        #endregion
    }
}
