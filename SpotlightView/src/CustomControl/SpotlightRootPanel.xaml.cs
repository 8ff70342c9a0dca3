/*
 * Keeps the call UI's spotlights in step with the session service and with the user. Session
 * service events arrive on other threads and are passed through OnUiThread. Each event's session
 * is matched to its spotlight by reference in spotlightSessions, the one list every method shares.
 * Session states are mapped by GetSpotlightSessionEvent to events for that spotlight's state
 * machine. In the other direction, spotlights report user actions through PerformSpotlightUIAction
 * and PerformSpotlightMergeAction, which either call the session service or feed the state
 * machine. The constructor subscribes to the service at once, but RootPanelDataContext is set
 * later, so every use of the view model first checks it for null.
 */
namespace SpotlightView.CustomControl
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using Flare.ConfigurationService.Interfaces;
    using Flare.Framework.CustomEventArgs;
    using Flare.Framework.Interfaces;
    using Flare.LoginService.Interfaces;
    using Flare.SessionService.CustomEventArgs;
    using Flare.SessionService.Enums;
    using Flare.SessionService.Interfaces;
    using SpotlightView.Commands;
    using SpotlightView.CustomControl.Carousel.CustomControl;
    using SpotlightView.CustomControl.Channel_Buttons;
    using SpotlightView.CustomControl.MessageWindow;
    using SpotlightView.CustomControl.Spotlight.Enum;
    using SpotlightView.Enums;
    using SpotlightView.StateMachine;
    using SpotlightView.ViewModels;
    using SpotlightView.WebCollab;

    /// <summary>
    /// Interaction logic for SpotlightRootPanel.xaml: the host of the call UI. It owns the
    /// spotlights (one per call, plus an empty one to drop contacts on), turns the session
    /// service's events into spotlight events, carries out the actions the spotlights ask for,
    /// and merges, transfers or joins sessions that are dragged onto each other.
    /// </summary>
    public partial class SpotlightRootPanel : UserControl, ISpotlightUserActionObserver
    {
        #region Fields

        private readonly ILogger logger;
        private readonly ISessionService sessionService;
        private readonly ILoginService loginService;
        /// <summary>
        /// Holds incoming sessions that are offered in the incoming call panel and do not yet have
        /// a spotlight.
        /// </summary>
        private readonly IncomingSessionController incomingSessionController;
        /// <summary>
        /// Moves spotlights between positions; it receives this panel in both of its first two
        /// arguments.
        /// </summary>
        private readonly SpotlightRotationController rotationController;
        private readonly MultiSessionHoldSessionRequestController multiSessionHoldController;
        /// <summary>
        /// Takes queued mute requests through ApplyGlobalMuteState, and also takes mute
        /// notifications directly whenever no view model is set.
        /// </summary>
        private readonly FakePerSessionMuteSessionRequestController muteRequestController;

        /// <summary>
        /// Every spotlight, visible or behind, with or without a session.
        /// </summary>
        private readonly List<SpotlightSession> spotlightSessions;
        /// <summary>
        /// Pre-incremented in CreateSpotlightSession, so the first spotlight gets id 1. Ids are not
        /// reused after a spotlight is removed.
        /// </summary>
        private int lastSpotlightSessionId;
        /// <summary>
        /// Null until MainWindow sets RootPanelDataContext; every method that uses it checks it
        /// first.
        /// </summary>
        private SpotlightRootPanelViewModel rootPanelDataContext;

        #endregion

        #region Constructor

        /// <summary>
        /// Resolved from the container; subscribes to the session service at once, so no session
        /// event is missed.
        /// </summary>
        public SpotlightRootPanel(ISessionService sessionService, ILoginService loginService, IConfigurationService configService, ILogger logger)
        {
            // Must run first: ChannelButtonsRow and SpotlightRootGrid come from the XAML and are
            // used further down in this constructor.
            this.InitializeComponent();
            this.logger = logger;
            this.sessionService = sessionService;
            this.loginService = loginService;
            this.spotlightSessions = new List<SpotlightSession>();

            // The controllers are built before the session service subscriptions below, because
            // the event handlers use them.
            this.rotationController = new SpotlightRotationController(this, this, logger);
            this.incomingSessionController = new IncomingSessionController(this, logger);
            this.multiSessionHoldController = new MultiSessionHoldSessionRequestController(this, logger);
            this.muteRequestController = new FakePerSessionMuteSessionRequestController(this, logger);
            // Created before the channel buttons view model, which is given this controller as its
            // WebCollab value.
            this.WebCollabController = new WebCollabController(this, configService, logger);
            this.WebCollabController.WebCollabWindowOpened += this.WebCollabWindowOpenedEventHandler;
            this.WebCollabController.WebCollabWindowClosed += this.WebCollabWindowClosedEventHandler;

            this.ChannelButtonsRow.DataContext = new ChannelButtonsViewModel { SpotlightRootPanel = this, WebCollab = this.WebCollabController, ConfigService = configService, LoginService = loginService };
            this.ChannelButtonsRow.ConfigurationService = configService;
            this.ChannelButtonsRow.ChannelButtonClicked += this.ChannelButtonClickedEventHandler;

            // Subscribed last, so a handler never runs against a half-built panel. Each handler
            // marshals its work onto the UI thread.
            this.sessionService.SessionAdded += this.SessionAddedEventHandler;
            this.sessionService.SessionStateChanged += this.SessionStateChangedEventHandler;
            this.sessionService.MuteStateChanged += this.MuteStateChangedEventHandler;
            this.sessionService.ConferenceParticipantsListChanged += this.ConferenceParticipantsListChangedEventHandler;
            this.sessionService.ConferenceChanged += this.ConferenceChangedEventHandler;
            this.sessionService.ConferenceParticipantChanged += this.ConferenceParticipantChangedEventHandler;
            this.sessionService.ParticipantChanged += this.ParticipantChangedEventHandler;
            this.sessionService.SparkResponseStatusReceived += this.SparkResponseStatusReceivedEventHandler;
            this.sessionService.SessionObjectChanged += this.SessionObjectChangedEventHandler;
            this.sessionService.Reset += this.ResetEventHandler;
        }

        #endregion

        #region Events and properties

        /// <summary>
        /// Raised when a moderator invites this user to a conference's web collaboration; the
        /// handler calls back with true when the user joins.
        /// </summary>
        public event Action<SpotlightSession, IConferenceParticipant, Action<bool>> OnShowWebCollabInviteEvent;

        /// <summary>
        /// Raised when a shown web collaboration invitation no longer applies.
        /// </summary>
        public event Action OnHideWebCollabInviteEvent;

        /// <summary>
        /// Setting a non-null view model passes it the mute controller and the logger, links it to
        /// the channel buttons, and starts listening for its calling-mode requests. Setting null
        /// only clears the DataContext.
        /// </summary>
        public SpotlightRootPanelViewModel RootPanelDataContext
        {
            get
            {
                return this.rootPanelDataContext;
            }
            set
            {
                this.rootPanelDataContext = value;
                this.DataContext = value;
                if (value != null)
                {
                    value.FakePerSessionMuteSessionRequestController = this.muteRequestController;
                    value.FlareLogger = this.logger;
                    this.ChannelButtonsRow.ViewModel.SpotlightRootPanelViewModel = value;
                    value.InitiateSessionUsingCallingModeRequestEvent += this.InitiateSessionUsingCallingModeRequestEventHandler;
                }
            }
        }

        /// <summary>
        /// Sends e-mail for the participants' e-mail action.
        /// </summary>
        public IEmailSender EmailSender { get; set; }

        public ISessionService SessionService
        {
            get { return this.sessionService; }
        }

        public WebCollabController WebCollabController { get; private set; }

        /// <summary>
        /// The number of spotlights that hold a session.
        /// </summary>
        public int SpotlightSessionCount
        {
            // The empty spotlight is not counted. For example, two calls plus the empty spotlight
            // give three list entries and a count of 2.
            get { return this.spotlightSessions.Count(s => s.NetworkSession != null); }
        }

        /// <summary>
        /// The merge or transfer prompt being shown, or null.
        /// </summary>
        public SpotlightPromptMessageWindow VisiblePrompt { get; private set; }

        #endregion

        #region Spotlights

        /// <summary>
        /// Adds a spotlight at the position. Next adds an empty spotlight for the next call
        /// (unless an empty one is there already); CountDown adds the first spotlight at start.
        /// </summary>
        public void AddSpotlightInPosition(SpotlightPositionEnum position, IFlareSession session)
        {
            // CountDown only has an effect on an empty list, where it becomes Main. Once any
            // spotlight exists, the call does nothing.
            if (position == SpotlightPositionEnum.CountDown)
            {
                if (this.spotlightSessions.Count > 0)
                {
                    return;
                }
                position = SpotlightPositionEnum.Main;
            }

            // Prevents a second empty spotlight. A spotlight counts as empty only when it has no
            // session and its carousel holds no participants, so an empty spotlight with a dropped
            // contact does not block a new one.
            if (session == null && this.spotlightSessions.Any(s => s.NetworkSession == null && s.StateMachine.SpotlightController.SpotlightReference.GetParticipantCount() == 0))
            {
                return;
            }

            // CreateSpotlightSession adds the spotlight to the list before the rotation controller
            // places it, so lookups find it at once.
            SpotlightSession slSession = this.CreateSpotlightSession(position);
            slSession.NetworkSession = session;
            this.rotationController.AddSpotlightInPosition(slSession.StateMachine, position);
        }

        /// <summary>
        /// Makes the spotlight part of the visual tree, over the whole panel.
        /// </summary>
        public void AddNewSpotlightIntoView(SpotlightInstance spotlight)
        {
            // The check stops the same instance from being added twice. The spans of 3 columns and
            // 4 rows make the spotlight cover the whole grid.
            if (!this.IsSpotlightInstanceManaged(spotlight))
            {
                Grid.SetColumnSpan(spotlight, 3);
                Grid.SetRowSpan(spotlight, 4);
                this.SpotlightRootGrid.Children.Add(spotlight);
            }
        }

        /// <summary>
        /// Adds a panel (an incoming call panel) over the spotlights.
        /// </summary>
        public void AddUserControlToPanel(IncomingCallPanel panel)
        {
            this.SpotlightRootGrid.Children.Add(panel);
        }

        /// <summary>
        /// Position lookups treat a spotlight that is in the list but not in the grid as absent.
        /// </summary>
        public bool IsSpotlightInstanceManaged(SpotlightInstance spotlight)
        {
            return this.SpotlightRootGrid.Children.Contains(spotlight);
        }

        public SpotlightSession GetSpotlightSessionAtPosition(SpotlightPositionEnum position)
        {
            // Next is not a stored position; the rotation controller turns it into the concrete
            // position it would fill.
            if (position == SpotlightPositionEnum.Next)
            {
                position = this.rotationController.GetNextAvailablePosition();
            }

            // Returns the first managed spotlight at that position, or null when the position is
            // empty.
            return this.spotlightSessions.FirstOrDefault(s =>
                s.StateMachine.SpotlightController.SpotlightCurrentPositionProperty == position &&
                this.IsSpotlightInstanceManaged(s.StateMachine.SpotlightController.SpotlightReference));
        }

        /// <summary>
        /// Null when the spotlight is not in the list or holds no session.
        /// </summary>
        public IFlareSession GetFlareSessionForSpotlight(SpotlightInstance spotlight)
        {
            SpotlightSession slSession = this.GetSpotlightSession(spotlight);
            return slSession == null ? null : slSession.NetworkSession;
        }

        /// <summary>
        /// Puts a new session (an outgoing call or an answered call) in a spotlight: the empty
        /// spotlight if there is one, else a new one that rotates in.
        /// </summary>
        public void InitSpotlightForNewSession(IFlareSession session)
        {
            // Null is ignored, and so is a session that already has a spotlight; this keeps a
            // session from being placed twice.
            if (session == null || this.GetSpotlightSession(session) != null)
            {
                return;
            }

            // Looks for an empty, managed spotlight and prefers the one at Main: Main sorts as 0
            // and every other position as 1. OrderBy is stable, so among the rest the list order
            // decides.
            SpotlightSession slSession = this.spotlightSessions
                .Where(s => s.NetworkSession == null && this.IsSpotlightInstanceManaged(s.StateMachine.SpotlightController.SpotlightReference))
                .OrderBy(s => s.StateMachine.SpotlightController.SpotlightCurrentPositionProperty == SpotlightPositionEnum.Main ? 0 : 1)
                .FirstOrDefault();

            // With no empty spotlight available, a new one is created at Next and handed to the
            // rotation controller.
            if (slSession == null)
            {
                slSession = this.CreateSpotlightSession(SpotlightPositionEnum.Next);
                slSession.NetworkSession = session;
                this.rotationController.AddSpotlightInPosition(slSession.StateMachine, SpotlightPositionEnum.Next);
            }
            else
            {
                slSession.NetworkSession = session;
            }

            // Log lines identify sessions by their hash code.
            this.logger.Write(TraceEventType.Information, string.Format("SpotlightRootPanel - session={0} state={1} in spotlight id={2}", session.GetHashCode(), session.CurrentState, slSession.Id));

            // A conference spotlight is tied to the moderator control so that the moderator menu
            // acts on this session.
            if (session is IAacConference && this.RootPanelDataContext != null)
            {
                this.RootPanelDataContext.AssociateModeratorControlWithNetworkSession(slSession);
            }

            SpotlightViewModel viewModel = slSession.StateMachine.SpotlightController.SpotlightViewModelReference;
            // A bridged call that is not taken here yet can be picked up from its spotlight.
            viewModel.CanShowCallPickup = session is IBridgedSession && !((IBridgedSession)session).IsOffHook;
            viewModel.CallPickupEnabled = viewModel.CanShowCallPickup;
            // Seeds the carousel with the participants the session already has; later changes come
            // through the participant events.
            foreach (IParticipant participant in session.Participants)
            {
                viewModel.AddParticipant(participant, SpotlightParticipantAddedTriggerType.NetworkSessionEventDriven);
            }

            // Replays the session's current state so the spotlight starts in the right state. For
            // example, a session already Ringing sends Connecting, and an Active one sends
            // Activated.
            SpotlightSessionEvent? sessionEvent = GetSpotlightSessionEvent(session.CurrentState);
            if (sessionEvent.HasValue)
            {
                slSession.StateMachine.ProcessEvent(sessionEvent.Value);
            }
            this.UpdateMainSpotlightSession();
        }

        /// <summary>
        /// Takes an ignored session out of its spotlight.
        /// </summary>
        public void ResetSpotlightSession(IFlareSession session)
        {
            // A session without a spotlight is ignored.
            SpotlightSession slSession = this.GetSpotlightSession(session);
            if (slSession != null)
            {
                this.RemoveOrClearSpotlightSession(slSession, slSession.StateMachine.SpotlightController.SpotlightReference);
            }
        }

        /// <summary>
        /// A spotlight whose session ended: it is removed when other spotlights remain, else it
        /// is cleared and stays as the empty spotlight.
        /// </summary>
        public void RemoveOrClearSpotlightSession(SpotlightSession slSession, SpotlightInstance spotlight)
        {
            if (slSession == null)
            {
                return;
            }

            // The session is kept in a local before the field is cleared, because the moderator
            // shutdown below still needs it.
            IFlareSession session = slSession.NetworkSession;
            // Clearing the field first means GetSpotlightSession no longer finds this spotlight,
            // so later events for the ended session are dropped.
            slSession.NetworkSession = null;
            slSession.StopSessionDurationTickTimer();
            slSession.StateMachine.SpotlightController.SpotlightViewModelReference.CanShowCallPickup = false;

            if (session is IAacConference && this.RootPanelDataContext != null)
            {
                this.RootPanelDataContext.ShutdownModeratorControl(session);
            }

            // The spotlight is removed only if another empty spotlight exists, so one empty
            // spotlight is kept. Example: A holds a call, B is empty, C is ending; B exists, so C
            // is removed. With only A and C, C is cleared and becomes the empty spotlight.
            if (this.spotlightSessions.Count > 1 && this.spotlightSessions.Any(s => s != slSession && s.NetworkSession == null))
            {
                this.logger.Write(TraceEventType.Information, string.Format("SpotlightRootPanel - removing spotlight id={0}", slSession.Id));
                // Removal order: first the list, then the rotation controller, then the visual
                // tree, then ReadyForGC.
                this.spotlightSessions.Remove(slSession);
                this.rotationController.RemoveSpotlightWithoutFill(slSession.StateMachine);
                this.SpotlightRootGrid.Children.Remove(spotlight);
                slSession.ReadyForGC();

                // The main position is not left empty: a spotlight with a call (else any) turns to it.
                SpotlightSession next = this.spotlightSessions.FirstOrDefault(s => s.NetworkSession != null) ?? this.spotlightSessions.FirstOrDefault();
                // A rotation is queued only when no managed spotlight is left at Main.
                if (next != null && this.GetSpotlightSessionAtPosition(SpotlightPositionEnum.Main) == null)
                {
                    this.rotationController.QueueRotationOperation(new SpotlightRotationCommand(OperationType.RotateToMain, next.StateMachine));
                }
            }
            else
            {
                this.logger.Write(TraceEventType.Information, string.Format("SpotlightRootPanel - clearing spotlight id={0}", slSession.Id));
                // The cleared spotlight stays at its position and keeps its id.
                spotlight.ResetAssociatedSessionAndParticipants();
            }

            // The main-position state and the view model's empty check are refreshed on both
            // paths.
            this.UpdateMainSpotlightSession();
            if (this.RootPanelDataContext != null)
            {
                this.RootPanelDataContext.CheckSpotlightStateIfEmpty();
            }
        }

        /// <summary>
        /// The sessions that are active (connected and not held).
        /// </summary>
        public IEnumerable<IFlareSession> GetAllSessionsInActiveState()
        {
            // ToList returns a snapshot, so a caller that iterates it is not affected by changes
            // to the spotlight list.
            return this.spotlightSessions
                .Where(s => s.NetworkSession != null && !s.NetworkSession.IsHeld && s.NetworkSession.CurrentState == SessionState.Active)
                .Select(s => s.NetworkSession)
                .ToList();
        }

        /// <summary>
        /// True when any spotlight holds a session that is Active and not held.
        /// </summary>
        public bool AtLeastOneOtherActiveSessionExists()
        {
            return this.GetAllSessionsInActiveState().Any();
        }

        /// <summary>
        /// A two-party call can be promoted to a conference once it is active and no merge or
        /// transfer is under way.
        /// </summary>
        public bool CanPromoteToConference(IFlareSession session)
        {
            // For example, an Active two-party call with a merge pending returns false, and so
            // does any conference session.
            return session is ITwoPartySession
                && session.CurrentState == SessionState.Active
                && !session.IsMergePending
                && !session.IsTransferPending;
        }

        /// <summary>
        /// The command is queued; the mute controller carries it out.
        /// </summary>
        public void ApplyGlobalMuteState(FakePerSessionMuteSessionRequestCommand command)
        {
            this.muteRequestController.QueueMuteOperation(command);
        }

        /// <summary>
        /// Shows every spotlight with a session as muted.
        /// </summary>
        public void ApplyLocalMuteToAllActiveSession()
        {
            // Iterates a snapshot, so the loop is not broken if processing an event changes the
            // spotlight list.
            foreach (SpotlightSession slSession in this.spotlightSessions.Where(s => s.NetworkSession != null).ToList())
            {
                this.PerformSpotlightUIAction(slSession.StateMachine.SpotlightController.SpotlightReference, SpotlightActionEnum.NOTIFY_MUTE_SESSION);
            }
        }

        #endregion

        #region ISpotlightUserActionObserver

        /// <summary>
        /// Carries out an action a spotlight asks for, mostly by passing the matching event to
        /// its state machine.
        /// </summary>
        public void PerformSpotlightUIAction(SpotlightInstance sender, SpotlightActionEnum action)
        {
            // Actions are matched by spotlight instance. An unknown sender is logged and ignored,
            // and the main-position update at the end is skipped.
            SpotlightSession slSession = this.GetSpotlightSession(sender);
            if (slSession == null)
            {
                this.logger.Write(TraceEventType.Warning, string.Format("SpotlightRootPanel - action={0} from a spotlight that is not managed", action));
                return;
            }

            this.logger.Write(TraceEventType.Information, string.Format("SpotlightRootPanel - action={0} spotlight id={1}", action, slSession.Id));
            SpotlightStateMachine sm = slSession.StateMachine;
            switch (action)
            {
                // Answer and ignore go straight to the service; the spotlight changes only when
                // the resulting state change event arrives in ProcessSessionStateChange.
                case SpotlightActionEnum.ACCEPT_INCOMING_SESSION:
                    this.sessionService.RequestAnswerIncomingCall(slSession.NetworkSession);
                    break;
                case SpotlightActionEnum.IGNORE_INCOMING_SESSION:
                    this.sessionService.RequestIgnoreIncomingCall(slSession.NetworkSession);
                    break;
                case SpotlightActionEnum.END_ACTIVE_SESSION:
                    sm.ProcessEvent(SpotlightSessionEvent.EndSessionClicked);
                    break;
                case SpotlightActionEnum.HOLD_ACTIVE_SESSION:
                    sm.ProcessEvent(SpotlightSessionEvent.HoldSessionClicked);
                    break;
                case SpotlightActionEnum.REQUEST_UNHOLD_SESSION:
                    sm.ProcessEvent(SpotlightSessionEvent.UnholdSessionForced);
                    break;
                case SpotlightActionEnum.OFF_HOLD_IN_MULTI_SESSION_FAILED:
                    sm.ProcessEvent(SpotlightSessionEvent.OffHoldFailed);
                    break;
                // The hold controller learns the outcome later through ProcessHeldEvent and
                // ProcessHoldFailedEvent, called from ProcessSessionStateChange.
                case SpotlightActionEnum.REQUEST_HOLD_ALL_OTHER_ACTIVE_SESSIONS:
                    this.multiSessionHoldController.HoldAllOtherActiveSessions(slSession);
                    break;
                case SpotlightActionEnum.MUTE_ACTIVE_SESSION:
                    sm.ProcessEvent(SpotlightSessionEvent.MuteSessionClicked);
                    break;
                // The NOTIFY actions report a mute change that has already happened, unlike
                // MUTE_ACTIVE_SESSION, which is the user's click.
                case SpotlightActionEnum.NOTIFY_MUTE_SESSION:
                    sm.ProcessEvent(SpotlightSessionEvent.OnMute);
                    break;
                case SpotlightActionEnum.NOTIFY_UNMUTE_SESSION:
                    sm.ProcessEvent(SpotlightSessionEvent.OffMute);
                    break;
                case SpotlightActionEnum.NOTIFY_NETWORK_MUTE_SESSION:
                    sm.ProcessEvent(SpotlightSessionEvent.OnNetworkMute);
                    break;
                case SpotlightActionEnum.NOTIFY_NETWORK_UNMUTE_SESSION:
                    sm.ProcessEvent(SpotlightSessionEvent.OffNetworkMute);
                    break;
                // Both actions open the moderator controls, and only when the spotlight has a
                // session.
                case SpotlightActionEnum.TOGGLE_CONF_MODERATOR_MENU:
                case SpotlightActionEnum.MORE_SESSION_OPTIONS:
                    if (this.RootPanelDataContext != null && slSession.NetworkSession != null)
                    {
                        this.RootPanelDataContext.ShowModeratorControls(slSession.NetworkSession, this.sessionService, slSession, true);
                    }
                    break;
                case SpotlightActionEnum.REQUEST_OPEN_VOICE_DIALPAD:
                    if (this.RootPanelDataContext != null)
                    {
                        // An empty spotlight opens the pad for dialing; one with a call opens it
                        // as a keypad for that session.
                        this.RootPanelDataContext.FadeInDtmfKeyPad(slSession.NetworkSession == null ? DialingMode.DialPad : DialingMode.KeyPad, slSession.NetworkSession);
                    }
                    break;
                // The state machine is told first, then the view model reconciles the carousel
                // count.
                case SpotlightActionEnum.PARTICIPANTS_UPDATED:
                    sm.ProcessEvent(SpotlightSessionEvent.ParticipantUpdated);
                    if (this.RootPanelDataContext != null)
                    {
                        this.RootPanelDataContext.ProcessCarouselCountChangeNotify(sender.SpotlightViewModel);
                    }
                    break;
                case SpotlightActionEnum.REQUEST_REMOVE_SPOTLIGHT:
                    sm.ProcessEvent(SpotlightSessionEvent.RemoveSpotlight);
                    break;
                case SpotlightActionEnum.REQUEST_HIDE_SPOTLIGHT:
                    sm.ProcessEvent(SpotlightSessionEvent.HideSpotlight);
                    break;
                case SpotlightActionEnum.CLEAR_SPOTLIGHT:
                    sm.ProcessEvent(SpotlightSessionEvent.ClearSpotlight);
                    break;
                case SpotlightActionEnum.REQUEST_ROTATE_TO_MAIN:
                    sm.ProcessEvent(SpotlightSessionEvent.RotateToMain);
                    break;
                case SpotlightActionEnum.REQUEST_ROTATE_TO_LEFT:
                    sm.ProcessEvent(SpotlightSessionEvent.RotateToLeft);
                    break;
                case SpotlightActionEnum.REQUEST_ROTATE_TO_RIGHT:
                    sm.ProcessEvent(SpotlightSessionEvent.RotateToRight);
                    break;
                case SpotlightActionEnum.REQUEST_ROTATE_TO_BEHIND:
                    sm.ProcessEvent(SpotlightSessionEvent.RotateToBehind);
                    break;
                // The remaining cases go through the rotation controller's queue instead of
                // feeding this spotlight's state machine directly. REQUEST_ROTATE_LEFT and
                // REQUEST_REPOSITION_TO_LEFT queue the same command.
                case SpotlightActionEnum.REQUEST_ROTATE_MAIN:
                    this.rotationController.QueueRotationOperation(new SpotlightRotationCommand(OperationType.RotateToMain, sm));
                    break;
                case SpotlightActionEnum.REQUEST_ROTATE_LEFT:
                    this.rotationController.QueueRotationOperation(new SpotlightRotationCommand(OperationType.RotateAll, SpotlightSessionEvent.RotateLeft));
                    break;
                case SpotlightActionEnum.REQUEST_REPOSITION_TO_LEFT:
                    this.rotationController.QueueRotationOperation(new SpotlightRotationCommand(OperationType.RotateAll, SpotlightSessionEvent.RotateLeft));
                    break;
                case SpotlightActionEnum.REQUEST_REPOSITION_TO_RIGHT:
                    this.rotationController.QueueRotationOperation(new SpotlightRotationCommand(OperationType.RotateAll, SpotlightSessionEvent.RotateRight));
                    break;
                // Every other action is only logged.
                default:
                    this.logger.Write(TraceEventType.Information, string.Format("SpotlightRootPanel - action={0} needs nothing from the root panel", action));
                    break;
            }

            // Runs after every action from a known spotlight, because any of them may have changed
            // which spotlight is at Main.
            this.UpdateMainSpotlightSession();
        }

        /// <summary>
        /// A session dragged onto another one: after the user confirms, a transfer hands the
        /// dragged call over to the other; a join or merge brings both into one call (into the
        /// conference when the target is one).
        /// </summary>
        public void PerformSpotlightMergeAction(IFlareSession fromSession, IFlareSession toSession, DataNode dragDataNode, SpotlightActionEnum action)
        {
            // Ignored when either session is missing, both are the same, or a prompt is already
            // open. VisiblePrompt is non-null only while the modal dialog runs.
            if (fromSession == null || toSession == null || fromSession == toSession || this.VisiblePrompt != null)
            {
                return;
            }

            // Only these four actions count as transfers; every other action is treated as a join
            // or merge.
            bool isTransfer = action == SpotlightActionEnum.TRANSFER_SESSION
                || action == SpotlightActionEnum.TRANSFER_SESSION_FROM_LEFT_SPOTLIGHT
                || action == SpotlightActionEnum.TRANSFER_SESSION_FROM_RIGHT_SPOTLIGHT
                || action == SpotlightActionEnum.TRANSFER_SESSION_FROM_MAIN_SPOTLIGHT;

            // The prompt's text and Yes button match the kind of operation, and the dialog is
            // centred on the window that holds this panel.
            this.VisiblePrompt = new SpotlightPromptMessageWindow
            {
                MessageText = isTransfer ? SpotlightView.Properties.Resources.Prompt_MergeTransferText : SpotlightView.Properties.Resources.Prompt_MergeCallToConfText,
                YesButtonText = isTransfer ? SpotlightView.Properties.Resources.ButtonText_TransferPrompt : SpotlightView.Properties.Resources.ButtonText_MergePrompt,
                Owner = Window.GetWindow(this),
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };

            bool confirmed;
            // The finally block clears VisiblePrompt even if ShowDialog throws, so later drags are
            // not blocked.
            try
            {
                // ShowDialog returns bool?; both false and null count as declined.
                confirmed = this.VisiblePrompt.ShowDialog() == true;
            }
            finally
            {
                this.VisiblePrompt = null;
            }

            if (!confirmed)
            {
                return;
            }

            this.logger.Write(TraceEventType.Information, string.Format("SpotlightRootPanel - {0} of session={1} into session={2} node={3}", action, fromSession.GetHashCode(), toSession.GetHashCode(), dragDataNode));
            if (isTransfer)
            {
                // The dragged session is transferred to the target session.
                this.sessionService.RequestTransferP2PtoP2P(fromSession, toSession);
            }
            else if (toSession is IAacConference)
            {
                // When the target is a conference, the dragged session is moved into it.
                this.sessionService.RequestMoveSessionToConference((IAacConference)toSession, fromSession);
            }
            else
            {
                // Two plain calls are merged with audio media, passing the target first and the
                // dragged session second.
                this.sessionService.RequestMergeP2PToP2P(true, SparkManager.MediaType.TYPE.MEDIATYPE_AUDIO, toSession, fromSession);
            }
        }

        #endregion

        #region Session service events

        /// <summary>
        /// Incoming sessions are not handled here; their spotlight comes through the state change
        /// path once they are accepted.
        /// </summary>
        private void SessionAddedEventHandler(object sender, SessionAddedEventArgs e)
        {
            this.OnUiThread(() =>
            {
                // Outgoing calls get their spotlight as soon as they exist; incoming ones are
                // first offered through the incoming call panel.
                if (e.Session != null && e.Session.Direction == SessionDirection.OutGoing)
                {
                    this.InitSpotlightForNewSession(e.Session);
                }
            });
        }

        private void SessionStateChangedEventHandler(object sender, SessionStatusEventArgs e)
        {
            this.OnUiThread(() => this.ProcessSessionStateChange(e));
        }

        /// <summary>
        /// Turns a session state change into the incoming call panel's events or into the event
        /// of the session's spotlight.
        /// </summary>
        internal void ProcessSessionStateChange(SessionStatusEventArgs e)
        {
            // Runs on the UI thread, reached through SessionStateChangedEventHandler.
            IFlareSession session = e.Session;
            if (session == null)
            {
                return;
            }

            this.logger.Write(TraceEventType.Information, string.Format("SpotlightRootPanel - session={0} state {1} -> {2}", session.GetHashCode(), e.PreviousState, e.CurrentState));
            // The view model sees every state change, including incoming and ignored ones, before
            // any spotlight is changed.
            if (this.RootPanelDataContext != null)
            {
                this.RootPanelDataContext.ProcessSessionStateChangeNotification(this, e);
            }

            SpotlightSession slSession = this.GetSpotlightSession(session);
            // Incoming states belong only to the incoming call controller. A repeated incoming
            // notification is dropped if the session already has a spotlight or is already being
            // processed.
            switch (e.CurrentState)
            {
                case SessionState.Incoming:
                case SessionState.IncomingConference:
                    if (slSession == null && !this.incomingSessionController.IsSessionBeingProcessed(session))
                    {
                        this.incomingSessionController.ProcessIncomingSession(session, IncomingCallEventType.Incoming);
                    }
                    return;
                // Ignored is always passed to the incoming controller, and the spotlight path is
                // skipped.
                case SessionState.Ignored:
                    this.incomingSessionController.ProcessIncomingSession(session, IncomingCallEventType.Ignored);
                    return;
            }

            // For a session without a spotlight, only incoming calls being processed and sessions
            // that are starting are handled; every other state is dropped.
            if (slSession == null)
            {
                if (this.incomingSessionController.IsSessionBeingProcessed(session))
                {
                    // A tracked incoming call ends on any state that maps to Ended, such as Denied
                    // or AcceptFailed. It counts as accepted on Active, ConferenceCreated or
                    // Accepting.
                    SpotlightSessionEvent? incomingEvent = GetSpotlightSessionEvent(e.CurrentState);
                    if (incomingEvent == SpotlightSessionEvent.Ended)
                    {
                        this.incomingSessionController.ProcessIncomingSession(session, IncomingCallEventType.Ended);
                    }
                    else if (incomingEvent == SpotlightSessionEvent.Activated || e.CurrentState == SessionState.Accepting)
                    {
                        // The incoming call controller puts the answered call in a spotlight.
                        this.incomingSessionController.ProcessIncomingSession(session, IncomingCallEventType.Accepted);
                    }
                }
                else if (GetSpotlightSessionEvent(e.CurrentState) == SpotlightSessionEvent.Connecting)
                {
                    this.InitSpotlightForNewSession(session);
                }
                return;
            }

            // The hold controller is told about hold results before the spotlight's own event, so
            // its multi-session bookkeeping is updated first.
            switch (e.CurrentState)
            {
                case SessionState.OnHold:
                    this.multiSessionHoldController.ProcessHeldEvent(session);
                    break;
                case SessionState.OnHoldFailed:
                    this.multiSessionHoldController.ProcessHoldFailedEvent(session);
                    break;
            }

            // States that map to no event change nothing in the spotlight, but the main-position
            // update still runs.
            SpotlightSessionEvent? sessionEvent = GetSpotlightSessionEvent(e.CurrentState);
            if (sessionEvent.HasValue)
            {
                slSession.StateMachine.ProcessEvent(sessionEvent.Value);
            }

            this.UpdateMainSpotlightSession();
        }

        /// <summary>
        /// With no session in the event, the spotlight at Main is assumed. The result may be null,
        /// and it is passed on as is.
        /// </summary>
        private void MuteStateChangedEventHandler(object sender, AudioMuteStatusEventArgs e)
        {
            this.OnUiThread(() =>
            {
                // The notification goes to the view model when one is set, otherwise straight to
                // the mute controller.
                SpotlightSession slSession = e.Session != null ? this.GetSpotlightSession(e.Session) : this.GetSpotlightSessionAtPosition(SpotlightPositionEnum.Main);
                if (this.RootPanelDataContext != null)
                {
                    this.RootPanelDataContext.ProcessMuteStateNotification(e.State, slSession);
                }
                else
                {
                    this.muteRequestController.ProcessMuteStateNotification(e.State, slSession);
                }
            });
        }

        /// <summary>
        /// Either list may be null. Entered participants are added, exited ones removed, and then
        /// the state machine gets a single ParticipantUpdated.
        /// </summary>
        private void ConferenceParticipantsListChangedEventHandler(object sender, ConferenceParticipantsListEventArgs e)
        {
            this.OnUiThread(() =>
            {
                SpotlightSession slSession = this.GetSpotlightSession(e.Session);
                if (slSession == null)
                {
                    return;
                }

                SpotlightViewModel viewModel = slSession.StateMachine.SpotlightController.SpotlightViewModelReference;
                if (e.EnteredParticipants != null)
                {
                    foreach (IConferenceParticipant participant in e.EnteredParticipants)
                    {
                        viewModel.AddParticipant(participant, SpotlightParticipantAddedTriggerType.AACParticipantEventDriven);
                    }
                }
                if (e.ExitedParticipants != null)
                {
                    foreach (IConferenceParticipant participant in e.ExitedParticipants)
                    {
                        viewModel.RemoveConferenceParticipant(participant);
                    }
                    // The exit notification to the view model is sent only for conferences.
                    if (this.RootPanelDataContext != null && e.Session is IAacConference)
                    {
                        this.RootPanelDataContext.ProcessParticipantExitNotify((IAacConference)e.Session, e.ExitedParticipants);
                    }
                }

                slSession.StateMachine.ProcessEvent(SpotlightSessionEvent.ParticipantUpdated);
            });
        }

        /// <summary>
        /// The view model is told even when the conference has no spotlight; the web collaboration
        /// steps need one.
        /// </summary>
        private void ConferenceChangedEventHandler(object sender, ConferenceEventArgs e)
        {
            this.OnUiThread(() =>
            {
                if (this.RootPanelDataContext != null)
                {
                    this.RootPanelDataContext.ConferenceUpdatedEventHandler(e);
                }

                SpotlightSession slSession = this.GetSpotlightSession(e.Session);
                if (slSession == null)
                {
                    return;
                }

                this.WebCollabController.NotifyConferenceStateChange(slSession);
                // After the state is passed on, the conference may offer or withdraw a web
                // collaboration invite.
                this.OfferWebCollaboration(slSession);
            });
        }

        /// <summary>
        /// Only the view model entry is updated here; unlike ParticipantChangedEventHandler, no
        /// ParticipantUpdated event is sent.
        /// </summary>
        private void ConferenceParticipantChangedEventHandler(object sender, ConferenceParticipantEventArgs e)
        {
            this.OnUiThread(() =>
            {
                if (this.RootPanelDataContext != null)
                {
                    this.RootPanelDataContext.ConferenceParticipantUpdatedEventHandler(e);
                }

                SpotlightSession slSession = this.GetSpotlightSession(e.Session);
                if (slSession != null)
                {
                    slSession.StateMachine.SpotlightController.SpotlightViewModelReference.UpdateParticipant(e.Participant);
                }
            });
        }

        private void ParticipantChangedEventHandler(object sender, ParticipantEventArgs e)
        {
            this.OnUiThread(() =>
            {
                SpotlightSession slSession = this.GetSpotlightSession(e.Session);
                if (slSession != null)
                {
                    slSession.StateMachine.SpotlightController.SpotlightViewModelReference.UpdateParticipant(e.Participant);
                    slSession.StateMachine.ProcessEvent(SpotlightSessionEvent.ParticipantUpdated);
                }
            });
        }

        /// <summary>
        /// The response status is always tied to the main spotlight's session, which is null when
        /// that spotlight is empty.
        /// </summary>
        private void SparkResponseStatusReceivedEventHandler(object sender, SparkResponseStatusEventArgs e)
        {
            this.OnUiThread(() =>
            {
                SpotlightSession main = this.GetSpotlightSessionAtPosition(SpotlightPositionEnum.Main);
                if (this.RootPanelDataContext != null && main != null)
                {
                    this.RootPanelDataContext.ProcessResponseStatusNotification(main.NetworkSession, e);
                }
            });
        }

        /// <summary>
        /// The spotlight is looked up by the old object before NetworkSession is replaced; after
        /// that, lookups by the old object fail.
        /// </summary>
        private void SessionObjectChangedEventHandler(object sender, SessionObjectChangedEventArgs e)
        {
            this.OnUiThread(() =>
            {
                // The service replaced a session object (e.g. a call promoted to a conference):
                // the spotlight and the incoming call panel follow the new object.
                SpotlightSession slSession = this.GetSpotlightSession(e.OldFlareSession);
                if (slSession != null)
                {
                    slSession.NetworkSession = e.NewFlareSession;
                    // A new conference object gets moderator control and the ConferenceAttached
                    // event.
                    if (e.NewFlareSession is IAacConference)
                    {
                        if (this.RootPanelDataContext != null)
                        {
                            this.RootPanelDataContext.AssociateModeratorControlWithNetworkSession(slSession);
                        }
                        slSession.StateMachine.ProcessEvent(SpotlightSessionEvent.ConferenceAttached);
                    }
                }
                // The incoming controller is updated even when no spotlight holds the old object.
                if (e.OldFlareSession != null && e.NewFlareSession != null)
                {
                    this.incomingSessionController.UpdateSessionBeingProcessed(e.OldFlareSession, e.NewFlareSession);
                }
            });
        }

        /// <summary>
        /// Iterates a snapshot, so the loop is not affected if processing Ended changes the
        /// spotlight list.
        /// </summary>
        private void ResetEventHandler(object sender, EventArgs e)
        {
            this.OnUiThread(() =>
            {
                foreach (SpotlightSession slSession in this.spotlightSessions.Where(s => s.NetworkSession != null).ToList())
                {
                    slSession.StateMachine.ProcessEvent(SpotlightSessionEvent.Ended);
                }
            });
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The dial pad asks for a call of the main spotlight's carousel participants when the
        /// spotlight has no session yet: one participant gets a two-party call, several an ad hoc
        /// conference, both made from the occupied spotlight.
        /// </summary>
        private void InitiateSessionUsingCallingModeRequestEventHandler(Flare.Framework.Enums.CallingMode callingMode)
        {
            // The view model is not checked for null here, because this handler is only subscribed
            // in the setter when the view model is non-null.
            SpotlightSession main = this.RootPanelDataContext.SpotlightSessionInMainPosition;
            // Acts only when the main spotlight exists and holds no session yet.
            if (main == null || main.NetworkSession != null)
            {
                return;
            }

            IList<SpotlightView.CustomControl.Carousel.Interfaces.IDataNode> nodes = main.StateMachine.SpotlightController.SpotlightViewModelReference.CarouselViewModel.Participants;
            this.logger.Write(TraceEventType.Information, string.Format("SpotlightRootPanel - starting mode={0} for {1} participants of spotlight id={2}", callingMode, nodes.Count, main.Id));
            // With one carousel node, a two-party call is created. A node without a contact gets
            // an empty display name.
            if (nodes.Count == 1)
            {
                ITwoPartySession session = this.sessionService.CreateOutgoingSessionFromOccupiedSpotlight(main.Id);
                if (session != null)
                {
                    this.sessionService.RequestAddParticipant(session, this.sessionService.CreateParticipant(nodes[0].Uri, nodes[0].Contact == null ? string.Empty : nodes[0].Contact.FullName, nodes[0].Contact));
                    // The participant is added before the session is started.
                    this.sessionService.RequestStartSession(session, callingMode);
                }
            }
            else if (nodes.Count > 1)
            {
                SparkManager.MediaType.TYPE media = callingMode == Flare.Framework.Enums.CallingMode.NormalAudio ? SparkManager.MediaType.TYPE.Audio : SparkManager.MediaType.TYPE.AudioVideoShared;
                IAacConference conference = this.sessionService.CreateAacConference(true, media, main.Id);
                if (conference != null)
                {
                    this.sessionService.RequestCreateAdHocConference(conference, true, media, main.Id, nodes);
                }
            }
        }

        /// <summary>
        /// The collaboration button adds collaboration to the main spotlight's call: a conference
        /// announces it (CollabToggleActionEvent) and opens its collaboration window, a two-party
        /// call is escalated into a conference with collaboration. The video button adds video to
        /// the main spotlight's call, or removes it.
        /// </summary>
        private void ChannelButtonClickedEventHandler(object sender, ChannelButtonEventArgs e)
        {
            // The video button is handled first and returns. It toggles video on the main session
            // according to IsVideo.
            SpotlightSession main = this.GetSpotlightSessionAtPosition(SpotlightPositionEnum.Main);
            this.logger.Write(TraceEventType.Information, string.Format("SpotlightRootPanel - channel button={0} clickable={1}", e.ButtonType, this.ChannelButtonsRow.ViewModel.isCollabButtonClickable));
            if (e.ButtonType == ChannelButton.btnVideo && main != null && main.NetworkSession != null)
            {
                if (main.NetworkSession.IsVideo)
                {
                    main.NetworkSession.RemoveVideoMedia();
                }
                else
                {
                    main.NetworkSession.AddVideoMedia();
                }

                return;
            }

            // Collaboration needs a main spotlight with a session and the clickable flag set; any
            // other button stops here.
            if (e.ButtonType != ChannelButton.btnCollaboration || main == null || main.NetworkSession == null || !this.ChannelButtonsRow.ViewModel.isCollabButtonClickable)
            {
                return;
            }

            main.NetworkSession.AddCollabMedia();
            this.WebCollabController.ActivateCollaboration(main);
        }

        /// <summary>
        /// The view model keeps the spotlight whose collaboration window is open, and clears it
        /// when the window closes.
        /// </summary>
        private void WebCollabWindowOpenedEventHandler(object sender, EventArgs e)
        {
            if (this.RootPanelDataContext != null && this.WebCollabController.CollaborationWindow != null)
            {
                this.RootPanelDataContext.WCSpotlightSession = this.WebCollabController.CollaborationWindow.Session;
            }
        }

        private void WebCollabWindowClosedEventHandler(object sender, EventArgs e)
        {
            if (this.RootPanelDataContext != null)
            {
                this.RootPanelDataContext.WCSpotlightSession = null;
            }
        }

        /// <summary>
        /// The spotlight event for a session state, or null when the state needs none.
        /// </summary>
        internal static SpotlightSessionEvent? GetSpotlightSessionEvent(SessionState state)
        {
            // Several states share an event. For example, Ringing and Alerting both give
            // Connecting, and DialoutFailed gives Ended. Unlisted states, such as Accepting, give
            // null.
            switch (state)
            {
                case SessionState.Connecting:
                case SessionState.Ringing:
                case SessionState.Alerting:
                    return SpotlightSessionEvent.Connecting;
                case SessionState.Active:
                case SessionState.ConferenceCreated:
                    return SpotlightSessionEvent.Activated;
                case SessionState.OnHoldResponse:
                    return SpotlightSessionEvent.OnHoldResponse;
                case SessionState.OnHold:
                    return SpotlightSessionEvent.OnHold;
                case SessionState.OnHoldFailed:
                    return SpotlightSessionEvent.OnHoldFailed;
                case SessionState.OffHold:
                    return SpotlightSessionEvent.OffHold;
                case SessionState.OffHoldFailed:
                    return SpotlightSessionEvent.OffHoldFailed;
                case SessionState.MergePending:
                    return SpotlightSessionEvent.MergePending;
                case SessionState.RevertMergePending:
                    return SpotlightSessionEvent.RevertMergePending;
                case SessionState.MoveSessionToConferenceFailed:
                case SessionState.CreateConferenceFailed:
                    return SpotlightSessionEvent.MergeFailed;
                case SessionState.Ended:
                case SessionState.DialoutFailed:
                case SessionState.AcceptFailed:
                case SessionState.Denied:
                case SessionState.JoinFailed:
                case SessionState.CreateSessionFailed:
                    return SpotlightSessionEvent.Ended;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the view model, the spotlight, the state machine and the session in that order.
        /// The new entry is added to the list immediately, before it is placed on screen.
        /// </summary>
        private SpotlightSession CreateSpotlightSession(SpotlightPositionEnum position)
        {
            // The variant comes from the view model MainWindow gives; before that the default one is used.
            SpotlightViewModel viewModel = new SpotlightViewModel(this.RootPanelDataContext != null ? this.RootPanelDataContext.FlareVariant : default(Flare.FlarePolicy.Enums.ApplicationVariant), this.logger, this.sessionService, this.loginService);
            SpotlightInstance spotlight = new SpotlightInstance(viewModel, this, this, this.logger);
            SpotlightStateMachine sm = new SpotlightStateMachine(this, position, spotlight, this.rotationController, this.logger, this.sessionService);
            SpotlightSession slSession = new SpotlightSession(++this.lastSpotlightSessionId, sm);
            this.spotlightSessions.Add(slSession);
            return slSession;
        }

        /// <summary>
        /// Compares by reference, since == on interface types is not overloaded. A replaced session
        /// object is therefore only found after SessionObjectChangedEventHandler has updated it.
        /// </summary>
        private SpotlightSession GetSpotlightSession(IFlareSession session)
        {
            return session == null ? null : this.spotlightSessions.FirstOrDefault(s => s.NetworkSession == session);
        }

        /// <summary>
        /// Matches by spotlight instance; null when the spotlight is not in the list.
        /// </summary>
        private SpotlightSession GetSpotlightSession(SpotlightInstance spotlight)
        {
            return this.spotlightSessions.FirstOrDefault(s => s.StateMachine.SpotlightController.SpotlightReference == spotlight);
        }

        /// <summary>
        /// Tells the view model which spotlight is in the main position.
        /// </summary>
        private void UpdateMainSpotlightSession()
        {
            // Called after most changes. It does nothing until a view model is set.
            if (this.RootPanelDataContext == null)
            {
                return;
            }

            SpotlightSession main = this.GetSpotlightSessionAtPosition(SpotlightPositionEnum.Main);
            this.RootPanelDataContext.SpotlightSessionInMainPosition = main;
            // True only for an Active session at Main. OnHold, Connecting or an empty main
            // spotlight give false.
            this.RootPanelDataContext.DoesSpotlightAtMainHaveActiveSession = main != null && main.NetworkSession != null && main.NetworkSession.CurrentState == SessionState.Active;
            this.RootPanelDataContext.UpdateMainSpotlightSession(main == null ? null : main.NetworkSession);
        }

        /// <summary>
        /// Offers the user to join the web collaboration a moderator started in a conference the
        /// user does not moderate; the offer is made once per conference.
        /// </summary>
        private void OfferWebCollaboration(SpotlightSession slSession)
        {
            // Plain calls and conferences this user moderates get no invite.
            IAacConference conference = slSession.NetworkSession as IAacConference;
            if (conference == null || conference.IsLocallyModerated)
            {
                return;
            }

            // When the moderator's web conference is not active, any invite being shown is
            // withdrawn.
            if (!conference.IsWebConferenceActive)
            {
                if (this.OnHideWebCollabInviteEvent != null)
                {
                    this.OnHideWebCollabInviteEvent();
                }
                return;
            }

            // No invite is shown when one was already offered for this spotlight, nobody is
            // listening, or a collaboration window is open.
            if (slSession.IsWebCollabInviteHandled || this.OnShowWebCollabInviteEvent == null || this.WebCollabController.IsWindowOpen)
            {
                return;
            }

            // Null when no participant is flagged as moderator; it is passed on as is.
            IConferenceParticipant moderator = conference.Participants.OfType<IConferenceParticipant>().FirstOrDefault(p => p.IsModerator);
            // The flag is set before the event is raised, so a later ConferenceChanged does not
            // offer the invite again, even if the user declines.
            slSession.IsWebCollabInviteHandled = true;
            this.OnShowWebCollabInviteEvent(slSession, moderator, join =>
            {
                // Re-checked when the user answers, because the conference may have changed while
                // the invite was shown.
                if (join && this.WebCollabController.CanActivateCollaboration(slSession))
                {
                    this.WebCollabController.ActivateCollaboration(slSession);
                }
            });
        }

        /// <summary>
        /// The session service raises its events on its own threads; the spotlights are changed on
        /// the UI thread only.
        /// </summary>
        private void OnUiThread(Action action)
        {
            // Already on the UI thread, the action runs synchronously. Otherwise BeginInvoke
            // queues it and returns, so the caller's thread does not wait, and queued actions run
            // in dispatcher order.
            if (this.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                this.Dispatcher.BeginInvoke(action);
            }
        }

        #endregion
    }
}
