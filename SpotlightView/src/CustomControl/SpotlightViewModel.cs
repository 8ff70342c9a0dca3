/*
 * Backs the spotlight call control: it holds the call-control icon view models and label view
 * models, and forwards participant, moderator and session-state changes to a carousel model that
 * owns the participant data nodes. Several participant methods find the carousel node for a
 * participant in the same order: network id, then correlation id, then a scan of all nodes for
 * that participant. Nodes that reach Disconnected, Rejected or Failed get a per-node dispatcher
 * timer that removes them after a retention period unless their state moves on, while Held or a
 * re-add cancels that timer. CarouselViewModel must be assigned before any member that forwards to
 * it, and ResetSpotlightViewModel returns everything to an idle state so the instance can serve
 * another session.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using System.Windows;
using Flare.FlarePolicy.Enums;
using Flare.Framework;
using Framework.Base;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.AggregatedContactsService.Interfaces;
using Flare.LoginService.Interfaces;
using Flare.SessionService.Interfaces;
using SpotlightView.CustomControl.Carousel.Factory;
using SpotlightView.CustomControl.Carousel.Interfaces;
using SpotlightView.CustomControl.Carousel.Util;
using SpotlightView.CustomControl.Enum;
using SessionType = SpotlightView.CustomControl.Enum.SessionType;
using SpotlightView.CustomControl.Spotlight.Enum;
using SpotlightView.CustomControl.ViewModel;
using SpotlightView.CustomControl.Carousel.CustomControl;
using Microsoft.Practices.Prism.Commands;
using SpotlightView.Enums;


namespace SpotlightView.CustomControl
{
    public class SpotlightViewModel : ViewModelBase
    {
        /// <summary>
        /// Seconds a node stays in the carousel after it turns Disconnected, Rejected or Failed;
        /// ApplyParticipationState turns it into new TimeSpan(0, 0, 5), that is 5 seconds, before
        /// the removal timer ticks.
        /// </summary>
        private const int ParticipantFailedRetention = 5;
        #region Dependency Members
        private readonly ILogger logger;
        private readonly ISessionService sessionService;
        private readonly ILoginService loginService;
        /// <summary>
        /// Builds carousel data nodes straight from participants, used when SetModeratorDataNode
        /// finds no existing node and by ApplyParticipantPresenterState.
        /// </summary>
        private readonly CarouselParticipantDataNodeFactory carouselDataNodeFactory;
        /// <summary>
        /// Converts data nodes that carry no contact or participant into IContact, IParticipant or
        /// IConferenceParticipant values for the list getters below.
        /// </summary>
        private readonly CarouselPopulationUtility carouselPopulationUtil;
        #endregion

        #region View Model Members

        /// <summary>
        /// Carousel model that owns the participant nodes; it stays null until CarouselViewModel is
        /// assigned, and each member that forwards to the carousel dereferences it.
        /// </summary>
        private CarouselModel carouselViewModel;
        private AddParticipantIconViewModel addParticipantIconViewModel;
        private DialpadIconViewModel dialpadIconViewModel;
        private EndCallIconViewModel endIconViewModel;
        private HoldCallIconViewModel holdIconViewModel;
        private MuteCallIconViewModel muteIconViewMode;
        private ConferenceIconViewModel confIconViewModel;

        private VerticalStackLabelsViewModel verticalStackSpotlightLabelsViewModel;
        private SpotlightLabelViewModel confLabelViewModel;
        private SpotlightLabelViewModel activeTalkerLabelViewModel;
        private SpotlightSessionModeLabelViewModel sessionModeLabelViewModel;

        /// <summary>
        /// Last moderator node handed to the carousel; it is only kept to answer the
        /// ModeratorDataNode getter.
        /// </summary>
        private DataNode moderatorDataNode;
        private SpotlightPositionEnum currentPosition;
        /// <summary>
        /// Starts as Next from the constructor and changes only through RotationTargetPosition.
        /// </summary>
        private SpotlightPositionEnum rotationTargetPosition;
        private SessionType hostedSessionType;

        private bool isSessionLocallyModerated;
        private bool isHitTestVisible;
        private bool isInLectureMode;

        private bool canFadeinCallPickup;
        private bool canShowCallPickup;
        private bool callPickupEnabled;
        /// <summary>
        /// One pending removal timer per carousel node, keyed by the node as compared by DataNode's
        /// equality. Entries are added in ApplyParticipationState and dropped when the timer ticks,
        /// when the node is added again or held, and on reset.
        /// </summary>
        private Dictionary<DataNode, RemoveParticipantTimer> removeParticipantTimers;
        /// <summary>
        /// DispatcherTimer that carries the node it should remove and the participation state that
        /// armed it, so the shared tick handler knows which node to check and whether its state has
        /// moved on since. Its Tick is raised on the dispatcher of the thread that created it.
        /// </summary>
        public class RemoveParticipantTimer : System.Windows.Threading.DispatcherTimer
        {
            private DataNode refDataNode;
            public DataNode RefDataNode
            {
                get { return refDataNode; }
                set { refDataNode = value; }
            }
            private ParticipationState state;
            public ParticipationState State
            {
                get { return state; }
                set { state = value; }
            }
            /// <summary>
            /// Interval and Tick handler are not set here; ApplyParticipationState sets both before
            /// it starts the timer.
            /// </summary>
            public RemoveParticipantTimer(DataNode dataNode, ParticipationState participationState)
            {
                refDataNode = dataNode;
                State = participationState;
            }
        }
        #endregion

        private ApplicationVariant flareVariant;
        /// <summary>
        /// Read when icon view models are created and by the label and call-control methods;
        /// changing it later does not update a conference icon view model that already exists.
        /// </summary>
        public ApplicationVariant FlareVariant
        {
            get { return flareVariant; }
            set { flareVariant = value; }
        }


        /// <summary>
        /// Command exposed to the view for picking up a call; the command parameter is the session
        /// handed to PickupCallCommandExecute.
        /// </summary>
        private DelegateCommand<IFlareSession> pickupCallCommand;

        #region Constructor
        /// <summary>
        /// Public entry point that supplies a new data node factory and a new population utility to
        /// the private constructor.
        /// </summary>
        public SpotlightViewModel(ApplicationVariant flareVariant,ILogger logger,
                                  ISessionService sessionService, ILoginService loginService)
            : this(flareVariant, new CarouselParticipantDataNodeFactory(), new CarouselPopulationUtility(),logger,sessionService,loginService)
        {
        }

        /// <summary>
        /// Order matters here: FlareVariant and logger are set before IsHitTestVisible, because
        /// that setter reads every icon property, and their lazy getters create the six icon view
        /// models with this logger and, for the conference icon, visibility derived from the
        /// variant.
        /// </summary>
        private SpotlightViewModel(ApplicationVariant flareVariant, CarouselParticipantDataNodeFactory carouselDataNodeFactory, CarouselPopulationUtility carouselPopulationUtil,ILogger logger,ISessionService sessionService, ILoginService loginService)
        {
            FlareVariant = flareVariant;
            this.carouselDataNodeFactory = carouselDataNodeFactory;
            this.carouselPopulationUtil = carouselPopulationUtil;
            this.logger = logger;
            this.sessionService = sessionService;
            this.loginService = loginService;

            InitializeCommands(); 
            // Going from the default false to true runs the setter body, which creates all six
            // icon view models and marks each of them hit-testable.
            IsHitTestVisible = true;

            HostedSessionType = SessionType.Inactive;
            RotationTargetPosition = SpotlightPositionEnum.Next;
            // Must exist before ApplyParticipationState, AddParticipant or ResetSpotlightViewModel
            // touch the timer map.
            removeParticipantTimers = new Dictionary<DataNode, RemoveParticipantTimer>();
        }

        private void InitializeCommands()
        {
            pickupCallCommand = new DelegateCommand<IFlareSession>(PickupCallCommandExecute);
        }
        #endregion

        #region Public Properties


        /// <summary>
        /// Gets or Sets the CarouselViewModel.
        /// </summary>
        public CarouselModel CarouselViewModel
        {
            get
            {
                return carouselViewModel;
            }
            // A null value is ignored, so once assigned the carousel can be replaced but never
            // cleared, and subscribers are notified only for non-null assignments.
            set
            {
                if (value != null)
                {
                    carouselViewModel = value;
                    NotifyOfPropertyChanged(() => CarouselViewModel);
                }
            }
        }

        /// <summary>
        /// Gets or sets the AddParticipantButtonViewModel.
        /// This is the view model for the Add Participant Icon 
        /// bound to the Add Participant Icon
        /// </summary>
        public AddParticipantIconViewModel AddParticipantButtonViewModel
        {
            // Created on first read with the shared logger. The setter has no null check, so
            // assigning null just makes the next read create a fresh instance.
            get { return addParticipantIconViewModel ?? (addParticipantIconViewModel = new AddParticipantIconViewModel {Logger = logger}); }
            set
            {
                addParticipantIconViewModel = value;
                NotifyOfPropertyChanged(() => AddParticipantButtonViewModel);
            }
        }

        /// <summary>
        /// Gets or sets the DialPadButtonViewModel.
        /// This is the view model for the Dialpad Icon
        /// bound to the Dialpad Icon
        /// </summary>
        public DialpadIconViewModel DialpadButtonViewModel
        {
            get { return dialpadIconViewModel ?? (dialpadIconViewModel = new DialpadIconViewModel {Logger = logger}); }
            set
            {
                dialpadIconViewModel = value;
                NotifyOfPropertyChanged(() => DialpadButtonViewModel);
            }
        }

        /// <summary>
        /// Gets or sets the EndIconViewModel.
        /// This is the view model for the EndCallIcon
        /// bound to the EndCallIcon
        /// </summary>
        public EndCallIconViewModel EndIconViewModel
        {
            get { return endIconViewModel ?? (endIconViewModel = new EndCallIconViewModel {Logger = logger}); }
            set
            {
                endIconViewModel = value;
                NotifyOfPropertyChanged(() => EndIconViewModel);
            }
        }

        /// <summary>
        /// Gets or sets the HoldIconViewModel.
        /// This is the view model for the Hold Call icon
        /// bound to the HoldCallIcon
        /// </summary>
        public HoldCallIconViewModel HoldIconViewModel
        {
            get { return holdIconViewModel ?? (holdIconViewModel = new HoldCallIconViewModel {Logger = logger}); }
            set
            {
                holdIconViewModel = value;
                NotifyOfPropertyChanged(() => HoldIconViewModel);
            }
        }

        /// <summary>
        /// Gets or sets the MuteIconViewModel.
        /// This is the view model for the Mute Call Icon
        /// </summary>
        public MuteCallIconViewModel MuteIconViewModel
        {
            // Like the conference icon, the mute icon is created already hit-testable.
            get { return muteIconViewMode ?? (muteIconViewMode = new MuteCallIconViewModel {Logger = logger, IsControlHitTestable = true}); }
            set
            {
                muteIconViewMode = value;
                NotifyOfPropertyChanged(() => MuteIconViewModel);
            }
        }

        /// <summary>
        /// Gets or sets the ConfIconViewModel.
        /// This is the view model for the Conference Options Icon
        /// </summary>
        public ConferenceIconViewModel ConfIconViewModel
        {
            // Both the getter and the setter force DoShowConferenceIcon to follow FlareVariant, so
            // the icon starts visible only in the Collaboration variant, even when another view
            // model instance is assigned.
            get { return confIconViewModel ?? (confIconViewModel = new ConferenceIconViewModel { Logger = logger, DoShowConferenceIcon = (FlareVariant == ApplicationVariant.Collaboration), IsControlHitTestable = true }); }
            set
            {
                confIconViewModel = value;
                confIconViewModel.DoShowConferenceIcon = (FlareVariant == ApplicationVariant.Collaboration);
                NotifyOfPropertyChanged(() => ConfIconViewModel);
            }
        }

        /// <summary>
        /// Gets or sets the VerticalStackSpotlightLabelsViewModel.
        /// This is the view model for the labels VerticalStackPanel
        /// </summary>
        public VerticalStackLabelsViewModel VerticalStackSpotlightLabelsViewModel
        {
            // Created on first read; both label view models below are added to this stack when
            // they are shown.
            get { return verticalStackSpotlightLabelsViewModel ?? (verticalStackSpotlightLabelsViewModel = new VerticalStackLabelsViewModel()); }
            set
            {
                verticalStackSpotlightLabelsViewModel = value;
                NotifyOfPropertyChanged(() => VerticalStackSpotlightLabelsViewModel);
            }
        }

        /// <summary>
        /// Gets or sets the ConferenceLabelViewModel.
        /// This is the view model for displaying the conference label
        /// </summary>
        public SpotlightLabelViewModel ConferenceLabelViewModel
        {
            // Created with empty text and the conference label type; it is not in the vertical
            // stack until DoShowConferenceLabel is set to true.
            get { return confLabelViewModel ?? (confLabelViewModel = new SpotlightLabelViewModel(string.Empty, SpotlightLabelType.ConferenceLabel)); }
            set
            {
                // The replaced label is taken out of the vertical stack first; the new one is not
                // added here, only when DoShowConferenceLabel is next set to true.
                if(confLabelViewModel!= null)
                {
                    VerticalStackSpotlightLabelsViewModel.RemoveSpotlightLabelViewModel(confLabelViewModel);
                }
                confLabelViewModel = value;
                NotifyOfPropertyChanged(() => ConferenceLabelViewModel);
            }
        }

        /// <summary>
        /// Gets or sets the ActiveTakerLabelViewModel
        /// This is the view model for displaying the active talker label
        /// </summary>
        public SpotlightLabelViewModel ActiveTalkerLabelViewModel
        {
            // Created with empty text and the active talker label type; DoShowActiveTalkerLabel
            // adds it to the vertical stack.
            get { return activeTalkerLabelViewModel ?? (activeTalkerLabelViewModel = new SpotlightLabelViewModel(string.Empty, SpotlightLabelType.ActiveTalkerLabel)); }
            set
            {
                // Same replacement rule as ConferenceLabelViewModel: the old label leaves the
                // stack, the new one joins it only when shown.
                if (activeTalkerLabelViewModel != null)
                {
                    VerticalStackSpotlightLabelsViewModel.RemoveSpotlightLabelViewModel(activeTalkerLabelViewModel);
                }
                activeTalkerLabelViewModel = value;
                NotifyOfPropertyChanged(() => ActiveTalkerLabelViewModel);
            }
        }

        public SpotlightSessionModeLabelViewModel SessionModeLabelViewModel
        {
            // Created on first read; the session mode methods and IsSessionModeLabelShowing all go
            // through this instance.
            get { return sessionModeLabelViewModel ?? (sessionModeLabelViewModel = new SpotlightSessionModeLabelViewModel()); }
            set
            {
                sessionModeLabelViewModel = value;
                NotifyOfPropertyChanged(() => SessionModeLabelViewModel);
            }
        }

        /// <summary>
        /// Gets or sets the HostedSessionType
        /// This determines oncall State
        /// </summary>
        public SessionType HostedSessionType
        {
            get
            {
                return hostedSessionType;
            }
            set
            {
                // Only a real change is forwarded to the carousel, and no property-changed
                // notification is raised for this property.
                if (hostedSessionType != value)
                {
                    hostedSessionType = value;
                    // set the session type on carousel as well
                    CarouselViewModel.HostedSessionType = hostedSessionType;
                }
            }
        }

        /// <summary>
        /// gets or sets the CurrentPosition
        /// This is the Data Node located at the Home Position
        /// </summary>
        public SpotlightPositionEnum CurrentPosition
        {
            get { return currentPosition; }
            set
            {
                // Notifies only on change, so assigning the same position twice raises one
                // notification.
                if (currentPosition != value)
                {
                    currentPosition = value;
                    NotifyOfPropertyChanged(() => CurrentPosition);
                }
            }
        }

        /// <summary>
        /// Gets or Sets the RotationTargetPosition
        /// This is the direction the Spotlight is rotation in
        /// </summary>
        public SpotlightPositionEnum RotationTargetPosition
        {
            get { return rotationTargetPosition; }
            set
            {
                if (rotationTargetPosition != value)
                {
                    rotationTargetPosition = value;
                    NotifyOfPropertyChanged(() => RotationTargetPosition);
                }
            }
        }

        /// <summary>
        /// Hit-testing is mirrored onto all six icon view models, so the whole control strip
        /// becomes interactive or inert together.
        /// </summary>
        public bool IsHitTestVisible
        {
            get
            {
                return isHitTestVisible;
            }
            set
            {
                if (isHitTestVisible != value)
                {
                    isHitTestVisible = value;

                    AddParticipantButtonViewModel.IsControlHitTestable = isHitTestVisible;
                    DialpadButtonViewModel.IsControlHitTestable = isHitTestVisible;
                    EndIconViewModel.IsControlHitTestable = isHitTestVisible;
                    HoldIconViewModel.IsControlHitTestable = isHitTestVisible;
                    MuteIconViewModel.IsControlHitTestable = isHitTestVisible;
                    ConfIconViewModel.IsControlHitTestable = isHitTestVisible;

                    NotifyOfPropertyChanged(() => IsHitTestVisible);
                }
            }
        }

        #endregion

        #region Labels Related Public Properties & Methods
        /// <summary>
        /// The carousel is given the text read back from the label view model, so it receives
        /// whatever the label stored.
        /// </summary>
        public string ConferenceLabel
        {
            get { return ConferenceLabelViewModel.LabelText; }
            set
            {
                ConferenceLabelViewModel.LabelText = value;
                CarouselViewModel.SetConferenceLabel(ConferenceLabelViewModel.LabelText);
            }
        }

        public bool DoShowConferenceLabel
        {
            get { return ConferenceLabelViewModel.DoShowLabel; }
            set
            {
                //CM conf: Conference Label not required
                if (FlareVariant == ApplicationVariant.Collaboration)
                {
                    // In other variants the setter does nothing and the label stays hidden.
                    // Showing adds the label to the vertical stack before flagging it visible;
                    // hiding only clears the flag and leaves it in the stack.
                    if (value)
                    {
                        VerticalStackSpotlightLabelsViewModel.AddSpotlightLabelViewModel(ConferenceLabelViewModel);
                    }
                    ConferenceLabelViewModel.DoShowLabel = value;
                }
            }
        }
        /// <summary>
        /// Only the label view model is updated; unlike ConferenceLabel, the carousel is not told.
        /// </summary>
        public string ActiveTalkerLabel
        {
            get { return ActiveTalkerLabelViewModel.LabelText; }
            set
            {
                ActiveTalkerLabelViewModel.LabelText = value;
            }
        }

        public bool DoShowActiveTalkerLabel
        {
            get { return ActiveTalkerLabelViewModel.DoShowLabel; }
            set
            {
                // Same rule as DoShowConferenceLabel: ignored outside the Collaboration variant,
                // added to the stack on true, only flagged hidden on false.
                if(FlareVariant == ApplicationVariant.Collaboration)
                {
                    if(value)
                    {
                        VerticalStackSpotlightLabelsViewModel.AddSpotlightLabelViewModel(ActiveTalkerLabelViewModel);
                    }
                    ActiveTalkerLabelViewModel.DoShowLabel = value;
                }
            }
        }

        /// <summary>
        /// Read-only view of the session mode label; it changes through ShowSessionMode,
        /// HideSessionMode and ClearSessionModes.
        /// </summary>
        public bool IsSessionModeLabelShowing
        {
            get
            {
                return SessionModeLabelViewModel.DoShowSessionModes;
            }
        }
        #endregion

        #region MuteIconViewModel Related Public Properties

        /// <summary>
        /// Mute state lives only in MuteIconViewModel; this wrapper logs every write, even when the
        /// value is unchanged, and then forwards it.
        /// </summary>
        public bool IsSessionLocallyMuted
        {
            get
            {
                return MuteIconViewModel.IsLocallyMuted;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - IsSessionLocallyMuted - Setting isSessionLocallyMuted to {0}", value.ToString()));
                MuteIconViewModel.IsLocallyMuted = value;
            }
        }

        /// <summary>
        /// Kept locally and forwarded to the carousel only on change;
        /// ApplyParticipantPresenterState also passes it to the data node factory.
        /// </summary>
        public bool IsSessionLocallyModerated
        {
            get
            {
                return isSessionLocallyModerated;
            }
            set
            {
                if (isSessionLocallyModerated != value)
                {
                    isSessionLocallyModerated = value; 
                    CarouselViewModel.IsHostedSessionLocallyModerated = isSessionLocallyModerated;
                }
            }
        }

        /// <summary>
        /// Moderator mute is one of the three sources IsSessionMuted combines; the value is logged
        /// and stored in the mute icon view model.
        /// </summary>
        public bool IsSessionModeratorMuted
        {
            get
            {
                return MuteIconViewModel.IsModeratorMuted;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - IsSessionModeratorMuted - Setting isSessionModeratorMuted to {0}", value.ToString()));
                MuteIconViewModel.IsModeratorMuted = value;
            }
        }

        /// <summary>
        /// Lecture mute also decides whether EnableAllCallControlButtons may re-enable the mute
        /// icon.
        /// </summary>
        public bool IsSessionLectureMuted
        {
            get
            {
                return MuteIconViewModel.IsLectureModeMuted;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - IsSessionLectureMuted - Setting isSessionLectureMuted to {0}", value.ToString()));
                MuteIconViewModel.IsLectureModeMuted = value;
            }
        }


        /// <summary>
        /// Enables or disables the mute icon directly; EnableAllCallControlButtons and
        /// DisableAllCallControlButtons change the same flag.
        /// </summary>
        public bool IsMuteIconEnabled
        {
            get
            {
                return MuteIconViewModel.IsMuteEnabled;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - IsMuteIconEnabled - Setting isMuteIconEnabled to {0}", value.ToString()));
                MuteIconViewModel.IsMuteEnabled = value;
            }
        }
        #endregion

        #region Lecture Mode Properties & Methods
        /// <summary>
        /// Plain flag: setting it raises no notification and does not touch the mute icon, whose
        /// lecture muting is driven separately through IsSessionLectureMuted.
        /// </summary>
        public bool IsInLectureMode
        {
            get { return isInLectureMode; }
            set
            {
                if (isInLectureMode != value)
                {
                    isInLectureMode = value;
                }
            }
        }

        /// <summary>
        /// True when any of the three mute sources is set; for example, locally unmuted and not
        /// moderator muted but lecture muted still gives true.
        /// </summary>
        internal bool IsSessionMuted
        {
            get
            {
                return (IsSessionLocallyMuted || IsSessionModeratorMuted) || IsSessionLectureMuted;
            }
        }
        #endregion
        #region CallControlIconViewModels Related Public Properties

        /// <summary>
        /// These internal wrappers log each write and forward it to the matching icon view model,
        /// which holds the actual state; the getters read it back from there.
        /// </summary>
        internal bool IsEndEnabled
        {
            get
            {
                return EndIconViewModel.IsEndEnabled;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - IsEndEnabled - Setting isEndEnabled to {0}", value.ToString()));
                EndIconViewModel.IsEndEnabled = value;
            }
        }

        internal bool IsDialpadEnabled
        {
            get
            {
                return DialpadButtonViewModel.IsDialpadEnabled;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - IsDialpadEnabled - Setting isDialPadEnabled to {0}", value.ToString()));
                DialpadButtonViewModel.IsDialpadEnabled = value;
            }
        }

        internal bool IsHoldEnabled
        {
            get
            {
                return HoldIconViewModel.IsHoldEnabled;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - IsHoldEnabled - Setting isHoldEnabled to {0}", value.ToString()));
                HoldIconViewModel.IsHoldEnabled = value;
            }
        }

        internal bool IsConferenceOptionsEnabled
        {
            get
            {
                return ConfIconViewModel.IsConfEnabled;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - IsConferenceOptionsEnabled - Setting isConferenceOptionsEnabled to {0}", value.ToString()));
                ConfIconViewModel.IsConfEnabled = value;
            }
        }

        internal bool DoShowConfIcon
        {
            get
            {
                return ConfIconViewModel.DoShowConferenceIcon;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - DoShowConfIcon - Setting doShowConfIcon to {0}", value.ToString()));
                ConfIconViewModel.DoShowConferenceIcon = value;
            }
        }

        internal bool DoShowAddParticipantIcon
        {
            get
            {
                return AddParticipantButtonViewModel.DoShowAddParticipantIcon;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - DoShowAddParticipantIcon - Setting doShowAddParticipantIcon to {0}", value.ToString()));
                AddParticipantButtonViewModel.DoShowAddParticipantIcon = value;
            }
        }

        internal bool DoShowDialpadIcon
        {
            get
            {
                return DialpadButtonViewModel.DoShowDialpadIcon;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - DoShowDialpadIcon - Setting doShowDialpadIcon to {0}", value.ToString()));
                DialpadButtonViewModel.DoShowDialpadIcon = value;
            }
        }

        internal bool DoShowEndIcon
        {
            get
            {
                return EndIconViewModel.DoShowEndIcon;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - DoShowEndIcon - Setting doShowEndIcon to {0}", value.ToString()));
                EndIconViewModel.DoShowEndIcon = value;
            }
        }

        /// <summary>
        /// The mode is stored on the end icon view model and only logged here.
        /// </summary>
        internal EndButtonMode EndIconMode
        {
            get
            {
                return EndIconViewModel.Mode;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - EndIconMode - Setting EndIconMode to {0}", value.ToString()));
                EndIconViewModel.Mode = value;
            }
        }

        internal bool DoShowHoldIcon
        {
            get
            {
                return HoldIconViewModel.DoShowHoldIcon;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - DoShowHoldIcon - Setting doShowHoldIcon to {0}", value.ToString()));
                HoldIconViewModel.DoShowHoldIcon = value;
            }
        }

        internal bool DoShowHoldActiveState
        {
            get
            {
                return HoldIconViewModel.DoShowHoldActiveState;
            }
            set
            {
                logger.Write(TraceEventType.Information, string.Format("Spotlight View Model - DoShowHoldActiveState - Setting doShowHoldActiveState to {0}", value.ToString()));
                HoldIconViewModel.DoShowHoldActiveState = value;
            }
        }
        #endregion

        /// <summary>
        /// Delegates to the hold icon's own initial-state logic after logging.
        /// </summary>
        internal void ApplyInitialHoldState()
        {
            logger.Write(TraceEventType.Information, "Spotlight View Model - ApplyInitialHoldState - Applying the initial hold state on the HoldCallIcon");
            HoldIconViewModel.ApplyInitialHoldState();
        }

        public DataNode ModeratorDataNode
        {
            get
            {
                return moderatorDataNode;
            }
            // Every assignment, including null, is passed to the carousel without a change check,
            // so ResetModeratorDataNode and ResetSpotlightViewModel clear the carousel's moderator
            // as well.
            set
            {
                moderatorDataNode = value;
                CarouselViewModel.SetModeratorDataNode(moderatorDataNode);
            }
        }

        public bool CanFadeinCallPickup
        {
            get
            {
                return canFadeinCallPickup;
            }
            set
            {
                // Notifies only on change, like CanShowCallPickup below.
                if (canFadeinCallPickup != value)
                {
                    canFadeinCallPickup = value;
                    NotifyOfPropertyChanged(() => CanFadeinCallPickup);
                }
            }
        }

        public bool CanShowCallPickup
        {
            get
            {
                return canShowCallPickup;
            }
            set
            {
                if (canShowCallPickup != value)
                {
                    canShowCallPickup = value;
                    NotifyOfPropertyChanged(() => CanShowCallPickup);
                }
            }
        }

        public bool CallPickupEnabled
        {
            get
            {
                return callPickupEnabled;
            }
            set
            {
                // A change is accepted only while CanShowCallPickup is true; otherwise the write
                // is dropped and the old value kept, so CanShowCallPickup has to be set first.
                if (canShowCallPickup && callPickupEnabled != value)
                {
                    callPickupEnabled = value;
                    NotifyOfPropertyChanged(() => CallPickupEnabled);
                }
            }
        }

        public bool IsLoggedIn
        {
            // Read from the login service on every access, with no change notification.
            get { return loginService.IsLoggedIn; }
        }

        public DelegateCommand<IFlareSession> PickupCallCommand
        {
            get { return pickupCallCommand; }
            set
            {
                // Replacing the command notifies the view so it rebinds.
                pickupCallCommand = value;
                NotifyOfPropertyChanged(() => PickupCallCommand);
            }
        }

        public void PickupCallCommandExecute(IFlareSession session)
        {
            // A bridged session is joined through the session service with its connection id and
            // video flag and then marked off-hook; any other session, including null, goes to
            // RequestAnswerIncomingCall.
            if (session is IBridgedSession)
            {
                sessionService.JoinBridgedCall(session.ConnectionId, session.IsVideo);
                //At this point if other session is muted - mute should be applied
                (session as IBridgedSession).IsOffHook = true;
            }
            else
            {
                sessionService.RequestAnswerIncomingCall(session);
            }
        }
        #region Session Mode Public Methods

        public void ShowSessionMode(SpotlightSessionModesEnum modeToShow)
        {
            // The session mode methods only delegate to the session mode label view model.
            SessionModeLabelViewModel.ShowMode(modeToShow);
        }

        public void HideSessionMode(SpotlightSessionModesEnum modeToHide)
        {
            SessionModeLabelViewModel.HideMode(modeToHide);
        }

        public void ClearSessionModes()
        {
            SessionModeLabelViewModel.ClearModes();
        }

        #endregion

        #region Participant Related Public Methods

        public void SetModeratorDataNode(IConferenceParticipant moderator)
        {
            // A null moderator is ignored and leaves the current moderator in place;
            // ResetModeratorDataNode clears it. An existing carousel node found by network id and
            // correlation id is preferred; otherwise a node built by the factory with fixed
            // arguments true and false is used.
            if (moderator != null)
            {
                var moderatorNode = CarouselViewModel.GetDataNode(moderator.NetworkId, moderator.CorrelationId);
                if (moderatorNode != null)
                {
                    ModeratorDataNode = moderatorNode;
                }
                else
                {
                    ModeratorDataNode = carouselDataNodeFactory.GetCarouselParticipantDataNode(moderator, true, false);
                }
            }
        }

        public void ResetModeratorDataNode()
        {
            ModeratorDataNode = null;
        }

        public void RemoveConferenceParticipant(IConferenceParticipant participantToRemove)
        {
            // Lookup differs from RemoveParticipant: with a non-blank NetworkId only that id is
            // tried. With a blank one it tries the correlation id, then scans every node for this
            // participant and keeps one whose state is Ended.
            var nodeToRemove = default(DataNode);
            if (!string.IsNullOrWhiteSpace(participantToRemove.NetworkId))
            {
                nodeToRemove = CarouselViewModel.GetDataNode(participantToRemove.NetworkId);
            }
            else
            {
                if (nodeToRemove == null)
                {
                    //Only when NetworkId is null while handling CM..
                    nodeToRemove = CarouselViewModel.GetDataNode(participantToRemove.CorrelationId);
                }

                if (nodeToRemove == null)
                {
                    // The loop has no break, so when two nodes are Ended the one enumerated last
                    // is chosen.
                    foreach (var node in CarouselViewModel.GetAllDataNode(participantToRemove))
                    {
                        if (node.ParticipationState == ParticipationState.Ended)
                        {
                            nodeToRemove = node;
                        }
                    }
                }
            }

            // Nothing happens when no node matches.
            if (nodeToRemove != null)
            {
                CarouselViewModel.RemoveParticipant(nodeToRemove, false);
            }
        }

        public void RemoveParticipant(IParticipant participantToRemove)
        {
            // Finds the node by NetworkId for conference participants, then by correlation id,
            // then falls back to the first node for this participant whose EngineParticipantId is
            // blank; if none match, nothing is removed.
            var nodeToRemove = default(DataNode);
            if (participantToRemove is IConferenceParticipant)
            {
                nodeToRemove = CarouselViewModel.GetDataNode((participantToRemove as IConferenceParticipant).NetworkId);
            }
            if (nodeToRemove == null)
            {
                nodeToRemove = CarouselViewModel.GetDataNode(participantToRemove.CorrelationId);
            }

            if (nodeToRemove == null)
            {
                //May happen, where the correlationID is not set after invite
                //This could happen if the Invite-RSP comes before STATE_ALERTING.
                //Still keeping this patch..Search for the Incomplete correlationId
                foreach (var node in CarouselViewModel.GetAllDataNode(participantToRemove))
                {
                    if (string.IsNullOrWhiteSpace(node.EngineParticipantId))
                    {
                        nodeToRemove = node;
                        break;
                    }
                }
            }

            if (nodeToRemove != null)
            {
                CarouselViewModel.RemoveParticipant(nodeToRemove, false);
            }
            
        }

        public void AddParticipant(IParticipant participant, SpotlightParticipantAddedTriggerType triggerType)
        {
            //Flare to function properly in CM mode when call is initiated from both H323/SIP and XMPP ends.
            //NetworkId will be empty and hence not possible to update Display Name - 
            //The code will proceed to add a new user.
            //Now the NetworkId would have a value return from the AAC via InviteRsp.
            var node = CarouselViewModel.AddParticipant(participant, triggerType);
            // After the carousel adds the node, any pending removal timer for it is cancelled, so
            // a participant that failed and is added again within the retention period is not
            // removed when the old timer would have fired.
            if (node != null)
            {
                ClearRemoveDataNodeTimer(node);
            }
        }

        public void AddParticipant(IContact contact, string uriToDial, SpotlightParticipantAddedTriggerType triggerType)
        {
            // The contact overload does not touch removal timers.
            CarouselViewModel.AddParticipant(contact, uriToDial, triggerType);
        }

        public void UpdateParticipant(IParticipant participantToUpdate)
        {

            // Same three-step lookup as RemoveParticipant, except the last step takes the first
            // node for the participant without checking its engine id. The node is updated and its
            // side spotlight card refreshed.
            var nodeToUpdate = default(DataNode);
            if (participantToUpdate is IConferenceParticipant)
            {
                var iConfPart = (IConferenceParticipant)participantToUpdate;
                nodeToUpdate = CarouselViewModel.GetDataNode(iConfPart.NetworkId);
            }
            if (nodeToUpdate == null)
            {
                nodeToUpdate = CarouselViewModel.GetDataNode(participantToUpdate.CorrelationId);
            }

            if (nodeToUpdate == null)
            {
                //May happen, where the correlationID is not set after invite
                //This could happen if the Invite-RSP comes before STATE_ALERTING.
                //Still keeping this patch..Search for the Incomplete correlationId
                foreach (var node in CarouselViewModel.GetAllDataNode(participantToUpdate))
                {
                    nodeToUpdate = node;
                    break;
                }
            }

            if (nodeToUpdate != null)
            {
                nodeToUpdate.Update(participantToUpdate);
                CarouselViewModel.UpdateSideSpotlightCard(nodeToUpdate);
            }
            // Runs even when no node was found, because ApplyParticipationState does its own
            // lookup and may arm or cancel a removal timer.
            ApplyParticipationState(participantToUpdate, participantToUpdate.ParticipationState);
        }

        //CM Conference - additional step to setup the participant name to be set in the UI (Ribbon + carousel)
        public void UpdateParticipantForCMConference(IParticipant participantToUpdate)
        {
            // Same lookup and follow-up as UpdateParticipant; only the node update differs, using
            // ForcedUpdateForCMConference.
            var nodeToUpdate = default(DataNode);
            if (participantToUpdate is IConferenceParticipant)
            {
                var iConfPart = (IConferenceParticipant)participantToUpdate;
                nodeToUpdate = CarouselViewModel.GetDataNode(iConfPart.NetworkId);
            }
            if (nodeToUpdate == null)
            {
                nodeToUpdate = CarouselViewModel.GetDataNode(participantToUpdate.CorrelationId);
            }

            if (nodeToUpdate == null)
            {
                //May happen, where the correlationID is not set after invite
                //This could happen if the Invite-RSP comes before STATE_ALERTING.
                //Still keeping this patch..Search for the Incomplete correlationId
                foreach (var node in CarouselViewModel.GetAllDataNode(participantToUpdate))
                {
                    nodeToUpdate = node;
                    break;
                }
            }

            if (nodeToUpdate != null)
            {
                nodeToUpdate.ForcedUpdateForCMConference(participantToUpdate);
                CarouselViewModel.UpdateSideSpotlightCard(nodeToUpdate);
            }
            ApplyParticipationState(participantToUpdate, participantToUpdate.ParticipationState);
        }

        public IList<IContact> GetSpotlightContactList()
        {
            // Builds one contact per carousel node in carousel order: the node's own contact when
            // set, otherwise one mapped from the node by the population utility.
            IList<IContact> contactList = new List<IContact>();
            IContact contact = null;

            foreach (var dataNode in CarouselViewModel.Participants)
            {
                if (dataNode.Contact != null)
                {
                    contactList.Add(dataNode.Contact);
                }
                else
                {
                    // The cast requires each entry of Participants to be a DataNode.
                    contact = carouselPopulationUtil.MapDataNodeToContact((DataNode)dataNode);
                    contactList.Add(contact);
                }
            }

            return contactList;
        }

        public IList<IParticipant> GetSpotlightParticipantList()
        {
            // Same shape as GetSpotlightContactList, producing participants; nodes without one are
            // converted by ConvertToIParticipant.
            IList<IParticipant> participantList = new List<IParticipant>();

            foreach (var dataNode in CarouselViewModel.Participants)
            {
                if (dataNode.Participant != null)
                {
                    participantList.Add(dataNode.Participant);
                }
                else
                {
                    participantList.Add(carouselPopulationUtil.ConvertToIParticipant((DataNode)dataNode));
                }
            }

            return participantList;
        }

        public IList<IDataNode> GetSpotlightDataNodeList()
        {
            return CarouselViewModel.Participants;
        }

        public IDataNode GetFirstDataNode()
        {
            // Returns null for an empty carousel.
            var participants = CarouselViewModel.Participants;
            if (participants.Count > 0)
            {
                return participants[0];
            }
            return null;
        }

        public IDataNode GetFirstDataNodeWithExclusion(IList<IDataNode> excludingNodes)
        {
            // Returns the first carousel node not in excludingNodes, or null when every node is
            // excluded or the carousel is empty; excludingNodes must not be null.
            var participants = CarouselViewModel.Participants;
            foreach (IDataNode node in participants)
            {
                if (!excludingNodes.Contains(node))
                {
                    return node;
                }
            }
            return null;
        }

        public int GetParticipantCount()
        {
            return CarouselViewModel.ParticipantCount;
        }

        public void ClearParticipants()
        {
            // Clearing participants resets the whole carousel through ResetCarousel.
            CarouselViewModel.ResetCarousel();
        }

        public bool ParticipantAtHomePositionHasUrl()
        {
            // False when no node is at the home position or its Uri is null, empty or whitespace.
            var participant = CarouselViewModel.ParticipantAtHomePosition;
            if (participant != null)
            {
                return !string.IsNullOrWhiteSpace(participant.Uri);
            }
            return false;
        }

        public void SelectAllParticipants()
        {
            CarouselViewModel.SelectAllParticipants();
        }

        public void UnSelectAllParticipants()
        {
            CarouselViewModel.UnSelectAllParticipants();
        }

        /// <summary>
        /// Gets the selected participants in a session. 
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        public IList<IParticipant> GetSelectedParticipants(IFlareSession session)
        {
            var selectedNodes = GetSelectedParticipantDataNodes();
            // Matching is by Uri and keeps the session's order: with selected nodes A and B and
            // session participants A, C, B, the result is A then B.
            return session.Participants.Where(p => selectedNodes.Any(n => n.Uri == p.Uri)).ToList();
        }

        public IEnumerable<DataNode> GetSelectedParticipantDataNodes()
        {     
            return CarouselViewModel.GetAllSelectedParticipants();
        }

        public List<IParticipant> GetSelectedParticipants()
        {
            // One entry per selected node: its attached participant, otherwise one converted from
            // the node.
            var participantList = new List<IParticipant>();
            var selectedNodes = CarouselViewModel.GetAllSelectedParticipants();
            foreach (var node in selectedNodes)
            {
                if (node.Participant != null)
                {
                    participantList.Add(node.Participant);
                }
                else
                {
                    participantList.Add(carouselPopulationUtil.ConvertToIParticipant(node));
                }
            }

            return participantList;
        }

        /// <summary>
        /// Gets the selected conference participants.
        /// </summary>
        /// <param name="conference">The conference.</param>
        /// <returns></returns>
        public IList<IConferenceParticipant> GetSelectedConferenceParticipants(IAacConference conference)
        {
            var selectedNodes = GetSelectedParticipantDataNodes();
            // Matches a selected node's EngineParticipantId to a participant's NetworkId; nodes
            // with a blank engine id never match. With selected engine ids X and an empty one,
            // only the participant with NetworkId X is returned.
            return conference.ConferenceParticipants.Where(p => selectedNodes.Any(n => !string.IsNullOrWhiteSpace(n.EngineParticipantId) && n.EngineParticipantId == p.NetworkId)).ToList();
        }



        public List<IConferenceParticipant> GetSelectedConferenceParticipants()
        {
            // A node whose participant is missing or is not a conference participant is converted
            // with ConvertToIConferenceParticipant rather than skipped.
            var conferenceParticipantList = new List<IConferenceParticipant>();
            var selectedNodes = CarouselViewModel.GetAllSelectedParticipants();
            foreach (var node in selectedNodes)
            {
                if ((node.Participant != null) && (node.Participant is IConferenceParticipant))
                {
                    conferenceParticipantList.Add((IConferenceParticipant)node.Participant);
                }
                else
                {
                    conferenceParticipantList.Add(carouselPopulationUtil.ConvertToIConferenceParticipant(node));
                }
            }

            return conferenceParticipantList;
        }

        public List<DataNode> GetSelectedDataNodes()
        {
            return CarouselViewModel.GetAllSelectedParticipants();
        }

        #region Participant Status Related Public Methods

        public void ApplyParticipantModeratorState(IConferenceParticipant participant, bool isModerator)
        {
            // Looks the node up by network id and correlation id and ignores participants with no
            // node; the moderator-mute, hold and collaboration methods below follow the same
            // pattern.
            var node = CarouselViewModel.GetDataNode(participant.NetworkId, participant.CorrelationId);
            if (node != null)
            {
                CarouselViewModel.ApplyParticipantModeratorState(node, isModerator);
            }
        }

        public void ApplyParticipantPresenterState(IParticipant participant, bool isPresenter)
        {
            // Only conference participants are handled. Unlike the other Apply methods, no
            // existing node is looked up: a new node is built from the participant, the local
            // moderation flag and whether the participant is in the current selection, and handed
            // to the carousel.
            if (!(participant is IConferenceParticipant))
            {
                return;
            }
           CarouselViewModel.ApplyParticipantPresenterState(carouselDataNodeFactory.GetCarouselParticipantDataNode(participant, IsSessionLocallyModerated, GetSelectedParticipants().Contains(participant)), isPresenter);
        }

        public void ApplyModeratorMutedState(IConferenceParticipant participant, bool isMuted)
        {
            var node = CarouselViewModel.GetDataNode(participant.NetworkId, participant.CorrelationId);
            if (node != null)
            {
                CarouselViewModel.ApplyModeratorMutedState(node, isMuted);
            }
        }

        public void ResetModeratorMuteStateOnAllParticipantCards()
        {
            // Clears moderator mute on every card at once through the carousel.
            CarouselViewModel.ResetModeratorMuteStateOnAllParticipants();
        }

        public void SetModeratorMuteStateOnParticipantCards(ParticipationState state)
        {
            // Applies the given state as moderator mute on every card through the carousel.
            CarouselViewModel.SetModeratorMuteStateOnParticipants(state);
        }

        public IEnumerable<DataNode> GetMutedParticipants()
        {
            return CarouselViewModel.GetAllMutedParticipants();
        }
        public void ApplyParticipantOnHoldState(IConferenceParticipant participant, bool isOnHold)
        {
            // Hold state is applied per card; GetOnHoldParticipants reads the result back from the
            // carousel.
            var node = CarouselViewModel.GetDataNode(participant.NetworkId, participant.CorrelationId);
            if (node != null)
            {
                CarouselViewModel.ApplyParticipantOnHoldState(node, isOnHold);
            }
        }

        public IEnumerable<DataNode> GetOnHoldParticipants()
        {
            return CarouselViewModel.GetAllOnHoldParticipants();
        }

        public void ApplyParticipantCollaborationState(IConferenceParticipant participant, bool isJoined)
        {
            var node = CarouselViewModel.GetDataNode(participant.NetworkId, participant.CorrelationId);
            if (node != null)
            {
                CarouselViewModel.ApplyParticipantCollaborationState(node, isJoined);
            }
        }

        public void ApplyActiveTalkerUpdate(IParticipant participant, bool isActiveTalker)
        {
            // Only conference participants affect the label. An active talker shows its display
            // name, or its UriHandle when the name is blank; a false update clears the label
            // whoever it currently names.
            if (!(participant is IConferenceParticipant))
            {
                return;
            }

            if(isActiveTalker)
            {
                if(!string.IsNullOrWhiteSpace(participant.DisplayName))
                {
                    ActiveTalkerLabel = participant.DisplayName;
                }
                else
                {
                    ActiveTalkerLabel = participant.UriHandle;
                }
            }
            else
            {
                ActiveTalkerLabel = string.Empty;
            }
        }

        public void ApplyVideoActivityStatus(IParticipant participant, bool videoActivity)
        {
            // Takes the first node the carousel lists for the participant; nothing happens when
            // there is none.
            var node = CarouselViewModel.GetAllDataNode(participant).FirstOrDefault();
            if (node == null)
            {
                return;
            }

            CarouselViewModel.ApplyParticipantVideoSessionState(node, videoActivity);
        }
        #endregion

        #endregion

        public void ApplyParticipationState(IParticipant participant, ParticipationState participationState)
        {
            // Finds the node by NetworkId for conference participants, then by correlation id; the
            // fallback scan below picks a node still missing its engine id.
            var nodeToUpdate = default(DataNode);
            //In case of Presence initiation .. one of the Network ID would be emtpy
            //approached 2 aode issue another node is left over in the carousel.
            //Confernnece will come for the XMPP Node, but the H.323 Node would
            //remain in the Holding State.
            //Hence addedd an additional predicate : (string.IsNullOrWhiteSpace(node.EngineParticipantId)) ...
            if (participant is IConferenceParticipant)
            {
                nodeToUpdate = CarouselViewModel.GetDataNode((participant as IConferenceParticipant).NetworkId);
            }
            if (nodeToUpdate == null)
            {
                nodeToUpdate = CarouselViewModel.GetDataNode(participant.CorrelationId);
            }

            if (nodeToUpdate == null)
            {
                //May happen, where the correlationID is not set after invite
                //This could happen if the Invite-RSP comes before STATE_ALERTING.
                //Still keeping this patch..Search for the Incomplete correlationId
                foreach (var node in CarouselViewModel.GetAllDataNode(participant))
                {
                    // Example: a participant with an empty correlation id, node X with its own
                    // correlation id and node Y without one, blank engine id and state Held; for
                    // target Failed, X is skipped and Y is chosen.
                    if (participant.CorrelationId == Guid.Empty && node.CorrelationId != Guid.Empty)
                    {
                        //We want to match CorrelationId when possible, especially when multiple nodes for a URI exist in the carousel
                        // When the IParticipants CorrelationId is set, we dont want to set the nodeToUpdate with a node which has a different CorrelationId
                        continue;
                    }
                    //Ensure only one participant gets carrried forward.
                    if (node.ParticipationState != participationState
                        && (string.IsNullOrWhiteSpace(node.EngineParticipantId)))
                    {
                        nodeToUpdate = node;
                        break;
                    }
                }
            }

            // With no node found the state is dropped and no timer is touched.
            if (nodeToUpdate == null)
            {
                return;
            }

            // The carousel gets the new state before timers are handled, and the tick handler
            // later compares the node against this same state.
            CarouselViewModel.ApplyParticipationState(nodeToUpdate, participationState);
            RemoveParticipantTimer removeTimer = null;

            // Example: Failed at 0 s arms a 5-second timer; Disconnected at 3 s stores the new
            // state and restarts it, so it fires at 8 s and removes the node only if it is still
            // Disconnected. States other than the four listed leave any pending timer running.
            switch (participationState)
            {
                case ParticipationState.Disconnected:
                case ParticipationState.Rejected:
                case ParticipationState.Failed:
                    // A second Disconnected, Rejected or Failed for the same node reuses its timer
                    // instead of adding one, because Dictionary.Add would throw on a duplicate
                    // key. The countdown restarts from the full retention period, and the timer
                    // takes the latest state.
                    removeParticipantTimers.TryGetValue(nodeToUpdate, out removeTimer);
                    if (removeTimer == null)
                    {
                        removeTimer = new RemoveParticipantTimer(nodeToUpdate, participationState);
                        removeTimer.Interval = new TimeSpan(0, 0, ParticipantFailedRetention);
                        // The handler is attached once per timer and detached when it fires, when
                        // the timer is cleared, or on reset.
                        removeTimer.Tick += RemoveParticipantTimerTask;
                        removeParticipantTimers.Add(nodeToUpdate, removeTimer);
                    }
                    else
                    {
                        removeTimer.State = participationState;
                        // Stopping before Start makes the interval count again from zero.
                        if (removeTimer.IsEnabled)
                        {
                            removeTimer.Stop();
                        }
                    }
                    removeTimer.Start();
                    break;
                // Held cancels a pending removal, so a held participant stays on the carousel.
                case ParticipationState.Held:
                    ClearRemoveDataNodeTimer(nodeToUpdate);
                    break;
            }

        }


        #region State Reset & Clean up

        /// <summary>
        /// Resets the view model back to the initial state, to be reused for another session
        /// Existing Labels are cleared, call control buttons are reset to initial state
        /// </summary>
        public void ResetSpotlightViewModel()
        {
            // Needs CarouselViewModel to be set, since the moderator, conference label and session
            // type setters forward to it. Timers are stopped and unhooked last, so no removal
            // scheduled in the previous session fires into the next one.
            ModeratorDataNode = null;
            ConferenceLabel = string.Empty;
            VerticalStackSpotlightLabelsViewModel.Reset();
            SessionModeLabelViewModel.ClearModes();
            ResetAllCallControlButtons();
            IsSessionLocallyModerated = false;
            IsInLectureMode = false;
            ClearSessionModes();
            HostedSessionType = SessionType.Inactive;
            //Timer unhooking
            foreach (var timer in removeParticipantTimers.Values)
            {
                timer.Stop();
                timer.Tick -= RemoveParticipantTimerTask;
            }
            removeParticipantTimers.Clear();

        }

        public void RemoveParticipantTimerTask(object sender, EventArgs e)
        {
            // One-shot handler: the timer is unhooked, stopped and dropped from the map before it
            // acts. The node is removed only if the carousel still holds it and its state still
            // equals the state that armed the timer, so any later state change keeps it.
            var removeTimer = (RemoveParticipantTimer)sender;
            removeTimer.Tick -= RemoveParticipantTimerTask;
            removeTimer.Stop();
            removeParticipantTimers.Remove(removeTimer.RefDataNode);
            //Check - the state hasnt changed to connected
            var dataNodeInCarousel = CarouselViewModel.DataNodeCollection.GetNode(removeTimer.RefDataNode);
            if (dataNodeInCarousel != null && dataNodeInCarousel.ParticipationState == removeTimer.State)
            {
                CarouselViewModel.RemoveParticipant(removeTimer.RefDataNode, false);
            }
        }

        private void ClearRemoveDataNodeTimer(DataNode nodeToRemove)
        {
            // No-op when the node has no timer; otherwise it stops the timer, detaches the handler
            // and drops the entry, as the tick handler does.
            if (removeParticipantTimers.ContainsKey(nodeToRemove))
            {
                removeParticipantTimers[nodeToRemove].Stop();
                removeParticipantTimers[nodeToRemove].Tick -= RemoveParticipantTimerTask;
                removeParticipantTimers.Remove(nodeToRemove);
            }
        }

        private void ProcessNewParticipantAgainstRemoveParticipantTimer(String dialingUri)
        {
            var matchingNode = default(DataNode);
            foreach (var node in removeParticipantTimers.Keys)
            {
                if (node.Equals(dialingUri))
                {
                    //Remove Node and timer
                    matchingNode = node;
                    removeParticipantTimers[node].Stop();
                    removeParticipantTimers[node].Tick -= RemoveParticipantTimerTask;
                }
            }
            if (matchingNode != null)
            {
                removeParticipantTimers.Remove(matchingNode);
            }
        }
        #endregion

        #region Call Control Button Methods
        private void ResetAllCallControlButtons()
        {
            // Returns each of the six icon view models to its own reset state; called from
            // ResetSpotlightViewModel.
            logger.Write(TraceEventType.Information, "Spotlight View Model - ResetAllCallControlButtons - Resetting MuteIcon, AddParticipantIcon, ConferenceIcon, DialPadIcon, EndCallIcon, HoldCallIcon");
            MuteIconViewModel.Reset();
            AddParticipantButtonViewModel.Reset();
            ConfIconViewModel.Reset();
            DialpadButtonViewModel.Reset();
            EndIconViewModel.Reset();
            HoldIconViewModel.Reset();
        }

        // Purpose: This method is a used for changing the state of all the participant call control buttons i.e the ending, dialpad, place on hold and muting buttons
        internal void EnableAllCallControlButtons()
        {
            logger.Write(TraceEventType.Information, "Spotlight View Model - EnableAllCallControlButtons");

            // While the hold icon shows its active state, only hold is enabled and end, dialpad
            // and mute keep their current values; otherwise end, dialpad and hold are enabled, and
            // mute too unless lecture muted.
            if (!HoldIconViewModel.DoShowHoldActiveState)
            {
                logger.Write(TraceEventType.Information, "Spotlight View Model - EnableAllCallControlButtons - HoldIcon View Model does NOT have DoShowHoldActiveState set to true");
                logger.Write(TraceEventType.Information, "Spotlight View Model - EnableAllCallControlButtons - Setting IsEndEnabled, IsDialpadEnabled, IsHoldEnabled to true");
                EndIconViewModel.IsEndEnabled = true;
                DialpadButtonViewModel.IsDialpadEnabled = true;
                HoldIconViewModel.IsHoldEnabled = true;

                if (!MuteIconViewModel.IsLectureModeMuted)
                {
                    logger.Write(TraceEventType.Information, "Spotlight View Model - EnableAllCallControlButtons - Setting IsMuteEnabled to true as the MuteIconViewModel has IsLectureModeMuted set to false");
                    //Set MuteIconEnabled as long as Flare is not LectureMuted
                    MuteIconViewModel.IsMuteEnabled = true;
                }
            }
            else
            {
                logger.Write(TraceEventType.Information, "Spotlight View Model - EnableAllCallControlButtons - Setting IsHoldEnabled to true as the HoldIcon View Model has DoShowHoldActiveState set to true");
                HoldIconViewModel.IsHoldEnabled = true;
            }

            // The conference icon is enabled only in the Collaboration variant, and not here when
            // the session type is CmConference.
            if (FlareVariant == ApplicationVariant.Collaboration)
            {
                if (HostedSessionType != SessionType.CmConference)
                {
                    logger.Write(TraceEventType.Information, "Spotlight View Model - EnableAllCallControlButtons - Setting IsConfEnabled to true as this is NOT a CM Conference");
                    //If;the Session is CM + conference expanded, do not set ConfIconEnabled flag
                    //For CM Conference, this is done in the ST Status == STATE_CONNECTED code
                    ConfIconViewModel.IsConfEnabled = true;
                }
            }
        }

        internal void DisableAllCallControlButtons()
        {
            // Disables five icons; the add-participant icon is left as it was.
            logger.Write(TraceEventType.Information, "Spotlight View Model - DisableAllCallControlButtons - Setting IsMuteEnabled, IsEndEnabled, IsDialpadEnabled, IsHoldEnabled, IsConfEnabled to false");
            MuteIconViewModel.IsMuteEnabled = false;
            EndIconViewModel.IsEndEnabled = false;
            DialpadButtonViewModel.IsDialpadEnabled = false;
            HoldIconViewModel.IsHoldEnabled = false;
            ConfIconViewModel.IsConfEnabled = false;
        }

        internal void HideAllCallControlButtons()
        {
            // Hides all six icons, including add participant.
            logger.Write(TraceEventType.Information, "Spotlight View Model - HideAllCallControlButtons - Setting DoShowMuteIcon, DoShowEndIcon, DoShowDialpadIcon, DoShowHoldIcon, DoShowConferenceIcon, DoShowAddParticipantIcon to false");
            MuteIconViewModel.DoShowMuteIcon = false;
            EndIconViewModel.DoShowEndIcon = false;
            DialpadButtonViewModel.DoShowDialpadIcon = false;
            HoldIconViewModel.DoShowHoldIcon = false;
            ConfIconViewModel.DoShowConferenceIcon = false;
            AddParticipantButtonViewModel.DoShowAddParticipantIcon = false;
        }

        internal void ShowAllActiveCallControlButtons()
        {
            // Shows the four core icons, plus the conference icon in the Collaboration variant;
            // add participant is not shown here and needs DoShowAddParticipantIcon.
            logger.Write(TraceEventType.Information, "Spotlight View Model - ShowAllActiveCallControlButtons - Setting DoShowMuteIcon, DoShowEndIcon, DoShowDialpadIcon, DoShowHoldIcon, DoShowConferenceIcon to true");
            MuteIconViewModel.DoShowMuteIcon = true;
            EndIconViewModel.DoShowEndIcon = true;
            DialpadButtonViewModel.DoShowDialpadIcon = true;
            HoldIconViewModel.DoShowHoldIcon = true;

            if (FlareVariant == ApplicationVariant.Collaboration)
            {
                ConfIconViewModel.DoShowConferenceIcon = true;
            }
        }

        #endregion
    }
}
