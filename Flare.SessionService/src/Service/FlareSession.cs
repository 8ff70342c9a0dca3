using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Galdevia.UCA.Logger;
using Flare.AggregatedContactsService.Constants;
using Flare.AggregatedContactsService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework;
using Flare.Framework.Base;
using Flare.Framework.Commands;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Enums;
using Flare.Framework.Events;
using Flare.Framework.Interfaces;
using Flare.Framework.Utility;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.Factory;
using Flare.VideoService.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using SparkManager;

namespace Flare.SessionService.Service
{
    /// <summary>
    /// Manages all of the generic parametric data needed to understand the state of the call. This includes
    /// information about all of the participants involved in the call, and keeps track of things such as the 
    /// number of active participants.
    /// </summary>
    public class FlareSession : IFlareSession, IOperationalCapabilityAccessor, IFlareSessionOperations, IModeratorControlsFunctions, ICommandResponseHandler
    {
        #region Instance variables

        private int connectionId = 0;
        private Enums.SessionState currentState = Enums.SessionState.Ready;
        private Enums.SessionState callState = Enums.SessionState.Ready;
        private SessionDescription sessionInfo;

        //Session variables
        private Enums.SessionDirection direction = Enums.SessionDirection.Undefined;
        private bool isVideo = false;
        private bool allowStartWebCollab = false;
        private SessionTransferMediator transferMediator = null;

        //State variables
        private bool isHeld = false;
        private bool isAudioMuted = false;
        private bool isVideoMuted = false;

        //Are we waiting for the StateChanged event marking the start of the Conference Session?
        protected bool isMergePending = false;
        protected bool isTransferPending;

        private List<IParticipant> participants = new List<IParticipant>();
        private List<IParticipant> participantsToAdd = new List<IParticipant>();
        private List<IParticipant> toBeMergedParticipants = new List<IParticipant>();
        /// <summary>
        /// -1 means there is no merge or transfer target.
        /// </summary>
        private int targetId = -1; //the sparkConnection object with which to merge or transfer

        private bool canParticipateInMergeAllSessions = false;

        private IOperationalCapabilityCollection capabilityCollection;
        private IOperationalCapabilityUpdater capabilityUpdater;
        private bool isInLineInUseState = false;
        private int lineAppearanceId;
        private IFlareSession proxy;
        private IParticipant remoteSessionParticipant = null;
        private DateTime startTime;
        private DateTime endTime;

        private CollaborationState webCollaborationState = CollaborationState.NotEstablished;

        private bool shouldHandleObjectChange = false;

        /// <summary>
        /// Field initializers resolve these from the service locator before any constructor body
        /// runs. The container must have all six services registered before a session is created,
        /// or construction fails.
        /// </summary>
        protected readonly IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        protected readonly ISessionService service = ServiceLocator.Current.GetInstance<ISessionService>();
        protected readonly ISessionProxyManager proxyManager = ServiceLocator.Current.GetInstance<ISessionProxyManager>();
        protected readonly IConfigurationService configService = ServiceLocator.Current.GetInstance<IConfigurationService>();
        protected readonly IVideoService videoService = ServiceLocator.Current.GetInstance<IVideoService>();
        protected readonly ILogger logger = ServiceLocator.Current.GetInstance<ILogger>();

        #endregion Instance variables

        #region Event Declarations
        /// <summary>
        /// Starting with an empty handler means invoking the event never meets a null delegate,
        /// even with no subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion Event Declarations 

        #region Constructors

        /// <summary>
        /// FlareSession's constructor
        /// </summary>
        /// <param name="type">FlareSession's type, this should always be a concrete type</param>
        /// <param name="connectionId">FlareSession's connectionId</param>
        /// <param name="direction">FlareSession's sessionDirections (Incoming/Outgoing)</param>
        protected FlareSession(SessionType type, int connectionId, SessionDirection direction, int spotlightSessionId)
            : this(type, connectionId, new List<IParticipant>(), string.Empty, false, false, false, SessionState.Ready, SessionState.Ready, direction, false, spotlightSessionId)
         {
         }

        /// <summary>
        /// FlareSession's constructor
        /// </summary>
        /// <param name="type">FlareSession's type, this should always be a concrete type</param>
        /// <param name="connectionId">FlareSession's connection Id</param>
        /// <param name="direction">FlareSession's sessionDirections (Incoming/Outgoing)</param>
        /// <param name="session">underlying FlareSession's object</param>
        protected FlareSession(SessionType type, int connectionId, SessionDirection direction, FlareSession session)
            : this(type, connectionId, session.Participants, session.SessionRemoteAddress, session.IsAudioMuted, session.IsVideoMuted, session.IsHeld,
                   session.CallState, session.CallState, direction, session.IsVideo, session.AssociatedSpotlightSessionId, session.RemoteSessionParticipant,
                   session.IsInLineInUseState)
        {
        }

        /// <summary>
        /// FlareSession's constructor
        /// </summary>
        /// <param name="type">FlareSession's type, this should always be a concrete type</param>
        /// <param name="connectionId">FlareSession's connection Id</param>
        /// <param name="direction">FlareSession's sessionDirections (Incoming/Outgoing)</param>
        /// <param name="participants">FlareSession’s list of participant(IParticipant)</param>
        /// <param name="remoteAddress">FlareSession’s remote side’s SIP URI</param>
        /// <param name="session">underlying FlareSession's object</param>
        protected FlareSession(SessionType type, int connectionId, SessionDirection direction, List<IParticipant> participants, string remoteAddress,
                               FlareSession session)
            : this(type, connectionId, participants, remoteAddress, session.IsAudioMuted, session.IsVideoMuted, session.IsHeld,
                   session.CallState, session.CallState, direction, session.IsVideo, session.AssociatedSpotlightSessionId, session.RemoteSessionParticipant,
                   session.IsInLineInUseState)
        {
        }

        /// <summary>
        /// FlareSession's constructor
        /// </summary>
        /// <param name="type">FlareSession's type, this should always be a concrete type</param>
        /// <param name="connectionId">FlareSession's connection Id</param>
        /// <param name="session">underlying FlareSession's object</param>
        protected FlareSession(SessionType type, int connectionId, FlareSession session)
            : this(type, connectionId, session.Participants, session.SessionRemoteAddress, session.IsAudioMuted, session.IsVideoMuted, session.IsHeld,
                   session.CallState, session.CallState, session.Direction, session.IsVideo, session.AssociatedSpotlightSessionId, session.RemoteSessionParticipant)
        {
        }

        /// <summary>
        /// FlareSession's constructor
        /// </summary>
        /// <param name="type">FlareSession's type, this should always be a concrete type</param>
        /// <param name="direction">FlareSession's sessionDirections (Incoming/Outgoing)</param>
        protected FlareSession(SessionType type, SessionDirection direction, int spotlightSessionId)
            : this(type, -1, new List<IParticipant>(), string.Empty, false, false, false, SessionState.Ready, SessionState.Ready, direction, false, spotlightSessionId)
        {
        }

        /// <summary>
        /// FlareSession's constructor
        /// </summary>
        /// <param name="type">FlareSession's type, this should always be a concrete type</param>
        /// <param name="session">underlying FlareSession's object</param>
        protected FlareSession(SessionType type, IFlareSession session)
            : this(type, session.ConnectionId, session.Participants, session.SessionRemoteAddress, session.IsAudioMuted, session.IsVideoMuted, session.IsHeld,
                   session.CallState, session.CurrentState, session.Direction, session.IsVideo, session.AssociatedSpotlightSessionId, session.RemoteSessionParticipant)
        {
        }

        /// <summary>
        /// This constructor provides the ability for subtypes to initialize the session with a given state.
        /// 
        /// Reason for: Initializing the merged session 'state' with the appropriate FlareSessionState type.
        /// </summary>
        private FlareSession(SessionType type, int connectionId, IList<IParticipant> participants, string sessionRemoteAddress, bool isAudioMuted = false,
                             bool isVideoMuted = false, bool isHeld = false, SessionState callState = SessionState.Ready, SessionState currentState = SessionState.Ready,
                             SessionDirection direction = SessionDirection.Undefined, bool isVideo = false, int associatedSpotlightId = -1, IParticipant remoteSessionParticipant = null,
                             bool isInLineInUseState = false)
        {
            // An empty list is accepted; only a null list is rejected.
            if (participants == null)
            {
                throw new InvalidOperationException("participants == null");
            }

            if (connectionId < 0)
            {
                connectionId = (GetHashCode() * -1);
            }

            // Set before the capability factories receive this object, so ConcreteType is already
            // final if they read it.
            ConcreteType = type;

            //initialize the operational capabilities collection
            this.InitOperationalCapability();

            ConnectionId = connectionId;

            // Added directly rather than through AddParticipant. There is no duplicate check, no
            // ParticipantAdded event, and each participant's SessionProxy is left as it was. When
            // copying from another session, the same participant objects sit in both lists.
            Participants.AddRange(participants);
            SessionRemoteAddress = sessionRemoteAddress;
            // From here on, values go through the property setters. Proxy is still null, so their
            // session events are only logged; only PropertyChanged is raised.
            IsAudioMuted = isAudioMuted;
            IsVideoMuted = isVideoMuted;
            IsHeld = isHeld;
            // The CallState assignment, when it differs from the stored state, runs the full
            // CallState setter, including SessionService.ChangeState, while this object is still
            // being constructed.
            CallState = callState;
            CurrentState = currentState;
            Direction = direction;
            IsVideo = isVideo;
            AssociatedSpotlightSessionId = associatedSpotlightId;
            RemoteSessionParticipant = remoteSessionParticipant;
            IsInLineInUseState = isInLineInUseState;
        }

        /// <summary>
        /// Initialize operational capability
        /// </summary>
        private void InitOperationalCapability()
        {
            CapabilityCollection = ServiceLocator.Current.GetInstance<SessionOperationalCapabilityCollectionFactory>().GetCollection(this);
            // No constructor assigns Proxy, so the updater is always built here with a null proxy.
            CapabilityUpdater = ServiceLocator.Current.GetInstance<SessionOperationalCapabilityUpdatorFactory>().GetUpdator(this, Proxy, CapabilityCollection);
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Gets the current FlareSession concrete type, Can be on of these types:
        /// 1. SessionType.TwoPartySession
        /// 2. SessionType.SingleCallConferenceSession
        /// 3. SessionType.TwoCallConferenceSession
        /// 4. SessionType.AacConferenceSession
        /// 5. SessionType.CollaborationSession
        /// 6. SessionType.ObserverSession
        /// 7. SessionType.TransferredOutSession
        /// 8. SessionType.TransferredInSession
        /// 9. SessionType.RecoveryOneSession
        /// 10. SessionType.RecoveryTwoSession
        /// 11. SessionType.ExternalCallOutSession
        /// 12. SessionType.BroadcastSession
        /// 13. SessionType.MusicOnHoldSession
        /// 14. SessionType.OnPremMSAdhocConferenceSession
        /// 15. SessionType.RBRSession
        /// </summary>
        public SessionType ConcreteType
        {
            // Fixed by the constructor for the life of the object.
            get;
            private set;
        }

        public List<IParticipant> Participants
        {
            // The live list is handed out, so changes made through it bypass the participant
            // events.
            get { return participants; }
        }

        /// <summary>
        /// Each read returns a new empty list. In this class, nothing inserted or removed through
        /// it is kept, and the Destroyed loop finds no one. Types that track exited participants
        /// override this.
        /// </summary>
        public virtual IList<IParticipant> ExitedParticipants
        {
            get { return new List<IParticipant>(); }
        }

        /// <summary>
        /// Deletes all participants. Should be called mainly when a session is ending.
        /// </summary>
        public void RemoveAllParticipants()
        {
            this.logger.Write(TraceEventType.Information, "All participants removed\nSession=>{0}", this);
            // Each participant is marked Ended and reported while it is still in the list, which
            // is cleared only afterwards. Handlers must not add or remove participants here, since
            // changing a List during foreach throws InvalidOperationException.
            foreach (IParticipant participantToBeDeleted in this.Participants)
            {
                participantToBeDeleted.ParticipationState = ParticipationState.Ended;
                this.RaiseSessionChangeEvent(FlareSessionEventType.ParticipantRemoved, participantToBeDeleted);
            }
            Participants.Clear();
            OnPropertyChanged(() => Participants);            
        }

        /// <summary>
        /// This method sets all participants as dropped
        /// </summary>
        public void MarkAllParticipantsDropped()
        {
            // Unlike RemoveAllParticipants, the participants stay in the list and no event is
            // raised.
            foreach (IParticipant participantToBeDeleted in this.Participants)
            {
                participantToBeDeleted.ParticipationState = ParticipationState.Ended;
            }
        }

        /// <summary>
        /// This flag is set to true when we are waiting for the in progress of the creation 
        /// of a multiple way session
        /// </summary>
        public bool IsMergePending
        {
            get 
            { 
                return isMergePending; 
            }
            internal set
            {
                if (isMergePending != value)
                {
                    isMergePending = value;
                    RaisePropertyChangeEvent(SessionPropertyEventType.IsMergePending, value);
                }
            }
        }

        /// <summary>
        /// This value represents the id of the conversation/IM/CIM session that initiates this session
        /// </summary>
        public int AssociatedSpotlightSessionId
        {
            // Constructors with no associated session pass -1.
            get; 
            set; 
        }

        /// <summary>
        /// Is the session pickup in progress
        /// </summary>
        public bool IsPickupInProgress
        {
            // Changed only by StartPickupInProgress and StopPickupInProgress, and no event is
            // raised.
            get;
            private set;  
        }

        /// <summary>
        /// Is the session now in IN_USE state
        /// </summary>
        public bool IsInLineInUseState
        {
            get
            {
                return isInLineInUseState;
            }
            protected set
            {
                if (isInLineInUseState != value)
                {
                    isInLineInUseState = value;
                    this.OnPropertyChanged(() => this.IsInLineInUseState);
                }
            }
        }

        /// <summary>
        /// Are we waiting for a transfer event
        /// </summary>
        public bool IsTransferPending
        {
            get 
            { 
                return isTransferPending; 
            }
            internal set
            {
                if (isTransferPending != value)
                {
                    isTransferPending = value;
                    RaisePropertyChangeEvent(SessionPropertyEventType.IsTransferPending, value);
                }
            }
        }

        /// <summary>
        /// A flag that help UI to know whether or not the particular ObjectChangedEvent should be handled.
        /// Note: This flag was a hack to solve the problem of merging two caller's calls quickly. The company compnay network was too quick for when it comes to 
        /// sending out 'ObjectChangedEvents' therefore all call journeys got passed into the created conference session.
        /// </summary>
        public bool ShouldHandleSessionChangedEvent
        {
           // A plain flag: assigning it raises no event.
           get { return shouldHandleObjectChange; } 
           set { shouldHandleObjectChange = value; }
        }

        /// <summary>
        /// This is where all information about the transfer may be found while it is in progress.
        /// </summary>
        internal SessionTransferMediator TransferMediator
        {
            get 
            { 
                return transferMediator;  
            }
            set
            {
                //IsTransferPending lags behind the actual capability of the library, so we just always localize the value
                //to what we believe should be correct. There are some cases where we just don't know when the Transfer capability
                //ran out on the underlying library. To get around this, localizing this value will be the best and most accurate
                //guess possible. Since we are considering it, we might as well do it in the right place.
                IsTransferPending = (value == null ? false : true);

                // IsTransferPending and its event change before this field is stored. Anything run
                // during that event still reads the previous mediator.
                transferMediator = value;
            }
        }

        /// <summary>
        /// Cabability collection for all session supports
        /// </summary>
        protected IOperationalCapabilityCollection CapabilityCollection
        {
            get
            {
                // Created on first read if nothing was assigned earlier.
                return capabilityCollection ?? (capabilityCollection = ServiceLocator.Current.GetInstance<SessionOperationalCapabilityCollectionFactory>().GetCollection(this));
            }
            set
            {
                // Write-once: an assignment after the collection exists is ignored, so the first
                // value, assigned or created, stays for the session's lifetime.
                if (capabilityCollection == null)
                {
                    capabilityCollection = value;
                }
            }
        }


        /// <summary>
        /// Cabability updator for all session supports
        /// </summary>
        protected IOperationalCapabilityUpdater CapabilityUpdater
        {
            get
            {
                return capabilityUpdater ?? (capabilityUpdater = ServiceLocator.Current.GetInstance<SessionOperationalCapabilityUpdatorFactory>().GetUpdator(this, Proxy, CapabilityCollection));
            }
            set
            {
                // Write-once, like CapabilityCollection: later assignments are ignored.
                if (capabilityUpdater == null)
                {
                    capabilityUpdater = value;
                }
            }
        }

        #endregion Properties

        #region Method Declarations

        public virtual IParticipant GetParticipantInFocus()
        {
            return null;
        }

        public IParticipant GetParticipantByUri(string uri)
        {
            var extractedUri = AggregatedContactsServiceConstants.EndpointUriFilterRegex.Replace(uri, string.Empty).Trim();

            foreach (var p in this.Participants)
            {
                // The first participant in list order that passes the check wins; null is returned
                // when none does. A null uri throws ArgumentNullException from Regex.Replace
                // above.
                if (SipUriUtil.DoesEndWith(extractedUri, p.UriHandle))
                    return p;
            }

            return null;
        }

        public IParticipant GetParticipantByParticipantAddress(string participantAddress)
        {
            //try to extract rgslId from the participantAddress first
            if (participantAddress.ToLower().Contains("rgslid="))
            {
                var participantId = Participant.ExtractRgslidFromParticipantId(participantAddress);
                foreach (var p in this.Participants)
                {
                    if (p.Rgslid == participantId)
                        return p;
                }
            }

            //try to extract ccid from the participantAddress second
            if (participantAddress.ToLower().Contains("ccid="))
            {
                var ccid = Participant.ExtractCcidFromAddress(participantAddress);
                foreach (var p in this.Participants)
                {
                    // Ccid is compared by value.
                    if (p.Ccid.Equals(ccid))
                        return p;
                }
            }

            //fallback to getParticipantByUri
            return GetParticipantByUri(participantAddress);
        }

        /// <summary>
        /// Retrieves a human readable display of the state of the sessionData object.
        /// </summary>
        /// <returns>The human readable display of the object</returns>
        public override string ToString()
        {
            StringBuilder participantOutput = new StringBuilder();
            foreach (IParticipant participant in Participants)
            {
                participantOutput.AppendFormat("Participant=>{0}", participant);
            }
            // Invariant culture keeps log output the same on every machine. Participants are
            // appended with no separator between them.
            return string.Format(CultureInfo.InvariantCulture, "\n" +
                "***\nSessionType={0}\nConnectionID={1}\nConferenceId={2}\nCurrentState={3}\nCallState={4}\nIsHeld={5}\nIsMergePending={6}\n{7}",
                GetType(), ConnectionId, ConferenceId, CurrentState, CallState, IsHeld, IsMergePending, participantOutput.ToString());
        }

        /// <summary>
        /// Decides if one FlareSession is equal to another FlareSession
        /// Session comparison is requierd for ToastController functionality
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Any IFlareSession with the same ConnectionId counts as equal, so two distinct
            // objects sharing an id compare equal.
            bool isSame = false;
            IFlareSession fs = obj as IFlareSession;
            if (fs != null && ConnectionId == fs.ConnectionId)
                isSame = true;
            return isSame;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion Method Declarations ToString

        #region Property implementation

        public virtual IList<IParticipant> GetExitedParticipants(string uri)
        {
            return new List<IParticipant>();
        }

        public virtual IParticipant GetLocalParticipant()
        {
            //default behavior
            return null;
        }

        public string GetSessionName()
        {
            return SessionInfo.SessionName;
        }

        public void SetSessionName(string name)
        {
            SessionInfo.SessionName = name;
            this.RaisePropertyChangeEvent(SessionPropertyEventType.SessionNameChanged, this.SessionInfo);
        }

        public Uri GetSessionImageUri()
        {
            return SessionInfo.SessionImageUri;
        }

        public void SetSessionImageUri(Uri imageUri)
        {
            SessionInfo.SessionImageUri = imageUri;
            this.RaisePropertyChangeEvent(SessionPropertyEventType.SessionNameChanged, this.SessionInfo);
        }

        /// <summary>
        /// Gets the list of participants.
        /// To be overriden by AAC and Collaboration sessions.
        /// </summary>
        /// <param name="participationState">Returns the list of participants
        /// with the requested state. Default is 'Active'.</param>
        /// <returns></returns>
        public virtual IList<IParticipant> GetParticipants(ParticipationState participationState = ParticipationState.Active)
        {
            // This base version ignores participationState and returns the live Participants list
            // itself. Callers that change the result change the session.
            return Participants;
        }

        #endregion Property implementation

        #region Methods implementation

        /// <summary>
        /// Starts pickup in progress
        /// </summary>
        public void StartPickupInProgress()
        {
            IsPickupInProgress = true;
        }

        /// <summary>
        /// Stops pickup in progress
        /// </summary>
        public void StopPickupInProgress()
        {
            IsPickupInProgress = false;
        }

        /// <summary>
        /// Join line in use
        /// </summary>
        public void JoinLineInUse()
        {
            AbstractCommand command = new JoinLineInUseCommand(this, this);
            command.ExecuteNext();
        }

        /// <summary>
        /// Mutes the session for audio and/or video.
        /// </summary>
        /// <param name="mediaType">Describes which types of media to mute</param>
        public void MuteSession(FlareSessionMediaType mediaType)
        {
            // Only the exact value Audio changes anything, and it only sets the flag; no command
            // is sent. Any other media type leaves the flags as they are.
            if (FlareSessionMediaType.Audio == mediaType)
            {
                IsAudioMuted = true;
            }
        }

        /// <summary>
        /// Unmutes the session for audio and/or video.
        /// </summary>
        /// <param name="mediaType">Describes which types of media to unmute</param>
        public void UnmuteSession(FlareSessionMediaType mediaType)
        {
            if (FlareSessionMediaType.Audio == mediaType)
            {
                IsAudioMuted = false;
            }
        }

        /// <summary>
        /// Override for AAC & Collaboration
        /// </summary>
        /// <returns></returns>
        public virtual bool IsLocalConferenceParticipantNetworkAudioMuted()
        {
            return false;
        }

        /// <summary>
        /// Handle the command request response
        /// </summary>
        /// <param name="requestResponse">Parsed command response type</param> 
        public virtual void HandleCommandRequestResponse(CommandBaseResponse requestResponse)
        {
            //default implementation is to raise the event no matter what
            this.logger.Write(TraceEventType.Information, "Handling responseType={0}", requestResponse.ResponseType);
            // Each successful response maps to one Performed event. A Transfer response is
            // reported as BlindTransferPerformed and Start as
            // CollaborationCapabilityRequestComplete. The listed error and status types, and any
            // type not listed, raise nothing.
            switch (requestResponse.ResponseType)
            {
                case SparkResponseStatusType.Hold:
                    RaiseSessionChangeEvent(FlareSessionEventType.HoldPerformed);
                    break;
                case SparkResponseStatusType.Unhold:
                    RaiseSessionChangeEvent(FlareSessionEventType.UnholdPerformed);
                    break;
                case SparkResponseStatusType.Merge:
                    RaiseSessionChangeEvent(FlareSessionEventType.MergePerformed);
                    break;
                case SparkResponseStatusType.Transfer:
                    RaiseSessionChangeEvent(FlareSessionEventType.BlindTransferPerformed);
                    break;
                case SparkResponseStatusType.PartyJoin:
                    RaiseSessionChangeEvent(FlareSessionEventType.PartyJoinPerformed);
                    break;
                case SparkResponseStatusType.Mute:
                    RaiseSessionChangeEvent(FlareSessionEventType.MutePerformed);
                    break;
                case SparkResponseStatusType.Unmute:
                    RaiseSessionChangeEvent(FlareSessionEventType.UnmutePerformed);
                    break;
                case SparkResponseStatusType.Start:
                    RaiseSessionChangeEvent(FlareSessionEventType.CollaborationCapabilityRequestComplete);
                    break;
                //These are error or status events that we do not yet handle
                case SparkResponseStatusType.Connect:
                case SparkResponseStatusType.Error:
                case SparkResponseStatusType.Terminate:
                case SparkResponseStatusType.CommunicationError:
                case SparkResponseStatusType.GeneralError:
                case SparkResponseStatusType.SSLNotConfiged:
                    break;
            }
        }

        /// <summary>
        /// Saves the state of the current FlareSession object and creates a memento for it.
        /// </summary>
        /// <returns>There may be more to this implementation. This method is here as a stub. This is a method for 
        /// implementation of a memento pattern. This pattern is present so that we may undo certain changes to the
        /// state of the objects instantiated within our object model. This method should be overridden by concrete
        /// implementers of FlareSession as a means for providing us the ability to save the state of our object
        /// as an object entity unto itself. This entity can later be restored by our call to RestoreFromMemento, which
        /// accepts our freshly created object as a parameter.</returns>
        internal virtual BasicMemento SaveToMemento()
        {
            return new BasicMemento();
        }

        /// <summary>
        /// This method will restore the FlareSession's state according to a memento.
        /// </summary>
        /// <param name="memento">The memento containing the state of FlareSession object.</param>
        internal virtual void RestoreFromMemento(BasicMemento memento)
        {
            return;
        }

        #endregion Methods implementation

        #region Methods

        /// <summary>
        /// Updates the session properties as a result of a change to the
        /// session state.
        /// </summary>
        /// <param name="currentState"></param>
        private void UpdateStateDependentProperties(SessionState currentState)
        {
            // CurrentState is the only input here. OnHold sets IsHeld; Established and OffHold
            // (resumed) clear it.
            // ConferenceEstablished marks a merge as pending, and the three conference control
            // states clear that mark. Other states leave both flags untouched.
            switch (currentState)
            {
                case SessionState.OnHold:
                    IsHeld = true;
                    break;

                case SessionState.Established:
                case SessionState.OffHold:
                    IsHeld = false;
                    break;

                case SessionState.ConferenceEstablished:
                    IsMergePending = true;
                    break;

                case SessionState.CreateConference:
                case SessionState.ModerateConference:
                case SessionState.DropConferee:
                    IsMergePending = false;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Helper method for making sure we localize OnPropertyChanged implementation
        /// to this class and all inheritors.
        /// </summary>
        /// <typeparam name="TProperty"></typeparam>
        /// <param name="property"></param>
        protected void OnPropertyChanged<TProperty>(Expression<Func<TProperty>> property)
        {
            if (PropertyChanged != null)
            {
                // The lambda must be a plain member access such as () => IsHeld, or this cast
                // throws InvalidCastException. Only the member name is sent to listeners.
                PropertyChanged(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
            }
        }          

        /// <summary>
        /// Adds a new participant for a conversation/IM/conference session.
        /// </summary>
        /// <param name="newParticipant">The new participant to be added to the conference.</param>
        internal IParticipant AddNewParticipant(IParticipant newParticipant)
        {
            // The argument is returned even when AddParticipant ignored it as null or a duplicate.
            AddParticipant(newParticipant);
            return newParticipant;
        }

        /// <summary>
        /// Get the nth position participant from the ExitedParticipants list
        /// NOTE: Can only return the exitedParticipant, so it's not good for calculations
        /// </summary>
        /// <param name="uri">The uri to return index of</param>
        /// <param name="contact">The contact that joined the call</param>
        /// <returns>An exited participant if present</returns>
        internal virtual IParticipant GetExitedParticipant(string uri, IContact contact)
        {
            return null;
        }

        /// <summary>
        /// This method is called by the sessionService layer when there is a call being transferred.
        /// Therefore, the created transferredMediator will already have a reference to the targetSession,
        /// which is being created by the library at the very moment. The other part of the transferMedaitor,
        /// however, is considered kind of lazt loaded, which is created via the public property called
        /// transferMediator.
        /// </summary>
        internal virtual void GetReadyToTransfer(CallBeingTransferredEvent callBeingTransferredEventData)
        {
            // The target session gets the connection id from the event and an Outgoing direction.
            // Assigning the mediator also sets IsTransferPending to true.
            TransferMediator = new SessionTransferMediator(this,
                new TwoPartySession(SessionType.TransferredInSession, callBeingTransferredEventData.targetConnectionId, SessionDirection.Outgoing, this),
                callBeingTransferredEventData.isConferenceRelated, callBeingTransferredEventData.isTransferee);
        }

        /// <summary>
        /// This method undoes all of the operations that have been performed as a result of calling our
        /// GetReadyToTransfer method. This method is considered to be a "non-permanent" state change in 
        /// that it is used only once (if at all) during any given conversation.
        /// </summary>
        internal void UndoReadyToTransfer()
        {
            TransferMediator = null;
        }

        /// <summary>
        /// If the conversation object is currently acting as the initiator of a blind or consultative
        /// transfer, this method will return the transferMediator associated with the target, if the
        /// connectionID parameter matches it.
        /// </summary>
        /// <param name="connectionId"></param>
        /// <returns></returns>
        internal SessionTransferMediator GetTransferMediatorForTargetSession(int connectionId)
        {
            // Null when no transfer is in progress or the mediator's target has a different
            // connection id.
            if (TransferMediator != null && TransferMediator.TargetSession.ConnectionId == connectionId)
            {
                return TransferMediator;
            }
            return null;
        }

        /// <summary>
        /// Add an ExitedParticipants to list.
        /// If added from network, it makes sure the user is not already in the ExitedParticipants list. If not it adds it in .
        /// The ExitedParticipants is stored on the Base FlareSession even though this method only gets called by 
        /// Aac and Collaboration types
        /// </summary>
        /// <param name="exitedParticipant">The participant</param>
        /// <param name="isNetworkTriggeredAdd">bool to denote if this was called from the network</param>
        /// <returns>The participant if it was added or already existed</returns>
        internal IParticipant AddExitedParticipant(IParticipant exitedParticipant,
                                                    bool isNetworkTriggeredAdd)
        {
            IParticipant newExistedParticipant = null;
            if (isNetworkTriggeredAdd)
            {
                //See if the participant is already in the ExitedParticipant collection
                newExistedParticipant =
                    ((List<IParticipant>)ExitedParticipants).Find(participant => participant.Ccid.Equals(exitedParticipant.Ccid) && Guid.Empty != participant.Ccid);

                //if not insert the new participant into the collection
                if (newExistedParticipant == null)
                {
                    newExistedParticipant = InsertNewExitedParticipant(exitedParticipant);
                }
            }
            else
            {
                //for non net work added, we just insert the new element into the collection
                newExistedParticipant = InsertNewExitedParticipant(exitedParticipant);
            }

            return newExistedParticipant;
        }

        /// <summary>
        /// Remove an exited participant from the exited list
        /// </summary>
        /// <param name="participantToRemove">The participant to remove</param>
        /// <returns>Whether or not the remove worked</returns>
        internal IParticipant RemoveExitedParticipant(IParticipant participantToRemove)
        {
            //participants without ccid are inserted into this list during
            //AD init, but can never be removed because they don't have a ccid
            //ParticipantRemoved will now always return true because of this
            if (ExitedParticipants.Remove(participantToRemove))
            {
                return participantToRemove;
            }
            return null;
        }

        /// <summary>
        /// This method performs the operations necessary for marking the end of a transfer. Basically
        /// clean up state so that a new transfer may be performed.
        /// </summary>
        internal void ProcessEstablishedEvent()
        {
            // Clearing the mediator also clears IsTransferPending. With no transfer pending,
            // nothing happens.
            if (IsTransferPending)
            {
                UndoReadyToTransfer();
            }
        }

        /// <summary>
        /// This method is invoked after a transfer to an external endpoint fails. See the users guide for more information.
        /// </summary>
        internal void ProcessTransferFailedEvent(FlareSession recoverySourceSession)
        {
            // Copied before anything is published, so subscribers to BlindTransferFailed already
            // see the recovery session in this session's state. The assignment also re-derives
            // IsHeld and IsMergePending on that session.
            recoverySourceSession.CurrentState = CurrentState;

            FlareSessionChangeInfo info = new FlareSessionChangeInfo(this, FlareSessionEventType.BlindTransferFailed, recoverySourceSession);
            // Published straight through the event aggregator rather than the proxy, so these go
            // out even when Proxy is null. Order: transfer failed, this session destroyed and
            // created again, then the recovery session's first participant swapped for this
            // session's first.
            eventAggregator.GetEvent<FlareSessionChangeEvent>().Publish(info);

            info = new FlareSessionChangeInfo(this, FlareSessionEventType.SessionDestroyed);
            eventAggregator.GetEvent<FlareSessionChangeEvent>().Publish(info);

            info = new FlareSessionChangeInfo(this, FlareSessionEventType.SessionCreated);
            eventAggregator.GetEvent<FlareSessionChangeEvent>().Publish(info);

            // Participants[0] is read on both sessions. Either list being empty throws
            // ArgumentOutOfRangeException, so each must hold at least one participant.
            info = new FlareSessionChangeInfo(recoverySourceSession, FlareSessionEventType.SessionParticipantRemoved,
                recoverySourceSession.Participants[0]);
            eventAggregator.GetEvent<FlareSessionChangeEvent>().Publish(info);

            info = new FlareSessionChangeInfo(recoverySourceSession, FlareSessionEventType.SessionParticipantAdded,
                Participants[0]);
            eventAggregator.GetEvent<FlareSessionChangeEvent>().Publish(info);
        }

        /// <summary>
        /// Removes all participants and detaches this session from its proxy.
        /// </summary>
        internal virtual void Destroy()
        {
            RemoveAllParticipants();
            // Participants are cleared first, so the proxy change reaches none of them. The
            // ParticipantRemoved events from RemoveAllParticipants still go through the old proxy.
            this.Proxy = null;
        }

        #endregion Methods

        #region Helper Methods

        /// <summary>
        /// Help add a ExitedParticipant to the ExitedParticipants list
        /// </summary>
        /// <param name="exitedParticipant">The participant to be added</param>
        /// <returns>The participant</returns>
        private IParticipant InsertNewExitedParticipant(IParticipant exitedParticipant)
        {
            // Newest first: each exited participant goes in at index 0.
            ExitedParticipants.Insert(0, exitedParticipant);
            return exitedParticipant;
        }
        /// <summary>
        /// FlareSession's constructor
        /// </summary>
        /// <param name="type">FlareSession's type, this should always be a concrete type</param>
        /// <param name="direction">FlareSession's sessionDirections (Incoming/Outgoing)</param>
        /// <remarks>Be careful with calling this CTOR. NEVER EVER use this i.e. (do not send connectionId) except trying to call it for Non-p2P (Two party) objects.</remarks>
        /// <remarks><see cref="FlareSession(SessionType,int,SessionDirection,int)"/></remarks>
        protected FlareSession(SessionType type, SessionDirection direction)
            : this(type, -1, new List<IParticipant>(), string.Empty, false, false, false, SessionState.Ready, SessionState.Ready, direction, false, -1)
        {
        }
        #endregion Helper Methods

        #region IFlareSession implementation

        #region Properties

        internal SessionDescription SessionInfo
        {
            get { return sessionInfo ?? (sessionInfo = new SessionDescription()); }
        }

        /// <summary>
        /// The pending replacement of this session; the proxy holds it, so a session without a
        /// proxy has none.
        /// </summary>
        public IFlareSession TargetSession
        {
            get { return this.proxy != null ? this.proxy.TargetSession : null; }
            set
            {
                if (this.proxy != null)
                {
                    this.proxy.TargetSession = value;
                }
            }
        }

        public void ActivateTargetSession()
        {
            if (this.proxy != null)
            {
                this.proxy.ActivateTargetSession();
            }
        }

        public void ResetTargetSession()
        {
            if (this.proxy != null)
            {
                this.proxy.ResetTargetSession();
            }
        }

        /// <summary>
        /// The proxy object that holds references to this conversation.
        /// </summary>
        public IFlareSession Proxy
        {
            get 
            { 
                return proxy; 
            }
            internal set
            {
                logger.Write(TraceEventType.Information, "\nOldProxy={0}\nNewProxy={1}", proxy, value);
                if (proxy != value)
                {
                    proxy = value;
                    // Participants are repointed only when the proxy actually changes. The log
                    // line is written on every assignment.
                    UpdateSessionProxyOnParticipants();
                }
            }
        }

        /// <summary>
        /// The unique ID of the FlareConnection object associated with this conversation.
        /// </summary>
        public int ConnectionId
        {
            get 
            { 
                return connectionId;
            }
            set
            {
                if (value != connectionId)
                {
                    connectionId = value;
                    OnPropertyChanged(() => ConnectionId);
                }
            }
        }

        /// <summary>
        /// The unique ID of the parent FlareConference object associated with this conversation.
        /// </summary>
        public int ConferenceId { get; set; }

        /// <summary>
        /// The current state of the connection, best represented by FlareSessionState enum.
        /// </summary>
        public Enums.SessionState CurrentState
        {
            get 
            { 
                return currentState; 
            }
            set
            {
                Flare.SessionService.Enums.SessionState oldState = currentState;
                currentState = value;

                // Runs on every assignment, even when the state is unchanged, and before the
                // CurrentState notification. Any IsHeld or IsMergePending events therefore reach
                // listeners first. Those setters notify only on an actual change.
                UpdateStateDependentProperties(currentState);

                if (currentState != oldState)
                {
                    logger.Write(TraceEventType.Information, 
                                 "OldState={0} NewState={1}\nSession=>{2}", oldState , currentState, this);
                    OnPropertyChanged(() => CurrentState);
                }
            }
        }

        /// <summary>
        /// This is a property transform of call state used by the application.
        /// </summary>
        public Enums.SessionState CallState
        {
            get 
            { 
                return callState; 
            }
            set
            {
                if (value != callState)
                {
                    logger.Write(TraceEventType.Information,
                        "SessionType={0}, ConnectionId={1}, currentCallState={2}, newCallState={3} IsProxyNull={4}",
                        GetType(), ConnectionId, callState, value, Proxy == null);

                    callState = value;
                    OnPropertyChanged(() => CallState);
                    // After this event, the registered ISessionService is cast to the concrete
                    // SessionService for ChangeState. Any other implementation makes that cast
                    // throw InvalidCastException.
                    RaisePropertyChangeEvent(SessionPropertyEventType.CallState, callState);

                    //let's manage our dependencies between this session and the session service.
                    //this needs to be done after we raise the call state change event
                    //therefore, the UI can do work needed before the session is destroyed by
                    //the session service
                    ((SessionService)service).ChangeState(this, callState);

                    // Runs only after the session service has handled the change. Every
                    // participant still held in any of the lists, and the remote participant, is
                    // marked Ended. The lists themselves are not cleared.
                    if (Enums.SessionState.Destroyed == callState)
                    {
                        // Local time, as DateTime.Now gives it. This is the only place in this
                        // class that sets EndTime.
                        EndTime = System.DateTime.Now;

                        foreach (IParticipant participant in Participants)
                        {
                            participant.ParticipationState = ParticipationState.Ended;
                        }

                        foreach (IParticipant participant in ParticipantsToAdd)
                        {
                            participant.ParticipationState = ParticipationState.Ended;
                        }

                        foreach (IParticipant participant in ToBeMergedParticipants)
                        {
                            participant.ParticipationState = ParticipationState.Ended;
                        }
                        
                        foreach (IParticipant participant in ExitedParticipants)
                        {
                            participant.ParticipationState = ParticipationState.Ended;
                        }

                        if (RemoteSessionParticipant != null)
                        {
                            RemoteSessionParticipant.ParticipationState = ParticipationState.Ended;
                        }
                    }
                }
            }
        }

        public CollaborationState WebCollaborationState
        {
            get
            {
                return webCollaborationState;
            }
            set
            {
                if (value != webCollaborationState)
                {
                    webCollaborationState = value;
                    OnPropertyChanged(() => WebCollaborationState);
                    RaisePropertyChangeEvent(SessionPropertyEventType.CollaborationState, webCollaborationState);
                }
            }
        }

        /// <summary>
        /// This contains the SipAddress of the remote party for both incoming and outgoing calls, regardless
        /// of who inititated the pickup.
        /// </summary>
        public string SessionRemoteAddress
        {
            get; set;
        }

        public IParticipant RemoteSessionParticipant
        {
            get
            {
                return remoteSessionParticipant;
            }
            internal set
            {
                // Only a real change is processed, in three cases. A value already in Participants
                // is taken, and a previous remote participant that has left that list is marked
                // Exited. A value outside the list with the same UriHandle as the current one is
                // marked Exited and dropped, and nothing is raised. Any other value, null
                // included, replaces the current one.
                if (remoteSessionParticipant != value)
                {
                    logger.Write(TraceEventType.Information, 
                                 "Participants.Contains={0}\nOld RemoteSessionParticipant={1}\nNew RemoteSessionParticipant={2}", 
                                 Participants.Contains(value), remoteSessionParticipant, value);

                    if (Participants.Contains(value))
                    {
                        if (remoteSessionParticipant != null && !Participants.Contains(remoteSessionParticipant)) //old re session participant is no longer in the participants list, mark it as exited
                        {
                            remoteSessionParticipant.ParticipationState = ParticipationState.Exited;
                        }
                    }
                    else if (remoteSessionParticipant != null && value != null && remoteSessionParticipant.UriHandle == value.UriHandle)
                    {
                        // Example: the current remote participant is A with handle X. Object B
                        // also has handle X but is not in Participants. B is marked Exited and the
                        // setter returns before storing it, so A stays and no
                        // RemoteSessionParticipant event is raised.
                        value.ParticipationState = ParticipationState.Exited;
                        return;
                    }

                    // Reached when the value is a listed participant, is null, or has a different
                    // UriHandle. In the last two cases the previous remote participant is not
                    // marked Exited.
                    remoteSessionParticipant = value;
                    RaisePropertyChangeEvent(SessionPropertyEventType.RemoteSessionParticipant, remoteSessionParticipant);
                }
             }
        }

        /// <summary>
        /// Incoming or Outgoing call.
        /// </summary>
        public Enums.SessionDirection Direction
        {
            get 
            { 
                return direction; 
            }
            set
            {
                if (direction != value)
                {
                    direction = value;
                    OnPropertyChanged(() => Direction);
                }
            }
        }

        public int LineAppearanceId
        {
            get { return lineAppearanceId; }
            set
            {
                if (lineAppearanceId != value)
                {
                    lineAppearanceId = value;
                    RaisePropertyChangeEvent(SessionPropertyEventType.LineAppearanceIdChanged, lineAppearanceId);
                }
            }
        }

        public DateTime StartTime
        {
            get { return startTime; }
            internal set 
            {
                if (startTime != value)
                {
                    startTime = value;
                    RaisePropertyChangeEvent(SessionPropertyEventType.StartTime, startTime);
                }
            }
        }

        public DateTime EndTime
        {
            get { return endTime; }
            internal set
            {
                // No notification is raised for EndTime.
                if (endTime != value) 
                {
                    endTime = value;
                }
            }
        }

        /// <summary>
        /// specifies if this is a video call.
        /// </summary>
        public bool IsVideo
        {
            get 
            { 
                return isVideo;            
            }
            set
            {
                if (isVideo != value)
                {
                    isVideo = value;
                    OnPropertyChanged(() => IsVideo);
                    RaisePropertyChangeEvent(SessionPropertyEventType.IsVideo, isVideo);
                }
            }
        }

        public virtual bool IsCollabLocallyConnected { get; set; }

        public bool AllowStartWebCollab
        {
            get
            {
                return allowStartWebCollab;
            }
            set
            {
                if (allowStartWebCollab != value)
                {
                    allowStartWebCollab = value;
                    OnPropertyChanged(() => AllowStartWebCollab);
                }
            }
        }

        /// <summary>
        /// specifies if this call is on hold.
        /// </summary>
        public bool IsHeld
        {
            get 
            { 
                return isHeld;
            }
            set
            {
                if (isHeld != value)
                {
                    isHeld = value;
                    OnPropertyChanged(() => IsHeld);
                    RaisePropertyChangeEvent(SessionPropertyEventType.HoldChanged, isHeld);
                }
            }
        }

        /// <summary>
        /// specifies if this call is muted for audio.
        /// </summary>
        public bool IsAudioMuted
        {
            get 
            { 
                return isAudioMuted;            
            }
            set
            {
                if (isAudioMuted != value)
                {
                    isAudioMuted = value;
                    OnPropertyChanged(() => IsAudioMuted);
                    RaisePropertyChangeEvent(SessionPropertyEventType.IsAudioMuted, isAudioMuted);
                }
            }
        }

        /// <summary>
        /// specifies if this call is muted for video.
        /// </summary>
        public bool IsVideoMuted
        {
            get 
            { 
                return isVideoMuted;            
            }
            set
            {
                if (isVideoMuted != value)
                {
                    isVideoMuted = value;
                    RaisePropertyChangeEvent(SessionPropertyEventType.IsVideoMuted, isVideoMuted);
                }
            }
        }

        /// <summary>
        /// An elapsed tick timer object used by the view model to display a human readable time delta.
        /// </summary>
        public ISessionTimer SessionElapsedTickTimer
        {
            // Always throws on a concrete session.
            get { throw new InvalidOperationException("Cannot retrieve elapsed time from a concrete session object."); }
        }

        /// <summary>
        /// This target ID contains the connectionId of the FlareSession object with whom we are trying to transfer or merge.
        /// </summary>
        public int TargetId
        {
            get
            {
                return targetId;
            }
            internal set
            {
                if (targetId != value)
                {
                    // Stored without any notification. -1 means no target.
                    targetId = value;
                }
            }
        }
        /// <summary>
        /// Conference Participant can be moderated all at once to play music or broadcast a message to themselves 
        /// </summary>
        public virtual bool IsLectureModeOn
        {
            get;
            set;
        }

        /// <summary>
        /// Conference is locked if no new participants can be added to the conference  when lock is applied.
        /// </summary>
        public virtual bool IsLocked
        {
            get;
            set;
        }

        /// <summary>
        /// If the conferenece can be moderated at all using UCM or MMR Vxml. 
        /// </summary>
        public virtual bool IsLocallyModerated
        {
            get;
            internal set;
        }
       
        /// <summary>
        /// Checks if the conferenece supports music or not 
        /// </summary>
        public virtual bool IsConferenceMusicOn
        {
            get;
            internal set;
        }

        /// <summary>
        /// Checks if the local user is muted (locally) 
        /// </summary>
        public virtual bool IsConferenceAudioMuted
        {
            get;
            internal set;
        }

        /// <summary>
        /// Checks if the online conferenece can support a max time of participants or not
        /// </summary>
        public virtual bool MaxNumberOfParticipantsReached
        {
            get;
            internal set;
        }

        public virtual int ConferenceParticipantCount
        {
            get;
            internal set;
        }

        public virtual int MaxNumberOfParticipantsAllowed
        {
            get;
            internal set;
        }

        public virtual bool ContinueAfterModeratorHangup
        {
            get;
            set;
        }

        public virtual bool IsConferenceVideoEnabled
        {
            get;
            set;
        }

        public virtual bool IsEntryExitTonesOn
        {
            get;
            set;
        }

        public virtual Uri WebConferenceUri
        {
            get;
            set;
        }

        public virtual bool IsInitializingWebConference
        {
            get;
            set;
        }

        public virtual bool IsWebConferenceActive
        {
            get;
            set;
        }

        public virtual string ConferenceLabel
        {
            get;
            internal set;
        }

        public List<IParticipant> ParticipantsToAdd
        {
            get
            {
                return participantsToAdd;
            }
            protected set // this is protected temporarily while evil mergeAll logic is still in the app layer
            {
                // Replaces the list reference itself; anyone holding the old list keeps the old
                // one.
                if (participantsToAdd != value)
                {
                    participantsToAdd = value;
                }
            }
        }

        public List<IParticipant> ToBeMergedParticipants
        {
            get
            {
                return toBeMergedParticipants;
            }
            protected set // this is protected temporarily while evil mergeAll logic is still in the app layer
            {
                // Replaces the list reference itself; anyone holding the old list keeps the old
                // one.
                if (toBeMergedParticipants != value)
                {
                    toBeMergedParticipants = value;
                }
            }
        }
        #endregion Properties

        #region Methods

        public IFlareSession CurrentSession
        {
            get
            {
                // Always null on a concrete session.
                return null;
            }
        }

        public bool CanParticipateInMergeAllSessions
        {
            get
            {
                return this.canParticipateInMergeAllSessions;
            }
            // Notifies on every assignment, even when the value is unchanged.
            set
            {
                this.canParticipateInMergeAllSessions = value;
                OnPropertyChanged(() => CanParticipateInMergeAllSessions);
            }
        }

        #region Private helper methods

        protected void RaisePropertyChangeEvent(SessionPropertyEventType type, object value)
        {
            logger.Write(TraceEventType.Information, "EventType={0}, value={1}\nSession=>{2}\nProxy=>{3}", type, value, this, Proxy);
            // Without a proxy the event is only logged and reaches no one else, which holds
            // throughout construction. The proxy must be a SessionProxy, or the cast throws
            // InvalidCastException.
            if (Proxy != null)
            {
                ((SessionProxy)Proxy).RaisePropertyChangeEvent(type, value);
            }
        }

        protected void RaiseSessionChangeEvent(FlareSessionEventType type)
        {
            logger.Write(TraceEventType.Information, "EventType={0}\nSession=>{1}\nProxy=>{2}", type, this, Proxy);
            // Same rule: logged only when there is no proxy, and the proxy must be a SessionProxy.
            if (Proxy != null)
            {
                ((SessionProxy)Proxy).RaiseSessionChangeEvent(type);
            }
        }

        protected void RaiseSessionChangeEvent(IFlareSession theOtherSession, FlareSessionEventType type)
        {
            logger.Write(TraceEventType.Information, "EventType={0}\nThisSession=>{1}\nTheOtherSession=>{2}\nProxy=>{3}", type, this, theOtherSession, Proxy);
            // Same rule: logged only when there is no proxy, and the proxy must be a SessionProxy.
            if (Proxy != null)
            {
                ((SessionProxy)Proxy).RaiseSessionChangeEvent(theOtherSession, type);
            }
        }

        protected void RaiseSessionChangeEvent(FlareSessionEventType type, object value)
        {
            this.logger.Write(TraceEventType.Information, "EventType={0}, value={1}\nSession=>{2}\nProxy=>{3}", type, value, this, Proxy);
            // Same rule: logged only when there is no proxy, and the proxy must be a SessionProxy.
            if (this.Proxy != null)
            {
                ((SessionProxy)this.Proxy).RaiseSessionChangeEvent(type, value);
            }
        }
        #endregion

        internal virtual IFlareSession PromoteToAacConference(string participantToInvite, IContact contact)
        {
            // Throws unless a subtype overrides it.
            throw new NotImplementedException("This operation is not supported fot this session.");
        }

        /// <summary>
        /// This methods raises event based
        /// </summary>
        /// <param name="oldParticipants">old Participants before participants got updated</param>
        internal void NotifyParticipantDelta(IList<IParticipant> oldParticipants)
        {
            // Additions are reported before removals, and membership is decided by Equals.
            // Example: old list [A, B], current list [B, C] raises ParticipantAdded for C, then
            // ParticipantRemoved for A.
            foreach (IParticipant p in Participants)
            {
                if (!oldParticipants.Contains(p))
                {
                    RaiseSessionChangeEvent(FlareSessionEventType.ParticipantAdded, p);
                }
            }

            foreach (IParticipant p in oldParticipants)
            {
                if (!Participants.Contains(p))
                {
                    RaiseSessionChangeEvent(FlareSessionEventType.ParticipantRemoved, p);
                }
            }
        }
        
        internal virtual void InviteParticipant(string participantAddress, IContact contact)
        {
            // Throws unless a subtype overrides it.
            throw new NotImplementedException("This operation is not supported fot this session.");
        }

        internal virtual void UpdateSessionProxyOnParticipants()
        {
            // The foreach casts each element to Participant, so every entry must be that type or
            // InvalidCastException is thrown.
            foreach (Participant participant in Participants)
            {
                participant.SessionProxy = this.Proxy;
            }
        }

        public void BroadcastCurrentCapability()
        {
            CapabilityUpdater.BroadcastCurrentState();
        }

        public void BroadcastCurrentState()
        {
            // Re-sends current values whether or not they changed, so a newly attached listener
            // can catch up. Without a proxy, nothing is delivered.
            this.RaisePropertyChangeEvent(SessionPropertyEventType.LineAppearanceIdChanged, LineAppearanceId);
            this.RaisePropertyChangeEvent(SessionPropertyEventType.HoldChanged, IsHeld);
            this.RaisePropertyChangeEvent(SessionPropertyEventType.IsAudioMuted, IsAudioMuted);
            this.RaisePropertyChangeEvent(SessionPropertyEventType.IsVideoMuted, IsVideoMuted);

            // Same cast as above: every entry must be a Participant.
            foreach (Participant participant in Participants)
            {
                participant.BroadcastCurrentState();
            }
        }

        /// <summary>
        /// Reads go through CapabilityCollection, which is created on first use if needed.
        /// </summary>
        public bool IsEnabled(global::FlarePolicy.FlareCapabilityIdentifier capabilityType)
        {
            return CapabilityCollection.IsEnabled(capabilityType);
        }

        public object GetData(global::FlarePolicy.FlareCapabilityIdentifier capabilityType)
        {
            return CapabilityCollection.GetData(capabilityType);
        }

        public global::FlarePolicy.ICapability GetCapability(global::FlarePolicy.FlareCapabilityIdentifier capabilityType)
        {
            return CapabilityCollection.GetCapability(capabilityType);
        }

        public virtual void ReadyToEnd()
        {
        }

        /// <summary>
        /// Start this FlareSession
        /// </summary>
        public virtual void Start()
        {
        }

        public virtual void DialMessagingService()
        {
        }

        /// <summary>
        /// Sends a request to the underlying library to release the conversation (Drops all users).
        /// </summary>
        /// <param name="dropAllParticipants"></param>
        public virtual void End(bool dropAllParticipants)
        {
        }

        public virtual void Hold()
        {
            AbstractCommand command = new HoldP2PSessionCommand(this, this);
            command.ExecuteNext();
            RaiseSessionChangeEvent(FlareSessionEventType.HoldInitiated);
        }

        public virtual void Unhold()
        {
            AbstractCommand command = new UnholdP2PSessionCommand(this, proxyManager.SessionsManaged, proxyManager.IsDeviceAudioMuted, this);
            command.ExecuteNext();
            RaiseSessionChangeEvent(FlareSessionEventType.UnholdInitiated);
        }

        /// <summary>
        /// Mutes the current FlareSession
        /// </summary>
        public virtual void Mute(bool isVideo)
        {
            // A held call is not muted: no command is sent and no MuteInitiated event is raised.
            if (!IsHeld)
            {
                AbstractCommand command = new SessionMuteCommand(this, isVideo, this);
                command.ExecuteNext();
                RaiseSessionChangeEvent(FlareSessionEventType.MuteInitiated);
            }
        }

        public virtual void UnMute(bool isVideo)
        {
            AbstractCommand command = new SessionUnmuteCommand(this, isVideo, this);
            command.ExecuteNext();
            RaiseSessionChangeEvent(FlareSessionEventType.UnmuteInitiated);
        }
        
        public virtual void Accept()
        {
        }

        public virtual void Ignore()
        {
        }

        public virtual void Merge(IFlareSession session)
        {

        }
        
        public virtual void Transfer(IFlareSession session)
        {

        }

        public virtual void AddParticipants(IList<IContact> contacts)
        {
        }

        public bool IsConferenceUriAvailable()
        {
            Value conferenceUriValue = configService.GetSettingByName("ConferenceFactoryURI");
            // True only when the setting exists and its string value is not blank.
            return !(conferenceUriValue == null || string.IsNullOrWhiteSpace(conferenceUriValue.stringValue));
        }

        public void AddParticipants(IList<IParticipant> participants)
        {
            foreach (IParticipant p in participants)
            {
                this.AddParticipant(p);
            }
        }
        /// <summary>
        /// Adds a new participant when sipURI is determined that is in addition to the other parties involved in
        /// the conversation. This is called explicitly from many-way conversations. 
        /// </summary>
        /// <param name="participant"></param>
        public virtual void AddParticipant(IParticipant participant)
        {
            // Null and participants already in the list by Equals are ignored without an event.
            if ((participant != null) && (!Participants.Contains(participant)))
            {
                logger.Write(TraceEventType.Information, "Adding a new participant. Participant=>{0}", participant);
                Participants.Add(participant);
                ((Participant)participant).SessionProxy = this.Proxy;
                OnPropertyChanged(() => Participants);
                RaiseSessionChangeEvent(FlareSessionEventType.ParticipantAdded, participant);
            }
        }

        /// <summary>
        /// Adds a new participant to conversation with participantAddress and ContactData information
        /// This method should be used if we need to dial out a new participant. 
        /// The ContactData information help determine routeType during dial out.
        /// </summary>
        /// <param name="dialedOutAddress"></param>
        /// <param name="contact"></param>
        public virtual void AddParticipant(string dialedOutAddress, IContact contact)
        {
            var participant = new Participant(dialedOutAddress, contact);
            this.AddParticipant(participant);
        }

        public virtual void AddParticipant(string participantAddress, string displayName, bool isFocus, ParticipationState participationState)
        {
            // Throws unless a subtype overrides it.
            throw new NotImplementedException("FlareSession does not add a participant with isFocus property.");
        }


        /// <summary>
        /// Removes an existing participant from the conference
        /// </summary>
        /// <param name="participant"></param>
        public virtual void RemoveParticipant(IParticipant participant)
        {
            if (participant == null)
            {
                // A null participant throws here rather than being ignored as in AddParticipant.
                throw new ArgumentException("parameter participant==null");
            }

            Participants.Remove(participant);
            participant.ParticipationState = ParticipationState.Ended;

            OnPropertyChanged(() => Participants);
            RaiseSessionChangeEvent(FlareSessionEventType.ParticipantRemoved, participant);
        }

        /// <summary>
        /// Escalate video for the session
        /// </summary>
        public void AddVideoMedia()
        {
            // VideoMediumAdded is raised as soon as the request call returns, not when escalation
            // completes.
            videoService.RequestEscalateVideo(this, configService.RemoteVideoStreams);
            RaiseSessionChangeEvent(FlareSessionEventType.VideoMediumAdded);
        }

        /// <summary>
        /// De-Escalate video for the session
        /// </summary>
        public void RemoveVideoMedia()
        {
            videoService.RequestDeEscalateVideo(this);
            // VideoMediumRemoved is likewise raised as soon as the request returns.
            RaiseSessionChangeEvent(FlareSessionEventType.VideoMediumRemoved);
        }

        /// <summary>
        /// Gets the number of participants in a 'ringing' state.
        /// </summary> 
        public virtual int GetInvitingParticipantCount()
        {
            // Returning the total number of participants if the call is dialing out, connecting to endpoint or ringing at other side 
            if (CallState == Enums.SessionState.Ready || Enums.SessionState.Connecting == CallState || Enums.SessionState.Queued == CallState)
                return Participants.Count;
            else
                return 0;
        }

        /// <summary>
        /// Add collaboration media to the call to start an ect desktop share session
        /// </summary>
        public virtual void AddCollabMedia()
        {           
        }

        /// <summary>
        /// Remove Collaboration media to end an ect desktop share session
        /// </summary>
        public virtual void RemoveCollabMedia()
        {           
        }

        /// <summary>
        /// Sends a DTMF dial digit  
        /// </summary>
        /// <param name="digit">"0".."9","*","#"</param>
        public virtual void SendDTMFDigit(string digit)
        {
            //do nothing
        }


        /// <summary>
        /// This method is overridden by RecoverySessionOne
        /// </summary>
        /// <param name="session"></param>
        /// <param name="mergeAllSession"></param>
        public virtual void Merge(IFlareSession session, bool mergeAllSession)
        {
        }


       /// <summary>
        /// This method performs a blind transfer.
        /// </summary>
        /// <param name="transferTarget"></param>
        public virtual void BlindTransfer(string transferTarget)
        {
            AbstractCommand command = new BlindTransferCommand(this, false, transferTarget, this);
            command.ExecuteNext();
            // Set once the command is dispatched, without creating a mediator, so TransferMediator
            // can be null while IsTransferPending is true. BlindTransferInitiated follows once
            // ExecuteNext returns.
            IsTransferPending = true;
            RaiseSessionChangeEvent(FlareSessionEventType.BlindTransferInitiated);
        }

        [Obsolete]
        public void ApplyModeratorFunction(ConferenceModeratorFunction functionToToggle)
        {
            throw new InvalidOperationException("This method should not be invoked");
        }


        [Obsolete]
        public void ApplyModeratorFunctionToParticipant(ConferenceModeratorParticipantFunction functionToApply, IParticipant participant)
        {
            throw new InvalidOperationException("This method should not be invoked");
        }

        #endregion Methods
        #endregion IFlareSession implementation
    }
}
