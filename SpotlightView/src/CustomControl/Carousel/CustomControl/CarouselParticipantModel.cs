/*
 * Drives one card of a 3D carousel and keeps it in step with one conference or call participant.
 * The owning CarouselModel moves the card by changing the view's radian position and calling the
 * Apply* methods, which turn that angle into translation, self-rotation, scale and opacity on a
 * Viewport2DVisual3D through a shared Transform3DGroup. The same model links cards as left and
 * right neighbours; hidden-zone entries and exits are reported back to it, and a neighbour's
 * held-back crossing is replayed once this card leaves the zone. Assigning Data copies a DataNode
 * into bindable flags, and those flags, the hosted session type and session events decide which
 * context menu is rebuilt and which commands are enabled. SessionService must be set before
 * RegisterEvents, and Reset returns the card to its idle state so the carousel can reuse it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using Microsoft.Practices.Prism.Commands;
using CommonViews.Localization;
using CommonViews.View;
using CommonViews.ViewModel;
using CustomControls;
using Flare.AggregatedContactsService.Constants;
using Flare.AggregatedContactsService.Enums;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.Framework.Utility;
using Flare.InstantMessage.CustomEventArgs;
using Flare.InstantMessage.Interfaces;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Framework.Base;

using SpotlightView.CustomControl.Carousel.Controller;
using SpotlightView.CustomControl.Carousel.Enum;
using SpotlightView.CustomControl.Carousel.Util;
using SpotlightView.CustomControl.Enum;
using SessionType = SpotlightView.CustomControl.Enum.SessionType;
using SpotlightView.Properties;
using SpotlightView.Utility;

namespace SpotlightView.CustomControl.Carousel.CustomControl
{
    /// <summary>
    /// One instance per carousel card: the view, animation name scope, path, 3D visual and
    /// container are fixed at construction, while Data, neighbours, position and flags change as
    /// the carousel moves and reuses the card.
    /// </summary>
    public class CarouselParticipantModel : ViewModelBase
    {
        #region constants
        public const double MESH_3D_CARD_WIDTH = 29.92;
        public const double MESH_3D_CARD_HEIGHT = 34;
        /// <summary>
        /// Scale growth on the half of the path above π: ApplyScale uses 1 - 0.3·sin(rad), so at
        /// 3π/2 (sin = -1) the card scales to 1.3, and at 7π/6 (sin = -0.5) to 1.15.
        /// </summary>
        private const double SCALE_FACTOR = 0.3;
        /// <summary>
        /// Fixed X and Y scale used instead of the sine formula while the card is in single card
        /// mode and its radian is above π and at most 2π.
        /// </summary>
        private const double SCALE_FACTOR_SINGLE_CARD_MODE = 1.8;
        /// <summary>
        /// ApplyOpacity computes 1.4 - 1.0·sin(rad) for radians in [0, π], e.g. rad 1.0 gives 1.4 -
        /// 0.841 = 0.559, and rad π/2 gives 0.4.
        /// </summary>
        private const double OPACITY_FACTOR_FOR_NODES_AT_THE_BACK = 1.0;
        private const double OPACITY_MAX_NEGATING_CONSTANT = 1.4;
        private const double DEVICE_STATUS_ANIMATION_DURATION = 450.0;
        /// <summary>
        /// Milliseconds used by each storyboard-based fade of the drop zone or participant grid in
        /// the Animation Related region.
        /// </summary>
        private const double DROP_TARGET_ANIMATION_DURATION = 400.0;
        #endregion

        #region records
        /// <summary>
        /// The card control itself; its RadianOnCarouselPath dependency property holds the card's
        /// position on the path, and its LayoutRoot, image and receptor zone are used directly.
        /// </summary>
        private readonly CarouselParticipant view;
        /// <summary>
        /// Name scope in which the three transforms are registered so storyboards can find them by
        /// name.
        /// </summary>
        private readonly FrameworkElement animationNameScopeObj;
        /// <summary>
        /// Maps a radian to a 3D point; ApplyTranslation reads only this mapping, so the path alone
        /// fixes where the card is placed.
        /// </summary>
        private readonly ICarouselPath carouselPath;
        private readonly Viewport2DVisual3D visualModel3D;
        /// <summary>
        /// Owning model: receives hidden-zone entry and exit notices, supplies the hosted session
        /// type, moderation flag and session gateway, and removes participants for the drop, remove
        /// and end-call commands.
        /// </summary>
        private readonly CarouselModel containerModel;

        private readonly TranslateTransform3D translate3DTransform;
        private readonly RotateTransform3D rotate3DTransform;
        private readonly ScaleTransform3D scale3DTransform;
        private readonly AxisAngleRotation3D axisAngle3DRotation;
        /// <summary>
        /// Holds the translate, rotate and scale transforms in that order and becomes the visual's
        /// Transform in InitTransformation.
        /// </summary>
        private readonly Transform3DGroup transform3DGrp;

        /// <summary>
        /// Each name carries this instance's hash code so cards sharing one name scope register
        /// different names; if a name is already taken, InitTransformation skips registering it.
        /// </summary>
        private readonly string translate3DTransformName;
        private readonly string rotate3DTransformName;
        private readonly string scale3DTransformName;
        /// <summary>
        /// Separator between first and last name in the fallback display name.
        /// </summary>
        private const string whitespace = " ";

        /// <summary>
        /// Hidden-zone crossings held for later; ProcessHiddenZoneTransitionOperationQueue replays
        /// them oldest first, one per call.
        /// </summary>
        private readonly Queue<HiddenZoneTransitionRequest> hiddenZoneTransitionRequests;

        /// <summary>
        /// Supplies radian normalization and signed distances between angles for the hidden-zone
        /// tests.
        /// </summary>
        private readonly CarouselMathUtility mathUtility;
        private readonly AnimationUtil animationUtil;
        #endregion

        #region Public Instance Variables
        /// <summary>
        /// Starts true and Reset sets it back to true.
        /// </summary>
        private bool shouldEnableCarouselParticipant = true;

        /// <summary>
        /// Raises a change notice only when the value actually changes.
        /// </summary>
        public bool ShouldEnableCarouselParticipant
        {
            get
            {
                return shouldEnableCarouselParticipant;
            }
            set
            {
                if (shouldEnableCarouselParticipant != value)
                {
                    shouldEnableCarouselParticipant = value;
                    OnPropertyChanged("ShouldEnableCarouselParticipant");
                }
            }
        }
        #region Card Properties

        private string fullName;
        private string selectedPhoneType;
        private bool isCardHeaderVisible = true;
        private Uri imageUri;

        // participant full name. It should always called by callers
        public string FullName
        {
            // Returns the derived name from GetDisplayFullName, not the stored field, so the
            // result follows Data, FirstName and LastName.
            get
            {
                return GetDisplayFullName();
            }
            set
            {
                if (fullName != value)
                {
                    fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected phone type.
        /// </summary>
        /// <value>The selected phone type.</value>
        public string SelectedPhoneType
        {
            get { return selectedPhoneType; }
            // Example: an empty value while Data's selected phone type is PersonalOnlineContactUri
            // stores the participant's Uri instead; a null value otherwise becomes the localized
            // Custom label; any other value, whitespace included, is stored as given. A change
            // notice is raised on every set.
            set
            {
                // Device status may send an empty phone type, 
                // if that's the case and data in contact, overwrite with the contact text
                if (string.IsNullOrWhiteSpace(value) == true
                && this.Data != null
                && this.Data.Participant != null
                && this.Data.SelectedPhoneType == ContactAddressSubtype.PersonalOnlineContactUri)
                {
                    selectedPhoneType = this.Data.Participant.Uri;
                }
                else
                {
                    selectedPhoneType = value ?? LocalizationExtensions.GetLocalizedStringValueFromEnum(ContactAddressSubtype.Custom);
                }
                OnPropertyChanged("SelectedPhoneType");
            }
        }


        public bool IsCardHeaderBackgroundVisible
        {
            // Shown only when the header is visible and none of IsDrop, IsConnecting,
            // IsNeverConnect or IsFailed is set.
            get
            {
                return this.IsCardHeaderVisible && !this.IsNotConnectedState;
            }
        }

        public bool IsCardHeaderVisible
        {
            get { return isCardHeaderVisible; }
            // Raises a change notice on every set, even when the value is unchanged.
            set
            {
                isCardHeaderVisible = value;
                OnPropertyChanged("IsCardHeaderVisible");
            }
        }

        #endregion

        #endregion

        #region Private Instance Variables

        // concept of neighbours is actually a fundamental internal design of the of CarouselModel,
        // so getter and setter is exposed only to package-private - means only at the time of initializing the CarouselModel
        private CarouselParticipantModel myRight, myLeft;

        // business data populated by CarouselModel when it detects available real state
        // it's an unbound tree structure - availableMemberNodes
        private DataNode dataNode;

        /// <summary>
        /// Last position assigned by the container; assigning it also pushes its radian onto the
        /// view.
        /// </summary>
        private DefinedPositionOnCarouselPath positionDefinition;

        private bool isSelected, isModerator, isPresenter, isMuted, isActiveTalker, isOnHold, isPhoneSessionActive;
        private bool isVideoSessionActive, isInstantMessageSessionActive;

        // an invisible thin small view under card to provide UI Handle compatibility with drag n drop, double click and gesture APIs
        private DropTarget dropTarget;

        // switch drop target on and off
        private bool isDropTarget;

        // card is lay on 3D plane, needs to adjust its scaling accordingly depending on whether it's on ellipse or not
        private bool isInSingleCardMode = false;

        private string firstName;

        private string lastName;

        private bool isDrop;

        private bool isFailed;

        private bool isNeverConnect;

        private bool isConnecting;

        private bool hasJoinedWebCollaboration;

        /// <summary>
        /// Driven by IsMuted (Muted or Connected) and IsPhoneSessionActive (Connected or
        /// Disconnected), whichever setter ran last.
        /// </summary>
        private CarouselParticipantVoicePathState voicePathState;

        /// <summary>
        /// Set through ConferenceParticipantParticipationState, which also derives the connecting,
        /// failed, never-connected and dropped flags from it.
        /// </summary>
        private ParticipationState conferenceParticipantState;

        /// <summary>
        /// While false, ApplyRotationAroundSelfCenterAxis keeps the rotation angle at 0 whatever
        /// the radian.
        /// </summary>
        private bool canRotateOnSelfAxis;
        private bool canProcessHiddenZoneCrossing;
        private bool doApplyInvisibilityInHiddenZone;
        private Microsoft.Practices.Prism.Commands.DelegateCommand<object> callCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand<object> instantMessageCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand<object> emailCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand callHeaderCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand instantMessageHeaderCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand emailHeaderCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand dropCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand removeCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand endCallCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand silenceCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand promoteToModeratorCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand promoteToPresenterCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand clearCommand;
        private Microsoft.Practices.Prism.Commands.DelegateCommand<object> loadContextMenuCommand;
        /// <summary>
        /// Overwritten on every read of CurrentSession; nothing reads the field directly.
        /// </summary>
        private IFlareSession currentSession;
        /// <summary>
        /// Cleared when the participant is dropped or its web collaboration address changes, and
        /// set again by LoadContextMenuCommand.
        /// </summary>
        private bool canContextMenuOpen = true;
        /// <summary>
        /// Rebuilt in place by the Update*ContextMenu methods, so bindings keep the same collection
        /// instance unless ContextMenuItems is reassigned.
        /// </summary>
        private ObservableCollection<MenuItemModelBase> contextMenuItems = new ObservableCollection<MenuItemModelBase>();
        /// <summary>
        /// Non-null only while a promote-to-moderator confirmation is open; its Closed handler
        /// clears it, and disconnect or error events close it through this reference.
        /// </summary>
        private ConfirmationDialog confirmationDialogWindow = null;
        private IInstantMessageWindowManager instantMessageWindowManager;
        private IInstantMessageService instantMessageService;


        #endregion

        /// <summary>
        /// Supplies fresh transforms, an empty crossing queue, a math utility, a drop target and an
        /// animation utility to the full constructor.
        /// </summary>
        public CarouselParticipantModel(CarouselParticipant view,
                                        FrameworkElement animationNameScopeObj,
                                        ICarouselPath carouselPath,
                                        Viewport2DVisual3D visualModel3D,
                                        CarouselModel containerModel)
            : this(view, animationNameScopeObj, carouselPath, visualModel3D, containerModel,
                    new Transform3DGroup(), new RotateTransform3D(), new ScaleTransform3D(), new AxisAngleRotation3D(), new TranslateTransform3D(),
                    new Queue<HiddenZoneTransitionRequest>(), new CarouselMathUtility(), new DropTarget(), new AnimationUtil())
        {
        }

        /// <summary>
        /// Stores every collaborator first, then sets defaults through properties, then runs the
        /// Init methods; the ImageUri setter and InitDropTarget both reach into the view, so view
        /// must already be assigned and non-null.
        /// </summary>
        private CarouselParticipantModel(CarouselParticipant view,
                                        FrameworkElement animationNameScopeObj,
                                        ICarouselPath carouselPath,
                                        Viewport2DVisual3D visualModel3D,
                                        CarouselModel containerModel,
                                        Transform3DGroup transform3DGrp,
                                        RotateTransform3D rotate3DTransform,
                                        ScaleTransform3D scale3DTransform,
                                        AxisAngleRotation3D axisAngle3DRotation,
                                        TranslateTransform3D translate3DTransform,
                                        Queue<HiddenZoneTransitionRequest> hiddenZoneTransitionRequests,
                                        CarouselMathUtility mathUtility,
                                        DropTarget dropTarget,
                                        AnimationUtil animationUtil)
        {
            this.view = view;
            this.animationNameScopeObj = animationNameScopeObj;
            this.carouselPath = carouselPath;
            this.visualModel3D = visualModel3D;
            this.containerModel = containerModel;

            // constructor injected for unit test sake
            this.transform3DGrp = transform3DGrp;
            this.rotate3DTransform = rotate3DTransform;
            this.scale3DTransform = scale3DTransform;
            this.axisAngle3DRotation = axisAngle3DRotation;
            this.translate3DTransform = translate3DTransform;
            this.hiddenZoneTransitionRequests = hiddenZoneTransitionRequests;
            // Names are fixed here, before InitTransformation registers them, and stay the same
            // for the life of the card.
            this.translate3DTransformName = string.Format("CustomVisualModel3D_Translate_{0}", GetHashCode());
            this.rotate3DTransformName = string.Format("CustomVisualModel3D_Rotate_{0}", GetHashCode());
            this.scale3DTransformName = string.Format("CustomVisualModel3D_Scale_{0}", GetHashCode());

            this.mathUtility = mathUtility;
            this.dropTarget = dropTarget;
            this.animationUtil = animationUtil;
            // Defaults match Reset: crossings processed at once, no self rotation, hidden-zone
            // invisibility off, not selected.
            this.CanProcessHiddenZoneCrossing = true;
            this.CanRotateOnSelfAxis = false;
            this.DoApplyInvisibilityInHiddenZone = false;
            this.IsSelected = false;

            // Also clears the bitmap image shown on the view.
            this.ImageUri = null;
            this.FirstName = string.Empty;
            this.LastName = string.Empty;
            // Cards start in single card mode, which raises the Y offset by 18 in ApplyTranslation
            // and uses the fixed scale in ApplyScale.
            this.IsInSingleCardMode = true;
            this.IsDropTarget = true;
            this.VoicePathState = CarouselParticipantVoicePathState.Disconnected;

            // InitTransformation attaches the transform group to the visual, InitDropTarget adds
            // the drop target to the view, InitDragDropHandlers hooks the receptor zone, and
            // InitContextMenu creates the commands the menus bind to.
            this.InitTransformation();
            this.InitDropTarget();
            this.InitDragDropHandlers();
            this.InitContextMenu();
        }

        #region Public Hooks

        public Uri ImageUri
        {
            get { return this.imageUri; }
            // Updates the view's bitmap image as well as the field, and raises a change notice on
            // every set.
            set
            {
                this.imageUri = value;
                this.View.ParticipantBitMapImage.ImageUri = value;
                this.NotifyOfPropertyChanged(() => this.ImageUri);
            }
        }

        public string FirstName
        {
            get { return this.firstName; }
            set
            {
                if (firstName != value)
                {
                    this.firstName = value;
                    this.NotifyOfPropertyChanged(() => this.FirstName);
                }
            }
        }

        public string LastName
        {
            get { return this.lastName; }
            set
            {
                if (lastName != value)
                {
                    this.lastName = value;
                    this.NotifyOfPropertyChanged(() => this.LastName);
                }
            }
        }

        public string ContactDisplayNameOrder
        {
            // Read from configuration constants on each get, so every card reports the same order.
            get { return Flare.ConfigurationService.Constants.ContactParams.DisplayNameOrder; }
        }

        public bool IsConnecting
        {
            get { return isConnecting; }
            set
            {
                if (isConnecting != value)
                {
                    isConnecting = value;
                    this.NotifyOfPropertyChanged(() => this.IsConnecting);
                }
            }
        }

        public bool IsFailed
        {
            get { return isFailed; }
            set
            {
                if (isFailed != value)
                {
                    isFailed = value;
                    this.NotifyOfPropertyChanged(() => this.IsFailed);
                }
            }
        }

        public bool IsNeverConnect
        {
            get { return isNeverConnect; }
            set
            {
                if (isNeverConnect != value)
                {
                    isNeverConnect = value;
                    this.NotifyOfPropertyChanged(() => this.IsNeverConnect);
                }
            }
        }

        public bool IsDrop
        {
            get { return isDrop; }
            // Setting true also blocks the context menu from opening, even when IsDrop was already
            // true; setting false does not re-enable it, which is left to LoadContextMenuCommand.
            set
            {
                if (isDrop != value)
                {
                    isDrop = value;
                    this.NotifyOfPropertyChanged(() => this.IsDrop);
                }

                if (isDrop == true)
                {
                    this.CanContextMenuOpen = false;
                }
            }
        }

        public bool IsNotConnectedState
        {
            // True when any one of dropped, connecting, never-connected or failed is set;
            // IsCardHeaderBackgroundVisible depends on this.
            get
            {
                if (this.IsDrop || this.IsConnecting || this.IsNeverConnect || this.IsFailed)
                {
                    return true;
                }
                return false;
            }
        }

        public bool HasJoinedWebCollaboration
        {
            get { return hasJoinedWebCollaboration; }
            // Raises a change notice and rebuilds the menu on every set, because the presenter
            // option's availability depends on web collaboration.
            set
            {
                hasJoinedWebCollaboration = value;
                this.NotifyOfPropertyChanged(() => this.HasJoinedWebCollaboration);
                this.UpdateContextMenu();
            }
        }

        public CarouselParticipantVoicePathState VoicePathState
        {
            get { return voicePathState; }
            set
            {
                if (voicePathState != value)
                {
                    voicePathState = value;
                    this.NotifyOfPropertyChanged(() => this.VoicePathState);
                }
            }
        }

        #endregion

        #region Public Methods

        // To derive an in-order display name to be consumed at the time of binding
        private string GetDisplayFullName()
        {
            if (this.Data != null)
            {
                if (this.Data.Participant != null && !string.IsNullOrWhiteSpace(this.Data.Participant.DisplayName))
                {
                    return Data.Participant.DisplayName;
                }
                else if (this.Data.Contact != null)
                {
                    if (!string.IsNullOrWhiteSpace(this.Data.Contact.ContactFirstName) || !string.IsNullOrWhiteSpace(this.Data.Contact.ContactLastName))
                    {
                        return this.Data.Contact.FullName;
                    }
                }
            }
            // Example: FirstName "Ann" and empty LastName give "Ann " which Trim turns into "Ann";
            // both empty give an empty string.
            return string.Format(CultureInfo.CurrentUICulture, "{0}{1}{2}", FirstName, whitespace, LastName).Trim();
        }

        public DataNode Data
        {
            get
            {
                return dataNode;
            }

            // Assigning null only stores null and leaves every copied flag as it was; Reset clears
            // those flags separately after detaching Data.
            set
            {
                this.dataNode = value;
                if (value != null)
                {
                    this.FirstName = value.FirstName;
                    this.LastName = value.LastName;
                    // The localized label passes through the SelectedPhoneType setter, which may
                    // replace an empty label with the participant's Uri.
                    this.SelectedPhoneType = value.SelectedPhoneType.GetLocalizedStringValueFromEnum();
                    // Writes the image straight to the view, so the imageUri field keeps its old
                    // value and no ImageUri change notice is raised.
                    this.View.ParticipantBitMapImage.ImageUri = value.ImageUri;
                    this.IsSelected = value.IsSelected;
                    this.IsModerator = value.IsModerator;
                    this.IsPresenter = value.IsPresenter;
                    // IsMuted is copied before the phone session flag so that a muted
                    // participant's VoicePathState stays Muted: the IsPhoneSessionActive setter
                    // would overwrite it with Connected or Disconnected.
                    this.IsMuted = value.IsMuted;
                    this.IsActiveTalker = value.IsActiveTalker;
                    this.IsOnHold = value.IsOnHold;
                    if (!this.IsMuted)
                    {
                        this.IsPhoneSessionActive = value.IsPhoneSessionActive;
                    }
                    this.IsVideoSessionActive = value.IsVideoSessionActive;
                    this.HasJoinedWebCollaboration = value.HasJoinedWebCollaboration;
                    // Applied last because it resets the connecting, failed, never-connected,
                    // dropped and header flags, overriding the header visibility set by
                    // IsPhoneSessionActive a few lines above.
                    this.ConferenceParticipantParticipationState = value.ParticipationState;
                }
            }
        }

        public Point3D Position3D
        {
            get
            {
                // A new snapshot of the current translation offsets on each read; it does not
                // follow later moves.
                return new Point3D(translate3DTransform.OffsetX, translate3DTransform.OffsetY, translate3DTransform.OffsetZ);
            }
        }

        public Viewport2DVisual3D VisualModel3D
        {
            get
            {
                return visualModel3D;
            }
        }

        public DefinedPositionOnCarouselPath PositionDefinition
        {
            get
            {
                return positionDefinition;
            }

            set
            {
                // A null definition is stored but leaves the view's radian unchanged.
                if (value != null)
                {
                    view.RadianOnCarouselPath = value.RadPosition;
                }
                positionDefinition = value;
            }
        }

        public CarouselParticipantModel MyRight
        {
            // Neighbour links set up by the container;
            // EnableAndRunQueuedHiddenZoneCrossingOnNeighbour dereferences them, and Reset sets
            // both to null.
            get { return myRight; }
            set { myRight = value; }
        }

        public CarouselParticipantModel MyLeft
        {
            get { return myLeft; }
            set { myLeft = value; }
        }

        public bool CanRotateOnSelfAxis { get => canRotateOnSelfAxis; set => canRotateOnSelfAxis = value; } // Only when the 3D card reaches its 90 degree

        public bool CanProcessHiddenZoneCrossing { get => canProcessHiddenZoneCrossing; set => canProcessHiddenZoneCrossing = value; } // As the carousel is about to cross a hidden zone, set the flag to false. Only after it leaves the hidden zone, set it back to true

        public bool DoApplyInvisibilityInHiddenZone { get => doApplyInvisibilityInHiddenZone; set => doApplyInvisibilityInHiddenZone = value; } // display nothing in hidden zone

        public CarouselParticipant View
        {
            get
            {
                return view;
            }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Raises a change notice only when the value actually changes.
                if (isSelected != value)
                {
                    isSelected = value;
                    this.NotifyOfPropertyChanged(() => this.IsSelected);
                }
            }
        }

        public bool IsModerator
        {
            get { return isModerator; }
            set
            {
                if (isModerator != value)
                {
                    isModerator = value;
                    this.NotifyOfPropertyChanged(() => this.IsModerator);
                }
            }
        }

        public bool IsPresenter
        {
            get { return isPresenter; }
            set
            {
                if (isPresenter != value)
                {
                    isPresenter = value;
                    this.NotifyOfPropertyChanged(() => this.IsPresenter);
                    // Rebuilds the menu only on a real change, because the presenter item's check
                    // mark reflects Data.IsPresenter.
                    this.UpdateContextMenu();
                }
            }
        }

        public bool IsMuted
        {
            get { return isMuted; }
            set
            {
                // On a real change, muting sets VoicePathState to Muted and unmuting to Connected;
                // the menu is rebuilt on every set, changed or not, since the silence item's check
                // mark reflects Data.IsMuted.
                if (isMuted != value)
                {
                    isMuted = value;
                    this.NotifyOfPropertyChanged(() => this.IsMuted);
                    if (this.IsMuted)
                    {
                        this.VoicePathState = CarouselParticipantVoicePathState.Muted;
                    }
                    else
                    {
                        this.VoicePathState = CarouselParticipantVoicePathState.Connected;
                    }
                }
                this.UpdateContextMenu();
            }
        }

        public bool IsActiveTalker
        {
            get { return isActiveTalker; }
            set
            {
                if (isActiveTalker != value)
                {
                    isActiveTalker = value;
                    this.NotifyOfPropertyChanged(() => this.IsActiveTalker);
                }
            }
        }

        public bool IsOnHold
        {
            get { return isOnHold; }
            set
            {
                if (isOnHold != value)
                {
                    isOnHold = value;
                    this.NotifyOfPropertyChanged(() => this.IsOnHold);
                }
            }
        }

        public bool IsPhoneSessionActive
        {
            get { return isPhoneSessionActive; }
            set
            {
                // On a real change the menu is rebuilt first; then an active phone session marks
                // the voice path Connected and hides the header, and an ended one marks it
                // Disconnected and shows the header.
                if (isPhoneSessionActive != value)
                {
                    isPhoneSessionActive = value;
                    this.UpdateContextMenu();
                    if (isPhoneSessionActive)
                    {
                        this.VoicePathState = CarouselParticipantVoicePathState.Connected;
                        this.IsCardHeaderVisible = false;
                    }
                    else
                    {
                        this.VoicePathState = CarouselParticipantVoicePathState.Disconnected;
                        this.IsCardHeaderVisible = true;
                    }
                }
            }
        }

        public bool IsInstantMessageSessionActive
        {
            get { return isInstantMessageSessionActive; }
            set
            {
                // Raises a change notice on every set, even when unchanged.
                isInstantMessageSessionActive = value;
                this.NotifyOfPropertyChanged(() => this.IsInstantMessageSessionActive);
            }
        }

        public bool IsVideoSessionActive
        {
            get { return isVideoSessionActive; }
            set
            {
                if (isVideoSessionActive != value)
                {
                    isVideoSessionActive = value;
                    this.NotifyOfPropertyChanged(() => this.IsVideoSessionActive);
                }
            }
        }

        public DropTarget DropTargetView
        {
            // The hidden drop target added under the card by InitDropTarget; the fade methods
            // animate its opacity.
            get { return dropTarget; }
        }

        public bool IsDropTarget
        {
            get { return isDropTarget; }
            // Plain flag with no change notice; Reset sets it back to true.
            set { isDropTarget = value; }
        }

        public bool IsInSingleCardMode
        {
            get { return isInSingleCardMode; }
            // No change notice; ApplyTranslation and ApplyScale read it, so a change takes effect
            // on their next call.
            set { isInSingleCardMode = value; }
        }

        public ParticipationState ConferenceParticipantParticipationState
        {
            get { return conferenceParticipantState; }
            set
            {
                // Every derived flag is cleared and the header shown before the switch sets at
                // most one of them; states not listed leave all flags clear with the header
                // visible.
                conferenceParticipantState = value;
                this.IsConnecting = false;
                this.IsCardHeaderVisible = true;
                this.IsFailed = false;
                this.IsNeverConnect = false;
                this.IsDrop = false;
                switch (conferenceParticipantState)
                {
                    case ParticipationState.Connecting:
                        this.IsConnecting = true;
                        break;
                    case ParticipationState.Connected:
                    case ParticipationState.OnHold:
                        this.IsCardHeaderVisible = false;
                        break;
                    case ParticipationState.Failed:
                        this.IsFailed = true;
                        break;
                    case ParticipationState.NeverConnected:
                        this.IsNeverConnect = true;
                        break;
                    case ParticipationState.Disconnected:
                        // Example: Disconnected sets IsDrop, which also stops the context menu
                        // from opening, and removes moderator status.
                        this.IsDrop = true;
                        this.IsModerator = false;
                        break;
                }
            }
        }


        #endregion

        #region Private Methods

        internal void ApplyTranslation(double dependencyPropertyRadianPosition)
        {
            // Copies the path point into the translation offsets; in single card mode Y is raised
            // by 18, e.g. point (5, 2, -3) gives offsets (5, 20, -3).
            var pointOnCarouselPath = carouselPath.GetPointAtRadian(dependencyPropertyRadianPosition);

            this.translate3DTransform.OffsetX = pointOnCarouselPath.X;

            if (this.IsInSingleCardMode)
            {
                this.translate3DTransform.OffsetY = pointOnCarouselPath.Y + 18;
            }
            else
            {
                this.translate3DTransform.OffsetY = pointOnCarouselPath.Y;
            }

            this.translate3DTransform.OffsetZ = pointOnCarouselPath.Z;

        }

        /// <summary>
        /// Turns the card about the Y axis by an angle taken from its radian; run ApplyTranslation
        /// first, because the rotation centre is copied from the current translation offsets.
        /// </summary>
        internal void ApplyRotationAroundSelfCenterAxis(double newDependencyPropertyRadianPosition, double deltaRad)
        {
            if (this.CanRotateOnSelfAxis)
            {
                // Example: rad 0.5 gives 0.5·180/π ≈ 28.65 degrees.
                if (newDependencyPropertyRadianPosition > 0
                && newDependencyPropertyRadianPosition < 1.5707649108683606)
                {
                    // The group applies rotation after translation, so the centre is moved to the
                    // translated position to turn the card about itself rather than about the
                    // origin.
                    this.rotate3DTransform.CenterX = this.translate3DTransform.OffsetX;
                    this.rotate3DTransform.CenterY = this.translate3DTransform.OffsetY;
                    this.rotate3DTransform.CenterZ = this.translate3DTransform.OffsetZ;

                    this.axisAngle3DRotation.Angle = newDependencyPropertyRadianPosition * 180 / Math.PI;
                }
                else if (newDependencyPropertyRadianPosition > 1.6057025627689328
                    && newDependencyPropertyRadianPosition < Math.PI)
                {
                    this.rotate3DTransform.CenterX = this.translate3DTransform.OffsetX;
                    this.rotate3DTransform.CenterY = this.translate3DTransform.OffsetY;
                    this.rotate3DTransform.CenterZ = this.translate3DTransform.OffsetZ;

                    // Example: rad 2.5 gives -180 + 143.24 = -36.76 degrees.
                    this.axisAngle3DRotation.Angle = (-180) + newDependencyPropertyRadianPosition * 180 / Math.PI;
                }
                else
                {
                    // Radians at or beyond π, at or below 0, or between the two bounds above leave
                    // the card unrotated.
                    this.axisAngle3DRotation.Angle = (0);
                }
            }
            else
            {
                this.axisAngle3DRotation.Angle = 0;
            }
        }

        internal void ApplyScale(double newDependencyPropertyRadianPosition)
        {
            // Only radians above π and up to 2π are scaled; everything else, negatives and values
            // past 2π included, gets scale 1. Z scale is never changed.
            if (newDependencyPropertyRadianPosition > Math.PI
                && newDependencyPropertyRadianPosition <= 2 * Math.PI)
            {
                if (this.IsInSingleCardMode)
                {
                    this.scale3DTransform.ScaleX = SCALE_FACTOR_SINGLE_CARD_MODE;
                    this.scale3DTransform.ScaleY = SCALE_FACTOR_SINGLE_CARD_MODE;
                }
                else
                {
                    // Sine is negative on this half, so the scale exceeds 1, e.g. 1.3 at 3π/2 and
                    // about 1 near π or 2π.
                    this.scale3DTransform.ScaleX = 1 + (-(SCALE_FACTOR * Math.Sin(newDependencyPropertyRadianPosition)));
                    this.scale3DTransform.ScaleY = 1 + (-(SCALE_FACTOR * Math.Sin(newDependencyPropertyRadianPosition)));
                }

            }
            else
            {
                this.scale3DTransform.ScaleX = 1;
                this.scale3DTransform.ScaleY = 1;
            }
        }

        internal void ApplyOpacity(double newDependencyPropertyRadianPosition)
        {
            // Outside [0, π] the card is fully opaque.
            if (newDependencyPropertyRadianPosition <= Math.PI && newDependencyPropertyRadianPosition >= 0)
            {
                this.view.LayoutRoot.Opacity = OPACITY_MAX_NEGATING_CONSTANT - (OPACITY_FACTOR_FOR_NODES_AT_THE_BACK * Math.Sin(newDependencyPropertyRadianPosition));
                this.view.LayoutRoot.Opacity = OPACITY_MAX_NEGATING_CONSTANT - (OPACITY_FACTOR_FOR_NODES_AT_THE_BACK * Math.Sin(newDependencyPropertyRadianPosition));
                // The formula's value stays only while hidden-zone invisibility is on and the
                // radian is outside the band below; inside the band the card becomes fully
                // transparent, and with invisibility off the opacity becomes 1.
                if (this.DoApplyInvisibilityInHiddenZone)
                {
                    if (newDependencyPropertyRadianPosition <= 1.6964600329384885
                        && newDependencyPropertyRadianPosition >= 1.4451326206513049)
                    {
                        this.view.LayoutRoot.Opacity = 0;
                    }
                }
                else
                {
                    this.view.LayoutRoot.Opacity = 1;
                }
            }
            else
            {
                this.view.LayoutRoot.Opacity = 1;
            }
        }

        /// <summary>
        /// Replays only the oldest queued crossing; an empty queue does nothing.
        /// </summary>
        internal void ProcessHiddenZoneTransitionOperationQueue()
        {
            if (this.hiddenZoneTransitionRequests.Count > 0)
            {
                var transitionRequest = this.hiddenZoneTransitionRequests.Dequeue();
                this.ApplyEnterExitHiddenZoneOperation(transitionRequest.OldRadianPosition, transitionRequest.SignedDeltaRadian);
            }
        }

        /// <summary>
        /// Classifies one step of oldRadPosition by deltaRad, negative meaning clockwise and
        /// positive counter-clockwise, testing entered, left and crossed clockwise, then the same
        /// counter-clockwise; the first match wins, and a step matching none does nothing.
        /// </summary>
        internal void ApplyEnterExitHiddenZoneOperation(double oldRadPosition, double deltaRad)
        {
            // infinite data is set to MaxValue initially, and will reset to that when being cleaned up for the next use
            if (oldRadPosition != double.MaxValue)
            {
                // While this flag is false, the whole step is ignored.
                if (this.CanProcessHiddenZoneCrossing)
                {
                    if (this.HasEnteredHiddenZoneClockwise(oldRadPosition, deltaRad))
                    {
                        if (this.CanProcessHiddenZoneCrossing)
                        {
                            // Entering only notifies the container; the neighbour is not released
                            // until this card leaves or crosses the zone.
                            this.containerModel.ProcessNodeEnteringHiddenZoneClockwise(this);
                        }
                        else
                        {
                            this.hiddenZoneTransitionRequests.Enqueue(new HiddenZoneTransitionRequest(oldRadPosition, deltaRad));
                        }
                    }
                    else if (this.HasLeftHiddenZoneClockwise(oldRadPosition, deltaRad))
                    {
                        if (this.CanProcessHiddenZoneCrossing)
                        {
                            this.containerModel.ProcessNodeLeavingHiddenZoneClockwise(this);
                            // Example: deltaRad -0.3 selects CLOCKWISE, which releases MyRight; a
                            // positive delta releases MyLeft.
                            this.EnableAndRunQueuedHiddenZoneCrossingOnNeighbour(deltaRad > 0 ? RotationDirection.COUNTER_CLOCKWISE : RotationDirection.CLOCKWISE);
                        }
                        else
                        {
                            this.hiddenZoneTransitionRequests.Enqueue(new HiddenZoneTransitionRequest(oldRadPosition, deltaRad));
                        }
                    }
                    else if (HasCrossedHiddenZoneClockwise(oldRadPosition, deltaRad))
                    {
                        if (this.CanProcessHiddenZoneCrossing)
                        {
                            // A step that jumps over the zone reports entry and then exit, in that
                            // order, before releasing the neighbour.
                            this.containerModel.ProcessNodeEnteringHiddenZoneClockwise(this);
                            this.containerModel.ProcessNodeLeavingHiddenZoneClockwise(this);
                            this.EnableAndRunQueuedHiddenZoneCrossingOnNeighbour(deltaRad > 0 ? RotationDirection.COUNTER_CLOCKWISE : RotationDirection.CLOCKWISE);
                        }
                        else
                        {
                            this.hiddenZoneTransitionRequests.Enqueue(new HiddenZoneTransitionRequest(oldRadPosition, deltaRad));
                        }

                    }
                    else if (this.HasEnteredHiddenZoneCounterClockwise(oldRadPosition, deltaRad))
                    {
                        if (this.CanProcessHiddenZoneCrossing)
                        {
                            // Counter-clockwise cases mirror the clockwise ones with the
                            // container's counter-clockwise handlers.
                            this.containerModel.ProcessNodeEnteringHiddenZoneCounterClockwise(this);
                        }
                        else
                        {
                            this.hiddenZoneTransitionRequests.Enqueue(new HiddenZoneTransitionRequest(oldRadPosition, deltaRad));
                        }
                    }
                    else if (this.HasLeftHiddenZoneCounterClockwise(oldRadPosition, deltaRad))
                    {
                        if (this.CanProcessHiddenZoneCrossing)
                        {
                            this.containerModel.ProcessNodeLeavingHiddenZoneCounterClockwise(this);
                            this.EnableAndRunQueuedHiddenZoneCrossingOnNeighbour(deltaRad > 0 ? RotationDirection.COUNTER_CLOCKWISE : RotationDirection.CLOCKWISE);
                        }
                        else
                        {
                            this.hiddenZoneTransitionRequests.Enqueue(new HiddenZoneTransitionRequest(oldRadPosition, deltaRad));
                        }
                    }
                    else if (HasCrossedHiddenZoneCounterCounterClockwise(oldRadPosition, deltaRad))
                    {
                        if (this.CanProcessHiddenZoneCrossing)
                        {
                            this.containerModel.ProcessNodeEnteringHiddenZoneCounterClockwise(this);
                            this.containerModel.ProcessNodeLeavingHiddenZoneCounterClockwise(this);
                            this.EnableAndRunQueuedHiddenZoneCrossingOnNeighbour(deltaRad > 0 ? RotationDirection.COUNTER_CLOCKWISE : RotationDirection.CLOCKWISE);
                        }
                        else
                        {
                            this.hiddenZoneTransitionRequests.Enqueue(new HiddenZoneTransitionRequest(oldRadPosition, deltaRad));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses exact double equality, so only a step that lands precisely on π/2 after
        /// normalization counts; a step passing over it is caught by HasCrossedHiddenZoneClockwise.
        /// Example: old π/2 + 0.2 with delta -0.2.
        /// </summary>
        private bool HasEnteredHiddenZoneClockwise(double oldRadPosition, double deltaRad)
        {
            // spin in CLOCKWISE
            if (deltaRad < 0)
            {
                if (mathUtility.NormalizeToMinimalPositiveRad(oldRadPosition + deltaRad) == Math.PI / 2)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Leaving means starting exactly on π/2 and moving clockwise, whatever the step size.
        /// </summary>
        private bool HasLeftHiddenZoneClockwise(double oldRadPosition, double deltaRad)
        {
            // spin in CLOCKWISE
            if (deltaRad < 0)
            {
                if (oldRadPosition == Math.PI / 2)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Treats a negative signed distance to π/2 as the zone lying clockwise. Example: distance
        /// -0.4 with delta -0.5 crosses, since 0.5 &gt; 0.4; with distance +0.4 a clockwise step
        /// must exceed 2π - 0.4 ≈ 5.88 to wrap round to it.
        /// </summary>
        private bool HasCrossedHiddenZoneClockwise(double oldRadPosition, double deltaRad)
        {
            // spin in CLOCKWISE
            // oldRad arbitary, newRad arbitary, rotation cross hidden zone point (90).
            // turning direction doesn't matter here
            if (deltaRad < 0)
            {
                var signedDeltaRadToHiddenZone = this.mathUtility.GetSignedDeltaRad(oldRadPosition, Math.PI / 2);

                if (signedDeltaRadToHiddenZone < 0)
                {
                    // easy case, turning towards the hidden zone, but this time it will cross over.
                    if (Math.Abs(deltaRad) > Math.Abs(signedDeltaRadToHiddenZone))
                    {
                        return true;
                    }
                }
                else
                {
                    // If signed is > 0, spinning towards counter clock wise, but it's turning in CLOCKWISE for 
                    // passing the hidden zone, so no side is going to satisfy. It's actually a one over extension of the previous case
                    if (Math.Abs(deltaRad) > (Math.PI * 2 - signedDeltaRadToHiddenZone))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool HasEnteredHiddenZoneCounterClockwise(double oldRadPosition, double deltaRad)
        {
            // spin in the COUNTER_CLOCKWISE direction
            if (deltaRad > 0)
            {
                // Same exact-landing test as the clockwise case, for positive deltas.
                if (mathUtility.NormalizeToMinimalPositiveRad(oldRadPosition + deltaRad) == Math.PI / 2)
                {
                    return true;
                }
            }
            return false;
        }

        private bool HasLeftHiddenZoneCounterClockwise(double oldRadPosition, double deltaRad)
        {
            // spin in COUNTER_CLOCKWISE
            if (deltaRad > 0)
            {
                // Starting exactly on π/2 and moving counter-clockwise.
                if (oldRadPosition == Math.PI / 2)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Mirror of the clockwise test: a positive distance is reached directly; with distance
        /// -0.4 the counter-clockwise way round is 2π + (-0.4) ≈ 5.88, which deltaRad must exceed.
        /// </summary>
        private bool HasCrossedHiddenZoneCounterCounterClockwise(double oldRadPosition, double deltaRad)
        {
            // spin in COUNTER_CLOCKWISE
            // oldRad arbitary, newRad arbitary, rotation cross hidden zone point (90).
            // turning direction doesn't matter here
            if (deltaRad > 0)
            {
                var signedDeltaRadToHiddenZone = this.mathUtility.GetSignedDeltaRad(oldRadPosition, Math.PI / 2);

                if (signedDeltaRadToHiddenZone > 0)
                {
                    // easy case, turning towards the hidden zone, but this time it will cross over.
                    if (deltaRad > Math.Abs(signedDeltaRadToHiddenZone))
                    {
                        return true;
                    }
                }
                else
                {
                    // If signed is < 0, spinning towards clock wise, but it's turning in COUNTER_CLOCKWISE for 
                    // passing the hidden zone, so no side is going to satisfy. It's actually a one over extension of the previous case
                    if (Math.Abs(deltaRad) > (Math.PI * 2 + signedDeltaRadToHiddenZone))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Releases the neighbour on the side the carousel turns towards only if it is held back,
        /// and replays one of its queued crossings; both neighbour links must be set before any
        /// crossing is processed.
        /// </summary>
        private void EnableAndRunQueuedHiddenZoneCrossingOnNeighbour(RotationDirection rotationDir)
        {
            switch (rotationDir)
            {
                case RotationDirection.CLOCKWISE:
                    if (!MyRight.CanProcessHiddenZoneCrossing)
                    {
                        MyRight.CanProcessHiddenZoneCrossing = true;
                        MyRight.ProcessHiddenZoneTransitionOperationQueue();
                    }
                    break;
                case RotationDirection.COUNTER_CLOCKWISE:
                    if (!MyLeft.CanProcessHiddenZoneCrossing)
                    {
                        MyLeft.CanProcessHiddenZoneCrossing = true;
                        MyLeft.ProcessHiddenZoneTransitionOperationQueue();
                    }
                    break;
            }

        }

        private void CarouselParticipant_DragEnter(object sender, DragEventArgs e)
        {
            // Turns off hit testing on the container's root canvas while a drag is over this card;
            // DragLeave and Drop turn it back on.
            containerModel.View.RootCanvas.IsHitTestVisible = false;
        }

        private void CarouselParticipant_DragLeave(object sender, DragEventArgs e)
        {

            containerModel.View.RootCanvas.IsHitTestVisible = true;
        }

        private void CarouselParticipant_Drop(object sender, DragEventArgs e)
        {
            containerModel.View.RootCanvas.IsHitTestVisible = true;
        }

        /// <summary>
        /// A card for an address with no contact has no chat addresses, so its flag is left as it
        /// is.
        /// </summary>
        private void CheckForActiveInstantMessageSessions()
        {
            // Service, Data and contact must all be present; otherwise the flag keeps its previous
            // value.
            if (this.Data != null && this.Data.Contact != null && this.InstantMessageService != null)
            {
                this.IsInstantMessageSessionActive = this.InstantMessageService.CheckForActiveSessions(false, this.Data.Contact.ChatAddresses);
            }
        }

        /// <summary>
        /// Shared by session created, session ended and window shown events; each recomputes the
        /// flag from the contact's chat addresses.
        /// </summary>
        private void InstantMessageSessionChangedEventHandler(object sender, InstantMessageSessionEventArgs e)
        {
            this.CheckForActiveInstantMessageSessions();
        }

        public bool CanContextMenuOpen
        {
            get { return canContextMenuOpen; }
            set
            {
                // Raises a change notice on every set.
                canContextMenuOpen = value;
                this.OnPropertyChanged("CanContextMenuOpen");
            }
        }

        public ObservableCollection<MenuItemModelBase> ContextMenuItems
        {
            get { return contextMenuItems; }
            set
            {
                // Replacing the collection is announced, but the Update*ContextMenu methods clear
                // and refill whatever collection is current.
                contextMenuItems = value;
                this.OnPropertyChanged("ContextMenuItems");
            }
        }

        public IInstantMessageWindowManager InstantMessageWindowManager
        {
            get { return this.instantMessageWindowManager; }
            set
            {
                // Expects a non-null manager, since it subscribes to its window-shown event right
                // after storing it.
                this.instantMessageWindowManager = value;
                this.InstantMessageWindowManager.InstantMessageWindowShown += this.InstantMessageSessionChangedEventHandler;
            }
        }

        public IInstantMessageService InstantMessageService
        {
            get { return this.instantMessageService; }
            set
            {
                // Moves both session event subscriptions from the old service to the new one, then
                // rechecks active sessions at once; assigning the same instance again does
                // nothing.
                if (this.instantMessageService != value)
                {
                    if (this.instantMessageService != null)
                    {
                        this.instantMessageService.InstantMessageSessionCreated -= this.InstantMessageSessionChangedEventHandler;
                        this.instantMessageService.InstantMessageSessionEnded -= this.InstantMessageSessionChangedEventHandler;
                    }

                    this.instantMessageService = value;

                    if (this.instantMessageService != null)
                    {
                        this.instantMessageService.InstantMessageSessionCreated += this.InstantMessageSessionChangedEventHandler;
                        this.instantMessageService.InstantMessageSessionEnded += this.InstantMessageSessionChangedEventHandler;
                    }

                    this.CheckForActiveInstantMessageSessions();
                }
            }
        }

        public IEmailSender EmailSender { get; set; }
        public ISessionService SessionService { get; set; }

        private IFlareSession CurrentSession
        {
            get
            {
                // Looked up afresh on every read from the gateway at the container's spotlight
                // position; null when the container, gateway or session at that position is
                // missing.
                this.currentSession = this.containerModel != null
                                     && this.containerModel.SessionGateWay != null
                                     && this.containerModel.SessionGateWay.GetSpotlightSessionAtPosition(this.containerModel.ParentSpotlightPosition) != null
                    ? this.containerModel.SessionGateWay.GetSpotlightSessionAtPosition(this.containerModel.ParentSpotlightPosition).NetworkSession
                    : null;

                return this.currentSession;
            }
        }

        #region Commands

        public DelegateCommand<object> CallCommand
        {
            get
            {
                return this.callCommand;
            }
            set
            {
                // Assigned once in InitContextMenu; the menu items built later hold this command
                // instance.
                this.callCommand = value;
                this.OnPropertyChanged("CallCommand");
            }
        }

        private bool CallCommandCanExecute(Object parameter)
        {
            // Calling is offered only when no session is hosted, the participant is not
            // connecting, and the current session, if any, is not ringing out.
            return this.Data != null
                && this.Data.ParticipationState != ParticipationState.Connecting
                && this.containerModel.HostedSessionType == SessionType.Inactive
                && (this.CurrentSession == null || this.CurrentSession.CurrentState != SessionState.RingingOut);
        }

        private void CallCommandExecute(Object parameter)
        {
            // The parameter is the IContactAddress attached to a phone submenu item; anything else
            // is ignored. Execution only re-points Data at that number and rebuilds the menu so
            // the check mark moves; it places no call.
            var callAddress = parameter as IContactAddress;
            if (callAddress != null)
            {
                System.Diagnostics.Debug.WriteLine("Changing participant call number to: {0} for: {1}", callAddress.Address, this.Data.Uri);
                this.Data.Uri = callAddress.Address;
                this.Data.SelectedPhoneType = callAddress.AddressSubtype;
                this.UpdateContextMenu();
            }
        }

        public DelegateCommand CallHeaderCommand
        {
            get
            {
                return this.callHeaderCommand;
            }
            set
            {
                this.callHeaderCommand = value;
                this.OnPropertyChanged("CallHeaderCommand");
            }
        }

        private bool CallHeaderCommandCanExecute()
        {
            // Enables the Call header only when the contact has a phone address; the per-number
            // submenu items do the work.
            return this.Data != null && this.Data.Contact != null && this.Data.Contact.HasPhoneAddress;
        }

        private void CallHeaderCommandExecute()
        {
        }

        public DelegateCommand<object> InstantMessageCommand
        {
            get
            {
                return this.instantMessageCommand;
            }
            set
            {
                this.instantMessageCommand = value;
                this.OnPropertyChanged("InstantMessageCommand");
            }
        }

        private bool InstantMessageCommandCanExecute(object parameter)
        {
            // Requires instant messaging to be enabled on a non-null service.
            return this.Data != null
                && this.InstantMessageService != null
                && this.InstantMessageService.IsInstantMessagingEnabled;
        }

        private void InstantMessageCommandExecute(object parameter)
        {
            // Stores the chosen chat address; the window is requested only while a session is
            // hosted, the current session is ringing out, or the participant is connecting, and
            // otherwise the choice is only recorded.
            var messageAddress = parameter as IContactAddress;
            if (messageAddress != null)
            {
                System.Diagnostics.Debug.WriteLine("Changing instant message address to: {0} for: {1}", messageAddress.Address, this.Data.Uri);
                this.Data.InstantMessageAddress = messageAddress.Address;

                // Open supported endpoint's InstanteMessage window only in 2 or conference state
                if (this.containerModel.HostedSessionType != SessionType.Inactive
                    || (this.CurrentSession != null && this.CurrentSession.CurrentState == SessionState.RingingOut)
                    || this.Data.ParticipationState == ParticipationState.Connecting)
                {
                    this.InstantMessageWindowManager.RequestInstantMessageWindow(this.Data.InstantMessageAddress);
                }

                this.UpdateContextMenu();
            }
        }


        public DelegateCommand InstantMessageHeaderCommand
        {
            get
            {
                return this.instantMessageHeaderCommand;
            }
            set
            {
                this.instantMessageHeaderCommand = value;
                this.OnPropertyChanged("InstantMessageHeaderCommand");
            }
        }

        private bool InstantMessageHeaderCommandCanExecute()
        {
            // Enables the IM header only when the contact has a chat address.
            return this.Data != null && this.Data.Contact != null && this.Data.Contact.HasChatAddress;
        }

        private void InstantMessageHeaderCommandExecute()
        {
        }

        public DelegateCommand<object> EmailCommand
        {
            get
            {
                return this.emailCommand;
            }
            set
            {
                this.emailCommand = value;
                this.OnPropertyChanged("EmailCommand");
            }
        }

        private bool EmailCommandCanExecute(object parameter)
        {
            return this.Data != null;
        }

        private void EmailCommandExecute(object parameter)
        {
            // The email submenu passes the address string, so other parameter types are ignored;
            // the message is sent under the same conditions as the instant message window.
            if (parameter != null && parameter is string)
            {
                System.Diagnostics.Debug.WriteLine("Changing email address to: {0} for: {1}", parameter.ToString(), this.Data.Uri);
                this.Data.EmailAddress = parameter.ToString();

                // Open supported endpoint's Email only in 2 or conference state
                if (this.containerModel.HostedSessionType != SessionType.Inactive
                    || (this.CurrentSession != null && this.CurrentSession.CurrentState == SessionState.RingingOut)
                    || this.Data.ParticipationState == ParticipationState.Connecting)
                {
                    this.EmailSender.SendEmailMessage(this.Data.EmailAddress);
                }

                this.UpdateContextMenu();
            }
        }

        public DelegateCommand EmailHeaderCommand
        {
            get
            {
                return this.emailHeaderCommand;
            }
            set
            {
                this.emailHeaderCommand = value;
                this.OnPropertyChanged("EmailHeaderCommand");
            }
        }

        private bool EmailHeaderCommandCanExecute()
        {
            // Enables the Email header only when the contact has an email address.
            return this.Data != null && this.Data.Contact != null && this.Data.Contact.HasEmailAddress;
        }

        private void EmailHeaderCommandExecute()
        {
        }

        public DelegateCommand DropCommand
        {
            get
            {
                return this.dropCommand;
            }
            set
            {
                this.dropCommand = value;
                this.OnPropertyChanged("DropCommand");
            }
        }

        private bool DropCommandCanExecute()
        {
            // Requires local moderation and that the participant is not connecting by either
            // Data's flag or its participation state.
            return this.Data != null
                && this.containerModel.IsHostedSessionLocallyModerated
                && !this.Data.IsConnecting
                && !(this.Data.ParticipationState == ParticipationState.Connecting);
        }

        private void DropCommandExecute()
        {
            // Same container call as RemoveCommand and EndCallCommand; Data.Uri must be non-null
            // for the debug line.
            System.Diagnostics.Debug.WriteLine("Drop participant: {0} from the conference", this.Data.Uri.ToString());
            this.containerModel.RemoveParticipant(this.Data, false);
        }

        public DelegateCommand RemoveCommand
        {
            get
            {
                return this.removeCommand;
            }
            set
            {
                this.removeCommand = value;
                this.OnPropertyChanged("RemoveCommand");
            }
        }

        private bool RemoveCommandCanExecute()
        {
            // Enabled whenever Data is present.
            return this.Data != null;
        }

        private void RemoveCommandExecute()
        {
            System.Diagnostics.Debug.WriteLine("Removing participant: {0} from the spotlight", this.Data.Uri.ToString());
            this.containerModel.RemoveParticipant(this.Data, false);
        }

        public DelegateCommand EndCallCommand
        {
            get
            {
                return this.endCallCommand;
            }
            set
            {
                this.endCallCommand = value;
                this.OnPropertyChanged("EndCallCommand");
            }
        }

        private bool EndCallCommandCanExecute()
        {
            bool retVal = false;
            // Ending a call is offered for two-party and CM conference sessions whose current
            // session exists and is not already ending.
            if (Data != null &&
                ((containerModel.HostedSessionType == SessionType.TwoParty ||
                    containerModel.HostedSessionType == SessionType.CmConference) &&
                CurrentSession != null && CurrentSession.CurrentState != SessionState.Ending))
            {
                retVal = true;
            }

            return retVal;
        }

        private void EndCallCommandExecute()
        {
            System.Diagnostics.Debug.WriteLine("Ending call with: {0} from the spotlight", this.Data.Uri.ToString());
            this.containerModel.RemoveParticipant(this.Data, false);
        }

        public DelegateCommand SilenceCommand
        {
            get
            {
                return this.silenceCommand;
            }
            set
            {
                this.silenceCommand = value;
                this.OnPropertyChanged("SilenceCommand");
            }
        }

        private bool SilenceCommandCanExecute()
        {
            // Same conditions as DropCommand plus an active phone session for the participant.
            return this.Data != null
                && this.containerModel.IsHostedSessionLocallyModerated
                && !this.Data.IsConnecting
                && this.Data.IsPhoneSessionActive
                && !(this.Data.ParticipationState == ParticipationState.Connecting);
        }

        private void SilenceCommandExecute()
        {
            // Asks for the opposite of Data.IsMuted for this participant's engine id, so the menu
            // item toggles; only conference sessions of type IAacConference are handled.
            if (this.CurrentSession != null && this.CurrentSession is IAacConference)
            {
                this.SessionService.RequestConferenceMuteParticipant(this.CurrentSession as IAacConference, new string[] { this.Data.EngineParticipantId }, !this.Data.IsMuted);
            }
        }

        public DelegateCommand PromoteToModeratorCommand
        {
            get
            {
                return this.promoteToModeratorCommand;
            }
            set
            {
                this.promoteToModeratorCommand = value;
                this.OnPropertyChanged("PromoteToModeratorCommand");
            }
        }

        private bool PromoteToModeratorCommandCanExecute()
        {
            // Same conditions as SilenceCommand.
            return this.Data != null
                && this.containerModel.IsHostedSessionLocallyModerated
                && !this.Data.IsConnecting
                && this.Data.IsPhoneSessionActive
                && !(this.Data.ParticipationState == ParticipationState.Connecting);
        }

        private void PromoteToModeratorCommandExecute()
        {
            // The engine id stored as DialogData is what the disconnect handlers compare against a
            // leaving participant's NetworkId.
            var dialogDataContext = new ConfirmationDialogViewModel
            {
                Title = Resources.Dialog_PromoteParticipantToModeratorConfirmation_WindowTitle,
                ConfirmButtonText = Resources.ButtonText_Confirm,
                CancelButtonText = Resources.ButtonText_Cancel,
                DialogData = this.Data.EngineParticipantId
            };

            dialogDataContext.Message = string.Format(CultureInfo.CurrentUICulture,
                                                      Resources.Dialog_PromoteParticipantToModerator_AttentionText,
                                                      this.FullName);

            // An extra warning line is added when the conference has an active web conference.
            if (this.CurrentSession is IAacConference && ((IAacConference)this.CurrentSession).IsWebConferenceActive)
            {
                dialogDataContext.Message = string.Format("{0}\r\n{1}", dialogDataContext.Message, Resources.Dialog_PromoteParticipantToModerator_WarningText);
            }

            // The request is sent only when the user confirms, through
            // PromoteDialogDataContextExecuteConfirmedEventHandler.
            dialogDataContext.ExecuteConfirmed += this.PromoteDialogDataContextExecuteConfirmedEventHandler;
            this.CreateModalDialogAndNotifyUser(dialogDataContext);
        }

        public DelegateCommand PromoteToPresenterCommand
        {
            get
            {
                return this.promoteToPresenterCommand;
            }
            set
            {
                this.promoteToPresenterCommand = value;
                this.OnPropertyChanged("PromoteToPresenterCommand");
            }
        }

        private bool PromoteToPresenterCommandCanExecute()
        {
            // Requires local moderation and that the participant has joined web collaboration.
            return this.Data != null
                && this.containerModel.IsHostedSessionLocallyModerated
                && this.Data.HasJoinedWebCollaboration;
        }

        private void PromoteToPresenterCommandExecute()
        {
            // Conditions are checked again at execution time, and the method returns quietly if
            // any fails.
            if (this.Data == null || !this.Data.HasJoinedWebCollaboration || this.CurrentSession == null || !(this.CurrentSession is IAacConference))
            {
                return;
            }

            var aacConference = this.CurrentSession as IAacConference;
            // Toggles the role: a current presenter is made a plain participant, anyone else is
            // made presenter.
            if (this.Data.IsPresenter)
            {
                this.SessionService.RequestConferenceMakeParticipant(aacConference, new[] { this.Data.EngineParticipantId });
            }
            else
            {
                this.SessionService.RequestConferenceMakePresenter(aacConference, new[] { this.Data.EngineParticipantId });
            }
        }

        public DelegateCommand ClearCommand
        {
            get
            {
                return this.clearCommand;
            }
            set
            {
                this.clearCommand = value;
                this.OnPropertyChanged("ClearCommand");
            }
        }

        private bool ClearCommandCanExecute()
        {
            return false;
        }

        private void ClearCommandExecute()
        {
        }

        public DelegateCommand<Object> LoadContextMenuCommand
        {
            get
            {
                return this.loadContextMenuCommand;
            }
            set
            {
                this.loadContextMenuCommand = value;
                this.OnPropertyChanged("LoadContextMenuCommand");
            }
        }

        private void LoadContextMenuCommandExecute(object executeParam)
        {
            // Opening the menu re-enables it and rebuilds it so it reflects the current session
            // and participant state.
            this.CanContextMenuOpen = true;
            this.UpdateContextMenu();
        }

        /// <summary>
        /// Needs SessionService set first; calling it twice subscribes each handler twice.
        /// </summary>
        public void RegisterEvents()
        {
            this.SessionService.SessionStateChanged += this.SessionServiceSessionStateChangedEventHandler;
            this.SessionService.ConferenceParticipantChanged += this.SessionServiceConferenceParticipantChangedEventHandler;
            this.SessionService.ConferenceParticipantsListChanged += this.SessionServiceConferenceParticipantsListChangedEventHandler;
        }

        /// <summary>
        /// While connecting: contact actions only.
        /// </summary>
        private void UpdateConnectingContextMenu()
        {
            this.ContextMenuItems.Clear();
            this.AddPhoneNumbers();
            this.AddImAddresses();
            this.AddEmailAddresses();
        }

        /// <summary>
        /// No session yet: contact actions plus removing the card from the spotlight.
        /// </summary>
        private void UpdateCallSetupContextMenu()
        {
            this.ContextMenuItems.Clear();
            this.AddPhoneNumbers();
            this.AddImAddresses();
            this.AddEmailAddresses();
            this.AddItemSeparator();
            this.AddRemoveFromSpotlight();
        }

        /// <summary>
        /// Two-party call: contact actions plus ending the call.
        /// </summary>
        private void UpdatePointToPointContextMenu()
        {
            this.ContextMenuItems.Clear();
            this.AddPhoneNumbers();
            this.AddImAddresses();
            this.AddEmailAddresses();
            this.AddItemSeparator();
            this.AddEndCall();
        }

        /// <summary>
        /// CM conference: chat and email actions plus ending the call, without phone numbers.
        /// </summary>
        private void UpdateCMConferenceContextMenu()
        {
            this.ContextMenuItems.Clear();
            this.AddImAddresses();
            this.AddEmailAddresses();
            this.AddItemSeparator();
            this.AddEndCall();
        }

        /// <summary>
        /// Non-moderated conference: contact actions only.
        /// </summary>
        private void UpdateConferenceParticipantContextMenu()
        {
            this.ContextMenuItems.Clear();
            this.AddPhoneNumbers();
            this.AddImAddresses();
            this.AddEmailAddresses();
        }

        /// <summary>
        /// Locally moderated conference: contact actions, moderator options, then dropping the
        /// participant.
        /// </summary>
        private void UpdateConferenceModeratorContextMenu()
        {
            this.ContextMenuItems.Clear();
            this.AddPhoneNumbers();
            this.AddImAddresses();
            this.AddEmailAddresses();
            this.AddItemSeparator();
            this.AddModeratorSpecificOptions();
            this.AddItemSeparator();
            this.AddDropFromCall();
        }

        private void SessionServiceConferenceParticipantChangedEventHandler(object sender, ConferenceParticipantEventArgs e)
        {
            // Each modified property is handled in turn; properties other than the two below are
            // ignored.
            foreach (var property in e.ModifiedProperties)
            {
                switch (property)
                {
                    case ConferenceParticipantProperties.WebCollaborationAddress:
                        // A web collaboration address change for this card's own participant stops
                        // the context menu from opening until LoadContextMenuCommand runs again.
                        if (this.Data != null && e.Participant == this.Data.Participant)
                        {
                            this.CanContextMenuOpen = false;
                        }
                        break;

                    case ConferenceParticipantProperties.ParticipationState:
                        // Reacts to any participant with a non-blank network id becoming
                        // Disconnected, not only this card's; the dialog check then matches it
                        // against the pending promotion.
                        if (!string.IsNullOrWhiteSpace(e.Participant.NetworkId) && ((IParticipant)e.Participant).ParticipationState == ParticipationState.Disconnected)
                        {
                            //If the moderator attempt to promote participant to presenter and that participant disconnects show error message if confirmation dialog is still present. 
                            this.ShowErrorDialogIfParticipantDisconnectsWhileBeingPromoted(e.Participant);
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        private void SessionServiceSessionStateChangedEventHandler(object sender, SessionStatusEventArgs e)
        {
            // Only error-free events for the session the container currently hosts, matched by
            // ConnectionId, are handled.
            if (!e.HasError)
            {
                if (this.CurrentSession != null && this.CurrentSession.ConnectionId == e.Session.ConnectionId)
                {
                    switch (e.CurrentState)
                    {
                        case SessionState.Connected:
                        case SessionState.Conferenced:
                        case SessionState.Ended:
                            this.UpdateContextMenu();
                            break;

                        case SessionState.InitializationError:
                            // An initialization error closes any open promotion confirmation.
                            this.CloseOpenModals();
                            break;
                    }
                }
            }
        }

        private void SessionServiceConferenceParticipantsListChangedEventHandler(object sender, ConferenceParticipantsListEventArgs e)
        {
            // A null or empty exited list is skipped.
            if (e.ExitedParticipants != null && e.ExitedParticipants.Count > 0)
            {
                //If the moderator attempt to promote participant to presenter and that participant disconnects show error message if confirmation dialog is still present. 
                this.ShowErrorDialogIfParticipantDisconnectsWhileBeingPromoted(e.ExitedParticipants);
            }
        }

        /// <summary>
        /// Creates every command with its execute and can-execute pair; it builds no menu items,
        /// which UpdateContextMenu does later.
        /// </summary>
        private void InitContextMenu()
        {
            this.CallCommand = new DelegateCommand<object>(this.CallCommandExecute, this.CallCommandCanExecute);
            this.InstantMessageCommand = new DelegateCommand<object>(this.InstantMessageCommandExecute, this.InstantMessageCommandCanExecute);
            this.EmailCommand = new DelegateCommand<object>(this.EmailCommandExecute, this.EmailCommandCanExecute);
            this.CallHeaderCommand = new DelegateCommand(this.CallHeaderCommandExecute, this.CallHeaderCommandCanExecute);
            this.InstantMessageHeaderCommand = new DelegateCommand(this.InstantMessageHeaderCommandExecute, this.InstantMessageHeaderCommandCanExecute);
            this.EmailHeaderCommand = new DelegateCommand(this.EmailHeaderCommandExecute, this.EmailHeaderCommandCanExecute);
            this.DropCommand = new DelegateCommand(this.DropCommandExecute, this.DropCommandCanExecute);
            this.RemoveCommand = new DelegateCommand(this.RemoveCommandExecute, this.RemoveCommandCanExecute);
            this.EndCallCommand = new DelegateCommand(this.EndCallCommandExecute, this.EndCallCommandCanExecute);
            this.SilenceCommand = new DelegateCommand(this.SilenceCommandExecute, this.SilenceCommandCanExecute);
            this.PromoteToModeratorCommand = new DelegateCommand(this.PromoteToModeratorCommandExecute, this.PromoteToModeratorCommandCanExecute);
            this.PromoteToPresenterCommand = new DelegateCommand(this.PromoteToPresenterCommandExecute, this.PromoteToPresenterCommandCanExecute);
            this.ClearCommand = new DelegateCommand(this.ClearCommandExecute, this.ClearCommandCanExecute);
            // Always executable, so the menu can be rebuilt on demand whatever the card's state.
            this.LoadContextMenuCommand = new DelegateCommand<Object>(execute => LoadContextMenuCommandExecute(execute), canExecute => true);
        }

        private void UpdateContextMenu()
        {
            // Example: with an AacConference hosted and moderated locally, the moderator menu is
            // built; with no session and a ringing-out current session, the connecting menu; an
            // unknown session type leaves the current items unchanged.
            if (this.containerModel.HostedSessionType == SessionType.Inactive)
            {
                if (this.IsConnecting || (this.CurrentSession != null && this.CurrentSession.CurrentState == SessionState.RingingOut))
                {
                    this.UpdateConnectingContextMenu();
                }
                else
                {
                    this.UpdateCallSetupContextMenu();
                }
            }
            else
            {
                if (this.containerModel.HostedSessionType == SessionType.AacConference)
                {
                    if (this.containerModel.IsHostedSessionLocallyModerated)
                    {
                        this.UpdateConferenceModeratorContextMenu();
                    }
                    else
                    {
                        this.UpdateConferenceParticipantContextMenu();
                    }
                }
                else if (this.containerModel.HostedSessionType == SessionType.TwoParty)
                {
                    this.UpdatePointToPointContextMenu();
                }
                else if (this.containerModel.HostedSessionType == SessionType.CmConference)
                {
                    this.UpdateCMConferenceContextMenu();
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine("Unable to determine the hosted session type to derive context menu");
                }
            }
        }

        private void AddPhoneNumbers()
        {
            // The Call header is always added, with an empty submenu when there is no contact or
            // no phone address.
            var phoneNumbers = new ObservableCollection<MenuItemModelBase>();

            if (this.Data != null && this.Data.Contact != null && this.Data.Contact.HasPhoneAddress)
            {
                // The same regex strips both the participant Uri and each number, so the
                // comparison ignores whatever that pattern removes.
                var participantUri = AggregatedContactsServiceConstants.EndpointUriHandleFilterRegex.Replace(this.Data.Uri, string.Empty).Trim();
                string phoneNumberUri;
                foreach (var phoneNumber in this.Data.Contact.PhoneAddresses)
                {
                    phoneNumberUri = AggregatedContactsServiceConstants.EndpointUriHandleFilterRegex.Replace(phoneNumber.Address, string.Empty).Trim();

                    // A number is checked only when its subtype is the selected phone type and its
                    // stripped address ends with the stripped participant Uri.
                    phoneNumbers.Add(new MenuItemModel
                    {
                        InputGestureText = phoneNumber.AddressSubtype.GetLocalizedStringValueFromEnum(),
                        Header = phoneNumber.Address,
                        MenuCommand = this.CallCommand,
                        MenuCommandParameter = phoneNumber,
                        IsCheckable = true,
                        IsChecked = phoneNumber.AddressSubtype.Equals(this.Data.SelectedPhoneType) && SipUriUtil.DoesEndWith(phoneNumberUri, participantUri)
                    });
                }
            }

            this.AddItemToContextMenu(new MenuItemModel
            {
                InputGestureText = Resources.Header_Call,
                Header = string.Empty,
                MenuCommand = this.CallHeaderCommand,
                MenuCommandParameter = null,
                IsCheckable = false,
                SubMenuItems = phoneNumbers
            });
        }

        private void AddImAddresses()
        {
            // The IM header is always added, even with an empty submenu.
            var imAddresses = new ObservableCollection<MenuItemModelBase>();
            if (this.Data != null && this.Data.Contact != null && this.Data.Contact.HasChatAddress)
            {
                foreach (var imAddress in this.Data.Contact.ChatAddresses)
                {
                    // Checked when the address equals Data.InstantMessageAddress exactly.
                    imAddresses.Add(new MenuItemModel
                    {
                        InputGestureText = imAddress.AddressSubtype.GetLocalizedStringValueFromEnum(),
                        Header = imAddress.Address,
                        MenuCommand = this.InstantMessageCommand,
                        MenuCommandParameter = imAddress,
                        IsCheckable = true,
                        IsChecked = imAddress.Address.Equals(this.Data.InstantMessageAddress),
                        IconVisibility = Visibility.Hidden
                    });
                }
            }

            this.AddItemToContextMenu(new MenuItemModel
            {
                InputGestureText = Resources.Header_IM,
                Header = string.Empty,
                MenuCommand = this.InstantMessageHeaderCommand,
                MenuCommandParameter = null,
                IsCheckable = false,
                SubMenuItems = imAddresses
            });
        }

        private void AddEmailAddresses()
        {
            var emailAddresses = new ObservableCollection<MenuItemModelBase>();

            if (this.Data != null && this.Data.Contact != null && this.Data.Contact.HasEmailAddress)
            {
                foreach (var emailAddress in this.Data.Contact.EmailAddresses)
                {
                    // The parameter is the address string, which is what EmailCommandExecute
                    // accepts.
                    emailAddresses.Add(new MenuItemModel
                    {
                        InputGestureText = Resources.Header_Email,
                        Header = emailAddress.Address,
                        MenuCommand = this.EmailCommand,
                        MenuCommandParameter = emailAddress.Address,
                        IsCheckable = true,
                        IsChecked = emailAddress.Address.Equals(this.Data.EmailAddress),
                        IconVisibility = Visibility.Hidden
                    });
                }
            }

            this.AddItemToContextMenu(new MenuItemModel
            {
                InputGestureText = Resources.Header_Email,
                Header = string.Empty,
                MenuCommand = this.EmailHeaderCommand,
                MenuCommandParameter = null,
                IsCheckable = false,
                SubMenuItems = emailAddresses
            });
        }

        private void AddDropFromCall()
        {
            this.AddItemToContextMenu(new MenuItemModel
            {
                InputGestureText = Resources.Header_Drop,
                Header = string.Empty,
                MenuCommand = this.DropCommand,
                MenuCommandParameter = null
            });
        }

        private void AddRemoveFromSpotlight()
        {
            this.AddItemToContextMenu(new MenuItemModel
            {
                InputGestureText = Resources.Header_RemoveFromSpotlight,
                Header = string.Empty,
                MenuCommand = this.RemoveCommand,
                MenuCommandParameter = null
            });
        }

        private void AddEndCall()
        {
            this.AddItemToContextMenu(new MenuItemModel
            {
                InputGestureText = Resources.Header_EndCall,
                Header = string.Empty,
                MenuCommand = this.EndCallCommand,
                MenuCommandParameter = null
            });
        }

        private void AddModeratorSpecificOptions()
        {
            // Adds silence, moderator, presenter and clear items only when Data is present; the
            // silence and presenter check marks mirror Data's mute and presenter flags.
            if (this.Data != null)
            {
                this.AddItemToContextMenu(new MenuItemModel
                {
                    InputGestureText = Resources.Header_Silence,
                    Header = string.Empty,
                    MenuCommand = this.SilenceCommand,
                    MenuCommandParameter = this.Data.Contact,
                    IsCheckable = true,
                    IsChecked = this.Data.IsMuted
                });
                this.AddItemToContextMenu(new MenuItemModel
                {
                    InputGestureText = Resources.Header_Moderator,
                    Header = string.Empty,
                    MenuCommand = this.PromoteToModeratorCommand,
                    MenuCommandParameter = this.Data.Contact
                });

                this.AddItemToContextMenu(new MenuItemModel
                {
                    InputGestureText = Resources.Header_Presenter,
                    Header = string.Empty,
                    MenuCommand = this.PromoteToPresenterCommand,
                    MenuCommandParameter = this.Data.Contact,
                    IsCheckable = true,
                    IsChecked = this.Data.IsPresenter,
                });
                this.AddItemToContextMenu(new MenuItemModel
                {
                    InputGestureText = Resources.Header_Clear,
                    Header = string.Empty,
                    MenuCommand = this.ClearCommand,
                    MenuCommandParameter = this.Data.Contact
                });
            }
        }

        /// <summary>
        /// Adds a copy rather than the item passed in, forcing IconVisibility to Hidden on every
        /// top-level item; the submenu collection is shared, not copied.
        /// </summary>
        private void AddItemToContextMenu(MenuItemModel menuItem)
        {
            this.ContextMenuItems.Add(
                new MenuItemModel
                {
                    InputGestureText = menuItem.InputGestureText,
                    Header = menuItem.Header,
                    MenuCommand = menuItem.MenuCommand,
                    MenuCommandParameter = menuItem.MenuCommandParameter,
                    IsCheckable = menuItem.IsCheckable,
                    IsChecked = menuItem.IsChecked,
                    IconVisibility = Visibility.Hidden,
                    SubMenuItems = menuItem.SubMenuItems
                });
        }

        /// <summary>
        /// Separators are added directly, bypassing the copy in AddItemToContextMenu.
        /// </summary>
        private void AddItemSeparator()
        {
            this.ContextMenuItems.Add(new MenuItemSeparator());
        }

        private void CreateModalDialogAndNotifyUser(ConfirmationDialogViewModel dialogDataContext)
        {
            // The reference is kept so disconnect and error events can close the dialog; the
            // Closed handler clears it.
            this.confirmationDialogWindow = new ConfirmationDialog { ConfirmationDialogViewModel = dialogDataContext };
            this.confirmationDialogWindow.Closed += this.ConfirmationDialogClosedEventHandler;
            this.confirmationDialogWindow.ShowConfirmationDialog();

        }

        private void PromoteDialogDataContextExecuteConfirmedEventHandler(object sender, EventArgs e)
        {
            // Uses Data as it is when the user confirms, not when the dialog opened.
            if (this.CurrentSession != null && this.CurrentSession is IAacConference)
            {
                this.SessionService.RequestConferenceMakeModerator(this.CurrentSession as IAacConference, this.Data.EngineParticipantId);
            }
        }

        private void ConfirmationDialogClosedEventHandler(object sender, EventArgs e)
        {
            // Clearing the reference marks that no confirmation is pending.
            this.confirmationDialogWindow = null;
        }

        /// <summary>
        /// This method is used when the confirmation modal is being displayed. If the participant that is being promoted disconnects it will show an error dialog that closes the other dialog.
        /// </summary>
        /// <param name="exitedParticipants">List of conference participants that left the call.</param>
        private void ShowErrorDialogIfParticipantDisconnectsWhileBeingPromoted(List<IConferenceParticipant> exitedParticipants)
        {
            if (this.confirmationDialogWindow != null)
            {
                // Matches by NetworkId against the engine id stored in the dialog, skipping
                // participants with a blank network id; nothing happens when no dialog is open or
                // no one matches.
                IConferenceParticipant participant = exitedParticipants.Find(participant1 => !string.IsNullOrWhiteSpace(participant1.NetworkId) && participant1.NetworkId == (this.confirmationDialogWindow.ConfirmationDialogViewModel.DialogData as string));
                if (participant != null)
                {
                    // The confirmation is closed before the error dialog is shown.
                    this.confirmationDialogWindow.Close();

                    ErrorDialog errorDialog = new ErrorDialog
                    {
                        ErrorDialogViewModel = new ErrorDialogViewModel
                        {
                            Title = Resources.Dialog_ErrorWhileProcessingRequest_WindowTitle,
                            ErrorMessage = Resources.Dialog_ErrorWhileProcessingRequest_AttentionText,
                            ConfirmButtonText = Resources.ButtonText_Confirm
                        }
                    };

                    errorDialog.ShowErrorDialog();
                }
            }
        }

        /// <summary>
        /// This method is used when the confirmation modal is being displayed. If the participant that is being promoted disconnects it will show an error dialog that closes the other dialog
        /// </summary>
        /// <param name="disconnectedParticipant">Participant that disconnected</param>
        private void ShowErrorDialogIfParticipantDisconnectsWhileBeingPromoted(IConferenceParticipant disconnectedParticipant)
        {
            // Single-participant form used for participation state changes; the comparison is made
            // directly, with no blank check here.
            if (disconnectedParticipant != null)
            {
                if (this.confirmationDialogWindow != null)
                {
                    string engineId = this.confirmationDialogWindow.ConfirmationDialogViewModel.DialogData as string;

                    if (disconnectedParticipant.NetworkId == engineId)
                    {
                        this.confirmationDialogWindow.Close();
                        var errorDialog = new ErrorDialog
                        {
                            ErrorDialogViewModel = new ErrorDialogViewModel
                            {
                                Title = Resources.Dialog_ErrorWhileProcessingRequest_WindowTitle,
                                ErrorMessage = Resources.Dialog_ErrorWhileProcessingRequest_AttentionText,
                                ConfirmButtonText = Resources.ButtonText_Confirm
                            }
                        };
                        errorDialog.ShowErrorDialog();
                    }
                }
            }
        }

        private void CloseOpenModals()
        {
            // Closes the promotion confirmation if one is open; the Closed handler then clears the
            // reference.
            if (this.confirmationDialogWindow != null)
            {
                this.confirmationDialogWindow.Close();
            }
        }

        #endregion

        #endregion

        #region View Drag Handlers
        private void InitDragDropHandlers()
        {
            // All three handlers sit on the view's MouseReceptorZone and only toggle hit testing
            // on the container's root canvas.
            this.View.MouseReceptorZone.DragEnter += new System.Windows.DragEventHandler(CarouselParticipant_DragEnter);
            this.View.MouseReceptorZone.DragLeave += new System.Windows.DragEventHandler(CarouselParticipant_DragLeave);
            this.View.MouseReceptorZone.Drop += new System.Windows.DragEventHandler(CarouselParticipant_Drop);
        }

        #endregion

        #region View Initializers

        private void InitTransformation()
        {
            // Registers each name only if it is free in the scope.
            if (this.animationNameScopeObj.FindName(this.translate3DTransformName) == null)
            {
                this.animationNameScopeObj.RegisterName(this.translate3DTransformName, this.translate3DTransform);
            }
            if (this.animationNameScopeObj.FindName(this.rotate3DTransformName) == null)
            {
                this.animationNameScopeObj.RegisterName(this.rotate3DTransformName, this.rotate3DTransform);
            }
            if (this.animationNameScopeObj.FindName(this.scale3DTransformName) == null)
            {
                this.animationNameScopeObj.RegisterName(this.scale3DTransformName, this.scale3DTransform);
            }
            // Rotation is about the vertical Y axis, so the card turns sideways.
            this.axisAngle3DRotation.Axis = new Vector3D(0, 1, 0);
            this.rotate3DTransform.Rotation = this.axisAngle3DRotation;

            // Children apply in this order: the card is moved, then turned about the centre set in
            // ApplyRotationAroundSelfCenterAxis, then scaled about the origin, so scaling also
            // scales the position, e.g. ScaleX 1.3 moves an X offset of 10 to 13.
            this.transform3DGrp.Children.Add(this.translate3DTransform);
            this.transform3DGrp.Children.Add(this.rotate3DTransform);
            this.transform3DGrp.Children.Add(this.scale3DTransform);

            this.visualModel3D.Transform = this.transform3DGrp;
        }

        private void InitDropTarget()
        {
            // The drop target starts invisible and is faded in and out by the animation methods
            // below.
            this.dropTarget.Opacity = 0;

            this.dropTarget.InitTransformationsAtPosition(0, 0, 1, 1);

            // Added once to the view's LayoutRoot, so it stays under the card for the card's whole
            // life.
            this.dropTarget.Margin = new Thickness(-2, -6, 0, 0);

            (this.View.LayoutRoot).Children.Add(this.dropTarget);
        }

        #endregion

        #region Animation Related

        public void ApplyNewPositionOnEllipseByDeltaRad(double radDelta)
        {
            // Changes the view's dependency property directly, with no animation.
            view.RadianOnCarouselPath += radDelta;
        }

        public IList<Timeline> GetKeyFrameBy(double rad, double duration, double delay)
        {
            // One animation from the view's current radian by rad, e.g. From 1.0 By 0.5 ends at
            // 1.5 with a circle ease-out; From is read when this runs, so build it just before
            // starting.
            IList<Timeline> animationTimeLines = new List<Timeline>();

            var doubleAnimation = new DoubleAnimation
            {
                From = view.RadianOnCarouselPath,
                By = rad,
                BeginTime = TimeSpan.FromMilliseconds(delay),
                Duration = new Duration(TimeSpan.FromMilliseconds(duration)),
                EasingFunction = new CircleEase { EasingMode = EasingMode.EaseOut }
            };

            Storyboard.SetTarget(doubleAnimation, this.view);
            Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(CarouselParticipant.RadianOnCarouselPathProperty));

            animationTimeLines.Add(doubleAnimation);

            return animationTimeLines;
        }

        private DoubleAnimationUsingKeyFrames GetParticipantFadeInAnimation(double duration, double delay)
        {
            // The grid is made visible at once; the animation has no From, so it rises from the
            // grid's current opacity to 1.
            this.View.ParticipantGridElement.Visibility = Visibility.Visible;

            var doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(doubleAnimationUsingKeyFrames, this.View.ParticipantGridElement);
            Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(UIElement.OpacityProperty));
            doubleAnimationUsingKeyFrames.KeyFrames.Add(new EasingDoubleKeyFrame
            {
                KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                Value = 1
            });

            doubleAnimationUsingKeyFrames.BeginTime = TimeSpan.FromMilliseconds(delay);

            return doubleAnimationUsingKeyFrames;
        }

        private DoubleAnimationUsingKeyFrames GetParticipantFadeOutAnimation(double duration, double delay)
        {
            // No From, so the opacity falls from its current value to 0 over the duration after
            // the delay.
            var doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(doubleAnimationUsingKeyFrames, this.View.ParticipantGridElement);
            Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(UIElement.OpacityProperty));
            doubleAnimationUsingKeyFrames.KeyFrames.Add(new EasingDoubleKeyFrame
            {
                KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                Value = 0
            });
            doubleAnimationUsingKeyFrames.BeginTime = TimeSpan.FromMilliseconds(delay);

            return doubleAnimationUsingKeyFrames;
        }

        public void FadeOutDropZoneAndFadeOutParticipant()
        {
            // Passing null removes any running opacity animation, without which the animated value
            // would hide the local value set on the next line.
            this.dropTarget.BeginAnimation(UIElement.OpacityProperty, null);
            this.dropTarget.Opacity = 0;
            this.View.ParticipantGridElement.BeginAnimation(UIElement.OpacityProperty, null);
            this.View.ParticipantGridElement.Opacity = 0;
        }

        /// <summary>
        /// Only the drop-zone fade-in is added; the caller's storyboard runs it.
        /// </summary>
        public void FadeInParticipantDropZone(Storyboard storyBoard, double duration, double delay)
        {
            storyBoard.Children.Add(this.dropTarget.GetFadeInAnimation(DROP_TARGET_ANIMATION_DURATION, delay));
        }

        public void FadeOutDropZoneAndFadeInParticipant(Storyboard storyBoard, double duration, double delay)
        {
            // Both fades share the same delay, so the drop zone fades out while the participant
            // fades in.
            storyBoard.Children.Add(this.dropTarget.GetFadeOutAnimation(DROP_TARGET_ANIMATION_DURATION, delay));
            storyBoard.Children.Add(this.GetParticipantFadeInAnimation(DROP_TARGET_ANIMATION_DURATION, delay));
        }

        public void FadeOutParticipantAndReset(Storyboard storyBoard, double duration, double delay)
        {
            // Reset runs before the fade is added, so Data, names and flags are cleared while the
            // card fades out.
            this.Reset();
            storyBoard.Children.Add(this.GetParticipantFadeOutAnimation(DROP_TARGET_ANIMATION_DURATION, delay));
        }

        public void FadeOutParticipantDropZoneAndReset(Storyboard storyBoard, double duration, double delay)
        {
            this.Reset();
            storyBoard.Children.Add(this.dropTarget.GetFadeOutAnimation(DROP_TARGET_ANIMATION_DURATION, delay));
        }

        #endregion

        #region public method
        public void Reset()
        {
            // Restores the defaults the constructor sets and clears participant state so the card
            // can be given new Data.
            this.IsDropTarget = true;

            this.IsSelected = false;

            this.CanRotateOnSelfAxis = false;

            this.IsInSingleCardMode = true;

            // double.MaxValue is the position ApplyEnterExitHiddenZoneOperation ignores.
            this.view.RadianOnCarouselPath = double.MaxValue;

            // Running animations are removed first; otherwise they would keep overriding the zero
            // offsets and unit scale set below.
            this.translate3DTransform.BeginAnimation(TranslateTransform3D.OffsetXProperty, null);
            this.translate3DTransform.BeginAnimation(TranslateTransform3D.OffsetYProperty, null);
            this.translate3DTransform.BeginAnimation(TranslateTransform3D.OffsetZProperty, null);

            this.translate3DTransform.OffsetX = 0;
            this.translate3DTransform.OffsetY = 0;
            this.translate3DTransform.OffsetZ = 0;

            this.scale3DTransform.BeginAnimation(ScaleTransform3D.ScaleXProperty, null);
            this.scale3DTransform.BeginAnimation(ScaleTransform3D.ScaleYProperty, null);
            this.scale3DTransform.ScaleX = 1;
            this.scale3DTransform.ScaleY = 1;

            this.DoApplyInvisibilityInHiddenZone = false;

            this.ImageUri = null;
            this.FirstName = string.Empty;
            this.LastName = string.Empty;
            this.IsConnecting = false;
            this.IsFailed = false;
            this.IsNeverConnect = false;
            this.IsDrop = false;

            // Clears Data's back-reference to this card before dropping Data; assigning null
            // clears no flags, so they are reset one by one below.
            if (this.Data != null)
            {
                this.Data.PrimaryViewModel = null;
                this.Data = null;
            }

            // Unlinks the neighbours; the container must link them again before any hidden-zone
            // crossing is processed.
            this.MyRight = null;
            this.MyLeft = null;
            this.IsModerator = false;
            this.IsPresenter = false;
            // Runs after Data is null, so the menu rebuilt by IsMuted has no contact entries.
            this.IsMuted = false;
            this.IsActiveTalker = false;
            this.IsOnHold = false;

            this.ShouldEnableCarouselParticipant = true;
        }

        #endregion public method
    }
}
