/*
 * Builds one spotlight of the call view. It wires its view model and child view models into the
 * icons, carousel and labels, then creates the transforms that place the panel, the spotlight
 * canvas and the anchor. Each transform is registered under a per-instance name in the scope
 * element passed to the constructor, so storyboards can aim at it. Per-position tables for Main,
 * Left, Right, Behind and Next are built once in the constructor. PositionInit applies them
 * directly, while the key-frame getters turn them into timelines. Component fades run as
 * storyboards whose completion calls DequeueWaitingRequest, and clicks, drops and carousel changes
 * go to the session gateway.
 */
namespace SpotlightView.CustomControl
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    using Flare.FlarePolicy.Enums;
    using Flare.Framework.Interfaces;
    using Flare.SessionService.Interfaces;
    using SpotlightView.CustomControl.Carousel.CustomControl;
    using SpotlightView.CustomControl.Carousel.Event;
    using SpotlightView.Utility;

    /// <summary>
    /// Interaction logic for SpotlightInstance.xaml: one spotlight of the call UI, with its carousel
    /// of participants, its anchor (timer bar) and its call control icons. The other parts of this
    /// class hold the rotation key frames and the queued component animations.
    /// </summary>
    public partial class SpotlightInstance : UserControl
    {
        #region Routed events

        /// <summary>
        /// Click and double click both come from SpotlightMouseLeftButtonUpHandler, which picks one
        /// by the ClickCount of the button-up event.
        /// </summary>
        public static readonly RoutedEvent CustomClickEvent = EventManager.RegisterRoutedEvent("CustomClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SpotlightInstance));
        public static readonly RoutedEvent CustomDoubleClickEvent = EventManager.RegisterRoutedEvent("CustomDoubleClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SpotlightInstance));
        /// <summary>
        /// Registered with the bubbling strategy, so an ancestor that adds a handler for this event
        /// hears drags from every spotlight below it.
        /// </summary>
        public static readonly RoutedEvent CustomDragLeftEvent = EventManager.RegisterRoutedEvent("CustomDragLeft", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SpotlightInstance));
        public static readonly RoutedEvent CustomDragRightEvent = EventManager.RegisterRoutedEvent("CustomDragRight", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SpotlightInstance));
        /// <summary>
        /// Raised from SpotlightMouseEnterHandler and SpotlightMouseLeaveHandler, so parents can
        /// track hovering over any spotlight.
        /// </summary>
        public static readonly RoutedEvent CustomMouseEnterEvent = EventManager.RegisterRoutedEvent("CustomMouseEnter", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SpotlightInstance));
        public static readonly RoutedEvent CustomMouseLeaveEvent = EventManager.RegisterRoutedEvent("CustomMouseLeave", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SpotlightInstance));

        #endregion

        #region Fields

        /// <summary>
        /// Duration in milliseconds of the call control fades.
        /// </summary>
        private const double COMPONENT_FADE_DURATION = 300;

        /// <summary>
        /// Writes information traces for participant fade-ins and for drops.
        /// </summary>
        private readonly ILogger logger;
        /// <summary>
        /// May be null. Every handler checks it before use, so a spotlight built without a gateway
        /// ignores user actions.
        /// </summary>
        private readonly ISpotlightUserActionObserver sessionGateway;
        private readonly AnimationUtil animationUtil;

        /// <summary>
        /// Component animation requests waiting for the running one to finish.
        /// </summary>
        private readonly Queue spotlightComponentAnimationQueuedRequests;
        /// <summary>
        /// Starts false and is reset to false, together with clearing the queue, in
        /// ResetAssociatedSessionAndParticipants.
        /// </summary>
        private bool isSpotlightComponentAnimationInProgress;

        /// <summary>
        /// Per position: panel, spotlight and base translations, spotlight and base scales, and the
        /// two skews. It is read by PositionInit, GetTranslationKeyFrames and
        /// CreateCarouselAnimationFactors.
        /// </summary>
        private readonly Dictionary<SpotlightPositionEnum, SpotlightAnimationFactors> rotationAnimationFactors;
        /// <summary>
        /// Anchor values per position. Behind and Next share the Right entry.
        /// </summary>
        private readonly Dictionary<SpotlightPositionEnum, SpotlightAnchorAnimationFactors> anchorAnimationFactors;
        /// <summary>
        /// Call control values per position, used by PositionInit to place each icon and the label
        /// stack.
        /// </summary>
        private readonly Dictionary<SpotlightPositionEnum, CallControlAnimationFactors> spotlightComponentAnimationFactors;
        /// <summary>
        /// Derived from rotationAnimationFactors, so it can only be built after that table.
        /// </summary>
        private readonly Dictionary<SpotlightPositionEnum, CarouselAnimationFactors> carouselAnimationFactors;

        // The transforms animated by name; each name is registered in this control's name scope.
        private readonly TranslateTransform panelTranslateTransform;
        /// <summary>
        /// Added to SpotlightCanvas's existing transform group in the constructor, after the
        /// spotlight scale.
        /// </summary>
        private readonly TranslateTransform spotlightTranslateTransform;
        /// <summary>
        /// The base transforms move and size the anchor, kept apart from the canvas so the two can
        /// be animated on their own.
        /// </summary>
        private readonly TranslateTransform spotlightBaseTranslateTransform;
        private readonly ScaleTransform spotlightScaleTransform;
        private readonly ScaleTransform spotlightBaseScaleTransform;
        /// <summary>
        /// Storyboards aim at the transforms through these names. Each name carries the same hash
        /// code suffix and is registered in the scope element given to the constructor.
        /// </summary>
        private readonly string panelTranslateTransformName;
        private readonly string spotlightTranslateTransformName;
        private readonly string spotlightBaseTranslateTransformName;
        private readonly string spotlightScaleTransformName;
        private readonly string spotlightBaseScaleTransformName;
        /// <summary>
        /// The skew transforms are not created here; the constructor only registers them under
        /// these names.
        /// </summary>
        private readonly string spotlightSkewTransformXName;
        private readonly string spotlightSkewTransformYName;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a spotlight for the given view model. Its actions go to the session gateway,
        /// the root panel. The rotation storyboards run in the name scope of
        /// animationNameScopeObj, so every animated transform is registered there under a name
        /// unique to this spotlight.
        /// </summary>
        public SpotlightInstance(SpotlightViewModel viewModel, ISpotlightUserActionObserver sessionGateway, FrameworkElement animationNameScopeObj, ILogger logger)
        {
            // Must come first: the icons, CarouselView, SpotlightCanvas, LayoutRoot and
            // spotlightAnchor used below exist only after it.
            this.InitializeComponent();
            this.logger = logger;
            this.sessionGateway = sessionGateway;
            this.animationUtil = new AnimationUtil();
            this.spotlightComponentAnimationQueuedRequests = new Queue();
            this.isSpotlightComponentAnimationInProgress = false;

            // Markup bindings resolve against the whole view model. The view model is then handed
            // the carousel's own model, so both work on one CarouselModel.
            this.SpotlightViewModel = viewModel;
            this.DataContext = viewModel;
            this.SpotlightViewModel.CarouselViewModel = this.CarouselView.Model;
            // The carousel model gets the same gateway, which may be null.
            this.CarouselView.Model.SessionGateWay = sessionGateway;

            // Each icon and label control is bound to its own child view model, not to the
            // spotlight view model.
            this.endCallIcon.DataContext = viewModel.EndIconViewModel;
            this.holdCallIcon.DataContext = viewModel.HoldIconViewModel;
            this.muteCallIcon.DataContext = viewModel.MuteIconViewModel;
            this.DialpadIcon.DataContext = viewModel.DialpadButtonViewModel;
            this.ConferenceIcon.DataContext = viewModel.ConfIconViewModel;
            this.AddParticipantIcon.DataContext = viewModel.AddParticipantButtonViewModel;
            this.VerticalStackLabelControl.DataContext = viewModel.VerticalStackSpotlightLabelsViewModel;
            this.SessionModesLabelControl.DataContext = viewModel.SessionModeLabelViewModel;

            // The hash code keeps the names of several spotlights apart.
            string suffix = this.GetHashCode().ToString();
            // With a hash code of 42 the names become TT_SpotlightPanel42, TT_Spotlight42 and so
            // on. RegisterName throws when a name already exists in the scope, so spotlights
            // sharing a scope need different suffixes.
            this.panelTranslateTransformName = "TT_SpotlightPanel" + suffix;
            this.spotlightTranslateTransformName = "TT_Spotlight" + suffix;
            this.spotlightBaseTranslateTransformName = "TT_SpotlightBase" + suffix;
            this.spotlightScaleTransformName = "Sc_Spotlight" + suffix;
            this.spotlightBaseScaleTransformName = "Sc_SpotlightBase" + suffix;
            this.spotlightSkewTransformXName = "Sk_SpotlightX" + suffix;
            this.spotlightSkewTransformYName = "Sk_SpotlightY" + suffix;

            // Start as identity transforms (zero offsets, unit scales) until PositionInit writes
            // the table values.
            this.panelTranslateTransform = new TranslateTransform(0, 0);
            this.spotlightTranslateTransform = new TranslateTransform(0, 0);
            this.spotlightBaseTranslateTransform = new TranslateTransform(0, 0);
            this.spotlightScaleTransform = new ScaleTransform(1, 1);
            this.spotlightBaseScaleTransform = new ScaleTransform(1, 1);

            // The whole layout root moves only by the panel translation; scaling and skew act on
            // the canvas and the anchor below it.
            this.LayoutRoot.RenderTransform = this.panelTranslateTransform;
            // The cast needs SpotlightCanvas to already have a TransformGroup as its
            // RenderTransform. Scale goes before translate, so the offset is not scaled: with
            // ScaleX 0.5 and X 100 the canvas still shifts by 100. Both are appended after
            // whatever the group already holds.
            TransformGroup spotlightTransforms = (TransformGroup)this.SpotlightCanvas.RenderTransform;
            spotlightTransforms.Children.Add(this.spotlightScaleTransform);
            spotlightTransforms.Children.Add(this.spotlightTranslateTransform);
            // The anchor gets a new group in the same scale-then-translate order as the canvas.
            TransformGroup baseTransforms = new TransformGroup();
            baseTransforms.Children.Add(this.spotlightBaseScaleTransform);
            baseTransforms.Children.Add(this.spotlightBaseTranslateTransform);
            this.spotlightAnchor.RenderTransform = baseTransforms;

            // There is no FindName check here, unlike in the child controls, so each of these
            // names must be new to that scope.
            animationNameScopeObj.RegisterName(this.panelTranslateTransformName, this.panelTranslateTransform);
            animationNameScopeObj.RegisterName(this.spotlightTranslateTransformName, this.spotlightTranslateTransform);
            animationNameScopeObj.RegisterName(this.spotlightBaseTranslateTransformName, this.spotlightBaseTranslateTransform);
            animationNameScopeObj.RegisterName(this.spotlightScaleTransformName, this.spotlightScaleTransform);
            animationNameScopeObj.RegisterName(this.spotlightBaseScaleTransformName, this.spotlightBaseScaleTransform);
            animationNameScopeObj.RegisterName(this.spotlightSkewTransformXName, this.spotlightSkewTransformX);
            animationNameScopeObj.RegisterName(this.spotlightSkewTransformYName, this.spotlightSkewTransformY);

            // The children register their own transforms in the same scope, so one storyboard
            // begun there can mix spotlight, icon, anchor and carousel timelines.
            this.endCallIcon.SetAnimationNameScopeObject(animationNameScopeObj);
            this.holdCallIcon.SetAnimationNameScopeObject(animationNameScopeObj);
            this.muteCallIcon.SetAnimationNameScopeObject(animationNameScopeObj);
            this.DialpadIcon.SetAnimationNameScopeObject(animationNameScopeObj);
            this.ConferenceIcon.SetAnimationNameScopeObject(animationNameScopeObj);
            this.AddParticipantIcon.SetAnimationNameScopeObject(animationNameScopeObj);
            this.VerticalStackLabelControl.SetAnimationNameScopeObject(animationNameScopeObj);
            this.spotlightAnchor.SetAnimationNameScopeObject(animationNameScopeObj);
            this.CarouselView.SetAnimationNameScopeObject(animationNameScopeObj);

            // The order matters: CreateCarouselAnimationFactors reads
            // this.rotationAnimationFactors, so it has to run after this line.
            this.rotationAnimationFactors = CreateRotationAnimationFactors();
            this.anchorAnimationFactors = CreateAnchorAnimationFactors();
            this.spotlightComponentAnimationFactors = CreateCallControlAnimationFactors();
            this.carouselAnimationFactors = CreateCarouselAnimationFactors();

            // Added without handledEventsToo, so a status or selection event already marked
            // handled below the carousel does not reach these handlers.
            this.CarouselView.AddHandler(CarouselView.CarouselStatusChangeEvent, new RoutedEventHandler(this.CarouselStatusChangeHandler));
            this.CarouselView.AddHandler(CarouselView.CarouselSelectionChangeEvent, new RoutedEventHandler(this.CarouselSelectionChangeHandler));
        }

        #endregion

        #region Properties

        /// <summary>
        /// The view model of this spotlight.
        /// </summary>
        public SpotlightViewModel SpotlightViewModel { get; private set; }

        /// <summary>
        /// The position of this spotlight on the carousel path.
        /// </summary>
        public SpotlightPositionEnum CurrentPosition { get; set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Puts every part of the spotlight at its place for the position, without animation.
        /// </summary>
        public void PositionInit(SpotlightPositionEnum position)
        {
            // CurrentPosition and the view model's rotation target are kept equal here. Later
            // handlers look up the session by CurrentPosition.
            this.CurrentPosition = position;
            this.SpotlightViewModel.RotationTargetPosition = position;

            // The indexer throws KeyNotFoundException for any position other than the five keys
            // each table holds.
            SpotlightAnimationFactors factors = this.rotationAnimationFactors[position];
            this.panelTranslateTransform.X = factors.PanelTranslate.X;
            this.panelTranslateTransform.Y = factors.PanelTranslate.Y;
            this.spotlightTranslateTransform.X = factors.SpotlightTranslate.X;
            this.spotlightTranslateTransform.Y = factors.SpotlightTranslate.Y;
            this.spotlightBaseTranslateTransform.X = factors.SpotlightBaseTranslate.X;
            this.spotlightBaseTranslateTransform.Y = factors.SpotlightBaseTranslate.Y;
            this.spotlightScaleTransform.ScaleX = factors.SpotlighScale.ScaleX;
            this.spotlightScaleTransform.ScaleY = factors.SpotlighScale.ScaleY;
            this.spotlightBaseScaleTransform.ScaleX = factors.SpotlighBaseScale.ScaleX;
            this.spotlightBaseScaleTransform.ScaleY = factors.SpotlighBaseScale.ScaleY;
            // The angles and centres of both skews are copied. For Behind every one of them is
            // zero.
            this.spotlightSkewTransformX.AngleX = factors.SpotlightSkewX.AngleX;
            this.spotlightSkewTransformX.AngleY = factors.SpotlightSkewX.AngleY;
            this.spotlightSkewTransformX.CenterX = factors.SpotlightSkewX.CenterX;
            this.spotlightSkewTransformX.CenterY = factors.SpotlightSkewX.CenterY;
            this.spotlightSkewTransformY.AngleX = factors.SpotlightSkewY.AngleX;
            this.spotlightSkewTransformY.AngleY = factors.SpotlightSkewY.AngleY;
            this.spotlightSkewTransformY.CenterX = factors.SpotlightSkewY.CenterX;
            this.spotlightSkewTransformY.CenterY = factors.SpotlightSkewY.CenterY;

            // The end icon also receives the position; the other controls take only translation
            // and scale.
            CallControlAnimationFactors icons = this.spotlightComponentAnimationFactors[position];
            this.endCallIcon.InitTransformations(icons.EndIconTranslateTransform.X, icons.EndIconTranslateTransform.Y, icons.EndIconScaleTransform.ScaleX, icons.EndIconScaleTransform.ScaleY, position);
            this.muteCallIcon.InitTransformations(icons.MuteIconTranslateTransform.X, icons.MuteIconTranslateTransform.Y, icons.MuteIconScaleTransform.ScaleX, icons.MuteIconScaleTransform.ScaleY);
            this.DialpadIcon.InitTransformations(icons.DialpadIconTranslateTransform.X, icons.DialpadIconTranslateTransform.Y, icons.DialpadIconScaleTransform.ScaleX, icons.DialpadIconScaleTransform.ScaleY);
            this.ConferenceIcon.InitTransformations(icons.ConfIconTranslateTransform.X, icons.ConfIconTranslateTransform.Y, icons.ConfIconScaleTransform.ScaleX, icons.ConfIconScaleTransform.ScaleY);
            this.AddParticipantIcon.InitTransformations(icons.AddParticipantTranslateTransform.X, icons.AddParticipantTranslateTransform.Y, icons.AddParticipantIconScaleTransform.ScaleX, icons.AddParticipantIconScaleTransform.ScaleY);
            this.holdCallIcon.InitTransformations(icons.HoldIconTranslateTransform.X, icons.HoldIconTranslateTransform.Y, icons.HoldIconScaleTransform.ScaleX, icons.HoldIconScaleTransform.ScaleY);
            this.VerticalStackLabelControl.InitTransformations(icons.SpotlightLabelsTranslateTransform.X, icons.SpotlightLabelsTranslateTransform.Y, icons.SpotlightLabelsScaleTransform.ScaleX, icons.SpotlightLabelsScaleTransform.ScaleY);

            // The carousel gets the same translation and scale as the spotlight canvas at this
            // position. Its model learns the parent position, which other spotlights read in
            // SpotlightDropHandler to find the session a drag came from.
            CarouselAnimationFactors carousel = this.carouselAnimationFactors[position];
            this.CarouselView.InitTransformations(carousel.CarouselTranslateTransform.X, carousel.CarouselTranslateTransform.Y, carousel.CarouselScaleTransform.ScaleX, carousel.CarouselScaleTransform.ScaleY);
            this.CarouselView.Model.ParentSpotlightPosition = position;

            this.AnchorDimensionAtPosition(position);

            // The main spotlight is lit fully; the side ones are dimmed and the one behind is hidden.
            this.SpotlightCanvas.Opacity = position == SpotlightPositionEnum.Main ? 1 : (position == SpotlightPositionEnum.Behind ? 0 : 0.7);
            // The anchor is hidden only at Behind, so at Left or Right the canvas shows at 0.7
            // while its anchor stays at 1.
            this.spotlightAnchor.Opacity = position == SpotlightPositionEnum.Behind ? 0 : 1;
            // Makes a spotlight that HideSpotlight collapsed visible again. The opacity set here
            // is a local value.
            this.Visibility = Visibility.Visible;
            this.Opacity = 1;
        }

        /// <summary>
        /// Gets the key frames that move the whole panel from one position to another.
        /// </summary>
        public List<Timeline> GetPanelTranslationKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            // from only decides whether the path goes through Behind. Start values come from the
            // transform's current state, not from the table.
            return this.GetTranslationKeyFrames(from, to, duration, this.panelTranslateTransformName, f => f.PanelTranslate);
        }

        /// <summary>
        /// Gets the key frames that move the spotlight and its base from one position to another.
        /// </summary>
        public List<Timeline> GetSpotlightTranslationKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            // The spotlight and its base get timelines of the same duration, so they arrive
            // together. Each GetTranslationKeyFrames call returns a new list, so extending it here
            // touches no shared list.
            List<Timeline> timelines = this.GetTranslationKeyFrames(from, to, duration, this.spotlightTranslateTransformName, f => f.SpotlightTranslate);
            timelines.AddRange(this.GetTranslationKeyFrames(from, to, duration, this.spotlightBaseTranslateTransformName, f => f.SpotlightBaseTranslate));
            return timelines;
        }

        /// <summary>
        /// Fades the whole spotlight out over the duration (milliseconds) and collapses it.
        /// </summary>
        public void HideSpotlight(double duration)
        {
            // Fades this control itself. The storyboard is separate from the component queue, so
            // it does not call DequeueWaitingRequest.
            Storyboard storyboard = new Storyboard();
            storyboard.Children.Add(this.animationUtil.GetFadeOutAnimation(duration, 0, this));
            // Collapsing waits for Completed so that the fade is seen; Collapsed also frees the
            // layout space.
            storyboard.Completed += (sender, e) => this.Visibility = Visibility.Collapsed;
            storyboard.Begin(this);
        }

        /// <summary>
        /// Drops the session and participants shown by this spotlight, so it can host another one.
        /// </summary>
        public void ResetAssociatedSessionAndParticipants()
        {
            // Emptying the queue and clearing the flag stops requests from the old session running
            // after the reset.
            this.StopSessionTimer();
            this.spotlightComponentAnimationQueuedRequests.Clear();
            this.isSpotlightComponentAnimationInProgress = false;
            this.SpotlightViewModel.ResetSpotlightViewModel();
        }

        #endregion

        #region Component animations

        /// <summary>
        /// Fades in the end, mute, dialpad and hold icons, and the conference icon on the BASIC variant.
        /// </summary>
        public void FadeInCallControls()
        {
            // One storyboard runs every call control fade at once, each lasting
            // COMPONENT_FADE_DURATION with no delay.
            this.RunComponentAnimation(this.GetCallControlFades(true));
        }

        /// <summary>
        /// Fades in the call controls and the carousel of participants.
        /// </summary>
        public void FadeInCallControlsAndParticipants()
        {
            // The carousel viewport fade joins the same storyboard, with the same duration and no
            // delay, so it moves in step with the icons.
            List<Timeline> timelines = this.GetCallControlFades(true);
            timelines.Add(this.CarouselView.Model.GetFadeInCarouselViewportAnimation(COMPONENT_FADE_DURATION, 0));
            this.RunComponentAnimation(timelines);
        }

        /// <summary>
        /// Fades in the call controls and the carousel, which shows the given participant.
        /// </summary>
        public void FadeInCallControlsAndParticipant(Uri participantUri, string firstName, string lastName)
        {
            // The participant values are only logged. The animation is the same as in
            // FadeInCallControlsAndParticipants.
            this.logger.Write(TraceEventType.Information, string.Format("SpotlightInstance - FadeInCallControlsAndParticipant - {0} {1} {2}", participantUri, firstName, lastName));
            this.FadeInCallControlsAndParticipants();
        }

        /// <summary>
        /// Mirrors FadeInCallControls with fade-out timelines for the same icons. Visibility is not
        /// changed.
        /// </summary>
        public void FadeOutCallControls()
        {
            this.RunComponentAnimation(this.GetCallControlFades(false));
        }

        public void FadeInEndIcon()
        {
            // Made visible before the fade starts; otherwise the rising opacity could not be seen.
            this.endCallIcon.Visibility = Visibility.Visible;
            this.RunComponentAnimation(new List<Timeline> { this.endCallIcon.GetFadeInAnimation(COMPONENT_FADE_DURATION, 0) });
        }

        public void FadeOutEndIcon()
        {
            this.RunComponentAnimation(new List<Timeline> { this.endCallIcon.GetFadeOutAnimation(COMPONENT_FADE_DURATION, 0) });
        }

        /// <summary>
        /// Fades in the end icon and makes the other call controls visible (their opacity is
        /// left as it is, so a later fade shows them).
        /// </summary>
        public void FadeInEndIconAndSetRestVisible()
        {
            // These controls become visible at whatever opacity they have, and only the end icon
            // is animated.
            this.muteCallIcon.Visibility = Visibility.Visible;
            this.DialpadIcon.Visibility = Visibility.Visible;
            this.holdCallIcon.Visibility = Visibility.Visible;
            this.ConferenceIcon.Visibility = Visibility.Visible;
            this.FadeInEndIcon();
        }

        public void FadeInAddParticipantIcon()
        {
            // Made visible first, as in FadeInEndIcon; FadeOutAddParticipantIcon leaves visibility
            // as it is.
            this.AddParticipantIcon.Visibility = Visibility.Visible;
            this.RunComponentAnimation(new List<Timeline> { this.AddParticipantIcon.GetFadeInAnimation(COMPONENT_FADE_DURATION, 0) });
        }

        public void FadeOutAddParticipantIcon()
        {
            this.RunComponentAnimation(new List<Timeline> { this.AddParticipantIcon.GetFadeOutAnimation(COMPONENT_FADE_DURATION, 0) });
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds new timelines on every call. On the BASIC variant it returns five (end, mute,
        /// dialpad, hold, conference); on any other variant it returns four. The add participant
        /// icon is never included.
        /// </summary>
        private List<Timeline> GetCallControlFades(bool fadeIn)
        {
            List<Timeline> timelines = new List<Timeline>();
            timelines.Add(fadeIn ? this.endCallIcon.GetFadeInAnimation(COMPONENT_FADE_DURATION, 0) : this.endCallIcon.GetFadeOutAnimation(COMPONENT_FADE_DURATION, 0));
            timelines.Add(fadeIn ? this.muteCallIcon.GetFadeInAnimation(COMPONENT_FADE_DURATION, 0) : this.muteCallIcon.GetFadeOutAnimation(COMPONENT_FADE_DURATION, 0));
            timelines.Add(fadeIn ? this.DialpadIcon.GetFadeInAnimation(COMPONENT_FADE_DURATION, 0) : this.DialpadIcon.GetFadeOutAnimation(COMPONENT_FADE_DURATION, 0));
            timelines.Add(fadeIn ? this.holdCallIcon.GetFadeInAnimation(COMPONENT_FADE_DURATION, 0) : this.holdCallIcon.GetFadeOutAnimation(COMPONENT_FADE_DURATION, 0));
            if (this.SpotlightViewModel.FlareVariant == ApplicationVariant.BASIC)
            {
                timelines.Add(fadeIn ? this.ConferenceIcon.GetFadeInAnimation(COMPONENT_FADE_DURATION, 0) : this.ConferenceIcon.GetFadeOutAnimation(COMPONENT_FADE_DURATION, 0));
            }
            return timelines;
        }

        /// <summary>
        /// Runs the timelines as one storyboard; when it completes the next queued component
        /// animation request runs.
        /// </summary>
        private void RunComponentAnimation(List<Timeline> timelines)
        {
            // Each call makes its own storyboard and starts it at once. Completed fires after the
            // longest child ends, and then DequeueWaitingRequest runs.
            Storyboard storyboard = new Storyboard();
            foreach (Timeline timeline in timelines)
            {
                storyboard.Children.Add(timeline);
            }
            // The handler is attached before Begin, so a storyboard that ends quickly still
            // reports completion.
            storyboard.Completed += (sender, e) => this.DequeueWaitingRequest();
            storyboard.Begin(this);
        }

        /// <summary>
        /// Translation key frames for one transform; Left and Right swap through Behind, as the
        /// other rotation helpers do.
        /// </summary>
        private List<Timeline> GetTranslationKeyFrames(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration, string transformName, Func<SpotlightAnimationFactors, TranslateTransform> select)
        {
            // For Left to Right with a duration of 600, the first timeline goes to Behind over 300
            // with no delay, and the second goes to Right over 300 after a delay of 300. Both aim
            // at the same name. Every other pair, including Left to Next, gets one timeline to the
            // target over the full duration.
            List<Timeline> timelines = new List<Timeline>();
            if ((SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Right == to) ||
                (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Left == to))
            {
                // select picks which translation of a table entry to use, so this one routine
                // serves the panel, the spotlight and the base.
                TranslateTransform through = select(this.rotationAnimationFactors[SpotlightPositionEnum.Behind]);
                TranslateTransform target = select(this.rotationAnimationFactors[to]);
                timelines.AddRange(this.animationUtil.GetTranslationAnimation(through.X, through.Y, duration * 0.5, 0, transformName));
                timelines.AddRange(this.animationUtil.GetTranslationAnimation(target.X, target.Y, duration * 0.5, duration * 0.5, transformName));
            }
            else
            {
                TranslateTransform target = select(this.rotationAnimationFactors[to]);
                timelines.AddRange(this.animationUtil.GetTranslationAnimation(target.X, target.Y, duration, 0, transformName));
            }
            return timelines;
        }

        /// <summary>
        /// Not marking e as handled lets the status event keep bubbling past this spotlight.
        /// </summary>
        private void CarouselStatusChangeHandler(object sender, RoutedEventArgs e)
        {
            // The participant count changed: the root panel refreshes the spotlights that depend on it.
            if (null != this.sessionGateway)
            {
                this.sessionGateway.PerformSpotlightUIAction(this, SpotlightActionEnum.PARTICIPANTS_UPDATED);
            }
        }

        /// <summary>
        /// The session is found by CurrentPosition, so that property must match the position the
        /// gateway keeps. With no gateway, no root data context, or no session there, the change is
        /// dropped.
        /// </summary>
        private void CarouselSelectionChangeHandler(object sender, RoutedEventArgs e)
        {
            if (null != this.sessionGateway && null != this.sessionGateway.RootPanelDataContext)
            {
                SpotlightSession session = this.sessionGateway.GetSpotlightSessionAtPosition(this.CurrentPosition);
                if (session != null)
                {
                    // Sends every currently selected participant, not only the one that changed.
                    this.sessionGateway.RootPanelDataContext.ProcessCarouselSelectionChangeNotify(session, this.CarouselView.Model.GetAllSelectedParticipants());
                }
            }
        }

        /// <summary>
        /// Passes this spotlight so the gateway knows which one the dialpad request came from.
        /// </summary>
        private void DialpadButtonClickHandler(object sender, RoutedEventArgs e)
        {
            if (null != this.sessionGateway)
            {
                this.sessionGateway.PerformSpotlightUIAction(this, SpotlightActionEnum.REQUEST_OPEN_VOICE_DIALPAD);
            }
        }

        /// <summary>
        /// Picks up this spotlight's call through the view model's pickup command.
        /// </summary>
        private void PickupCallButtonClickHandler(object sender, RoutedEventArgs e)
        {
            // Without a gateway nothing happens and the pickup affordance stays shown. Otherwise
            // it is cleared as soon as Execute returns.
            if (null != this.sessionGateway)
            {
                this.SpotlightViewModel.PickupCallCommand.Execute(this.sessionGateway.GetFlareSessionForSpotlight(this));
                this.SpotlightViewModel.CanShowCallPickup = false;
            }
        }

        private void SpotlightMouseEnterHandler(object sender, MouseEventArgs e)
        {
            this.RaiseCustomMouseEnterEvent();
        }

        private void SpotlightMouseLeaveHandler(object sender, MouseEventArgs e)
        {
            this.RaiseCustomMouseLeaveEvent();
        }

        private void SpotlightMouseLeftButtonUpHandler(object sender, MouseButtonEventArgs e)
        {
            // During a double click the first button-up has ClickCount 1 and raises CustomClick.
            // The second has ClickCount 2 and raises CustomDoubleClick.
            if (e.ClickCount > 1)
            {
                this.RaiseCustomDoubleClickEvent();
            }
            else
            {
                this.RaiseCustomClickEvent();
            }
        }

        /// <summary>
        /// A participant dragged from another spotlight's carousel is merged into, transferred to
        /// or joined with the session of this spotlight: onto the main spotlight it is merged
        /// into the session (a conference if needed); onto a side spotlight the dragged session
        /// is transferred to it (left) or joined with it (right).
        /// </summary>
        private void SpotlightDropHandler(object sender, DragEventArgs e)
        {
            // The drop is ignored unless the data passes IsDragDataValid and a gateway exists.
            DataObject dragData = e.Data as DataObject;
            if (!this.IsDragDataValid(dragData) || null == this.sessionGateway)
            {
                return;
            }

            CarouselDragData carouselData = null;
            // Checks each format in turn and keeps the first payload that is a CarouselDragData;
            // the format name itself does not matter.
            foreach (string format in dragData.GetFormats())
            {
                carouselData = dragData.GetData(format) as CarouselDragData;
                if (carouselData != null)
                {
                    break;
                }
            }

            // A drop from this spotlight's own carousel is ignored, as is a drop with no carousel
            // payload.
            if (carouselData == null || carouselData.Model == this.CarouselView.Model)
            {
                return;
            }

            // The target is this spotlight's session. The source is the session of the spotlight
            // at the dragged carousel's parent position. If either is missing, the drop stays
            // unhandled.
            IFlareSession toSession = this.sessionGateway.GetFlareSessionForSpotlight(this);
            SpotlightSession fromSpotlight = this.sessionGateway.GetSpotlightSessionAtPosition(carouselData.Model.ParentSpotlightPosition);
            IFlareSession fromSession = fromSpotlight == null ? null : fromSpotlight.NetworkSession;
            if (toSession == null || fromSession == null)
            {
                return;
            }

            // Prefers the single Node, then the first of DataNodes, and passes null on when both
            // are absent.
            DataNode node = carouselData.Node ?? (carouselData.DataNodes != null && carouselData.DataNodes.Count > 0 ? carouselData.DataNodes[0] : null);
            SpotlightActionEnum action;
            // Main picks merge when the target session is an IAacConference and join otherwise.
            // Left picks transfer. Every other position (Right, Behind, Next) falls to join from
            // the right spotlight.
            switch (this.CurrentPosition)
            {
                case SpotlightPositionEnum.Main:
                    action = toSession is IAacConference ? SpotlightActionEnum.MERGE_SESSION_WITH_CONF : SpotlightActionEnum.JOIN_SESSION_FROM_MAIN_SPOTLIGHT;
                    break;
                case SpotlightPositionEnum.Left:
                    action = SpotlightActionEnum.TRANSFER_SESSION_FROM_LEFT_SPOTLIGHT;
                    break;
                default:
                    action = SpotlightActionEnum.JOIN_SESSION_FROM_RIGHT_SPOTLIGHT;
                    break;
            }

            this.logger.Write(TraceEventType.Information, string.Format("SpotlightInstance - drop at position={0} action={1}", this.CurrentPosition, action));
            this.sessionGateway.PerformSpotlightMergeAction(fromSession, toSession, node, action);
            // Marked handled only when an action was sent to the gateway.
            e.Handled = true;
        }

        #endregion

        #region Animation factors per position

        /// <summary>
        /// Static, because it reads only constants, apart from Behind, which is derived from Left
        /// and Right. Right and Next share one object.
        /// </summary>
        private static Dictionary<SpotlightPositionEnum, SpotlightAnimationFactors> CreateRotationAnimationFactors()
        {
            // Arguments go in a fixed order: panel, spotlight and base translations, spotlight and
            // base scales, then the angles and centres of the two skews.
            var main = new SpotlightAnimationFactors(
                SpotlightAnimationFactors.MAIN_PANEL_TRANSLATE_X, SpotlightAnimationFactors.MAIN_PANEL_TRANSLATE_Y,
                SpotlightAnimationFactors.MAIN_SPOTLIGHT_TRANSLATE_X, SpotlightAnimationFactors.MAIN_SPOTLIGHT_TRANSLATE_Y,
                SpotlightAnimationFactors.MAIN_SPOTLIGHT_BASE_TRANSLATE_X, SpotlightAnimationFactors.MAIN_SPOTLIGHT_BASE_TRANSLATE_Y,
                SpotlightAnimationFactors.MAIN_SPOTLIGHT_SCALE_X, SpotlightAnimationFactors.MAIN_SPOTLIGHT_SCALE_Y,
                SpotlightAnimationFactors.MAIN_SPOTLIGHT_BASE_SCALE_X, SpotlightAnimationFactors.MAIN_SPOTLIGHT_BASE_SCALE_Y,
                SpotlightAnimationFactors.MAIN_SPOTLIGHT_SKEW_XX, SpotlightAnimationFactors.MAIN_SPOTLIGHT_SKEW_XY,
                SpotlightAnimationFactors.MAIN_SPOTLIGHT_SKEW_X_ORIGIN_X, SpotlightAnimationFactors.MAIN_SPOTLIGHT_SKEW_X_ORIGIN_Y,
                SpotlightAnimationFactors.MAIN_SPOTLIGHT_SKEW_YX, SpotlightAnimationFactors.MAIN_SPOTLIGHT_SKEW_YY,
                SpotlightAnimationFactors.MAIN_SPOTLIGHT_SKEW_Y_ORIGIN_X, SpotlightAnimationFactors.MAIN_SPOTLIGHT_SKEW_Y_ORIGIN_Y);
            var right = new SpotlightAnimationFactors(
                SpotlightAnimationFactors.RIGHT_PANEL_TRANSLATE_X, SpotlightAnimationFactors.RIGHT_PANEL_TRANSLATE_Y,
                SpotlightAnimationFactors.RIGHT_SPOTLIGHT_TRANSLATE_X, SpotlightAnimationFactors.RIGHT_SPOTLIGHT_TRANSLATE_Y,
                SpotlightAnimationFactors.RIGHT_SPOTLIGHT_BASE_TRANSLATE_X, SpotlightAnimationFactors.RIGHT_SPOTLIGHT_BASE_TRANSLATE_Y,
                SpotlightAnimationFactors.RIGHT_SPOTLIGHT_SCALE_X, SpotlightAnimationFactors.RIGHT_SPOTLIGHT_SCALE_Y,
                SpotlightAnimationFactors.RIGHT_SPOTLIGHT_BASE_SCALE_X, SpotlightAnimationFactors.RIGHT_SPOTLIGHT_BASE_SCALE_Y,
                SpotlightAnimationFactors.RIGHT_SPOTLIGHT_SKEW_XX, SpotlightAnimationFactors.RIGHT_SPOTLIGHT_SKEW_XY,
                SpotlightAnimationFactors.RIGHT_SPOTLIGHT_SKEW_X_ORIGIN_X, SpotlightAnimationFactors.RIGHT_SPOTLIGHT_SKEW_X_ORIGIN_Y,
                SpotlightAnimationFactors.RIGHT_SPOTLIGHT_SKEW_YX, SpotlightAnimationFactors.RIGHT_SPOTLIGHT_SKEW_YY,
                SpotlightAnimationFactors.RIGHT_SPOTLIGHT_SKEW_Y_ORIGIN_X, SpotlightAnimationFactors.RIGHT_SPOTLIGHT_SKEW_Y_ORIGIN_Y);
            var left = new SpotlightAnimationFactors(
                SpotlightAnimationFactors.LEFT_PANEL_TRANSLATE_X, SpotlightAnimationFactors.LEFT_PANEL_TRANSLATE_Y,
                SpotlightAnimationFactors.LEFT_SPOTLIGHT_TRANSLATE_X, SpotlightAnimationFactors.LEFT_SPOTLIGHT_TRANSLATE_Y,
                SpotlightAnimationFactors.LEFT_SPOTLIGHT_BASE_TRANSLATE_X, SpotlightAnimationFactors.LEFT_SPOTLIGHT_BASE_TRANSLATE_Y,
                SpotlightAnimationFactors.LEFT_SPOTLIGHT_SCALE_X, SpotlightAnimationFactors.LEFT_SPOTLIGHT_SCALE_Y,
                SpotlightAnimationFactors.LEFT_SPOTLIGHT_BASE_SCALE_X, SpotlightAnimationFactors.LEFT_SPOTLIGHT_BASE_SCALE_Y,
                SpotlightAnimationFactors.LEFT_SPOTLIGHT_SKEW_XX, SpotlightAnimationFactors.LEFT_SPOTLIGHT_SKEW_XY,
                SpotlightAnimationFactors.LEFT_SPOTLIGHT_SKEW_X_ORIGIN_X, SpotlightAnimationFactors.LEFT_SPOTLIGHT_SKEW_X_ORIGIN_Y,
                SpotlightAnimationFactors.LEFT_SPOTLIGHT_SKEW_YX, SpotlightAnimationFactors.LEFT_SPOTLIGHT_SKEW_YY,
                SpotlightAnimationFactors.LEFT_SPOTLIGHT_SKEW_Y_ORIGIN_X, SpotlightAnimationFactors.LEFT_SPOTLIGHT_SKEW_Y_ORIGIN_Y);
            // Behind lies midway between the side positions, at half their size and untilted.
            var behind = new SpotlightAnimationFactors(
                (left.PanelTranslate.X + right.PanelTranslate.X) / 2, (left.PanelTranslate.Y + right.PanelTranslate.Y) / 2,
                (left.SpotlightTranslate.X + right.SpotlightTranslate.X) / 2, (left.SpotlightTranslate.Y + right.SpotlightTranslate.Y) / 2,
                (left.SpotlightBaseTranslate.X + right.SpotlightBaseTranslate.X) / 2, (left.SpotlightBaseTranslate.Y + right.SpotlightBaseTranslate.Y) / 2,
                right.SpotlighScale.ScaleX / 2, right.SpotlighScale.ScaleY / 2,
                right.SpotlighBaseScale.ScaleX / 2, right.SpotlighBaseScale.ScaleY / 2,
                0, 0, 0, 0, 0, 0, 0, 0);

            // Next is where a new spotlight enters, the right side position.
            return new Dictionary<SpotlightPositionEnum, SpotlightAnimationFactors>
            {
                { SpotlightPositionEnum.Main, main },
                { SpotlightPositionEnum.Right, right },
                { SpotlightPositionEnum.Left, left },
                { SpotlightPositionEnum.Behind, behind },
                { SpotlightPositionEnum.Next, right },
            };
        }

        /// <summary>
        /// Each entry holds both the extended and contracted anchor values for one position. All
        /// three built entries use the same argument order.
        /// </summary>
        private static Dictionary<SpotlightPositionEnum, SpotlightAnchorAnimationFactors> CreateAnchorAnimationFactors()
        {
            var main = new SpotlightAnchorAnimationFactors(
                SpotlightAnchorAnimationFactors.MAIN_EXTENDED_TRANSLATE_X, SpotlightAnchorAnimationFactors.MAIN_EXTENDED_TRANSLATE_Y,
                SpotlightAnchorAnimationFactors.MAIN_CONTRACTED_TRANSLATE_X, SpotlightAnchorAnimationFactors.MAIN_CONTRACTED_TRANSLATE_Y,
                SpotlightAnchorAnimationFactors.MAIN_EXTENDED_ROOT_WIDTH, SpotlightAnchorAnimationFactors.MAIN_CONTRACTED_ROOT_WIDTH,
                SpotlightAnchorAnimationFactors.MAIN_EXTENDED_OUTER_BG_WIDTH, SpotlightAnchorAnimationFactors.MAIN_CONTRACTED_OUTER_BG_WIDTH,
                SpotlightAnchorAnimationFactors.MAIN_EXTENDED_INNER_BG_WIDTH, SpotlightAnchorAnimationFactors.MAIN_CONTRACTED_INNER_BG_WIDTH,
                SpotlightAnchorAnimationFactors.MAIN_EXTENDED_ACTIVE_INDICATOR_WIDTH, SpotlightAnchorAnimationFactors.MAIN_CONTRACTED_ACTIVE_INDICATOR_WIDTH,
                SpotlightAnchorAnimationFactors.MAIN_EXTENDED_OUTER_GRDNT_WIDTH, SpotlightAnchorAnimationFactors.MAIN_CONTRACTED_OUTER_GRDNT_WIDTH,
                SpotlightAnchorAnimationFactors.MAIN_EXTENDED_INNER_GRDNT_WIDTH, SpotlightAnchorAnimationFactors.MAIN_CONTRACTED_INNER_GRDNT_WIDTH,
                SpotlightAnchorAnimationFactors.MAIN_EXTENDED_TEXT_TRANSLATE_X, SpotlightAnchorAnimationFactors.MAIN_SUPER_EXTENDED_TEXT_TRANSLATE_X,
                SpotlightAnchorAnimationFactors.MAIN_CONTRACTED_TEXT_TRANSLATE_X,
                SpotlightAnchorAnimationFactors.MAIN_EXTENDED_TEXT_WIDTH, SpotlightAnchorAnimationFactors.MAIN_CONTRACTED_TEXT_WIDTH);
            var right = new SpotlightAnchorAnimationFactors(
                SpotlightAnchorAnimationFactors.RIGHT_EXTENDED_TRANSLATE_X, SpotlightAnchorAnimationFactors.RIGHT_EXTENDED_TRANSLATE_Y,
                SpotlightAnchorAnimationFactors.RIGHT_CONTRACTED_TRANSLATE_X, SpotlightAnchorAnimationFactors.RIGHT_CONTRACTED_TRANSLATE_Y,
                SpotlightAnchorAnimationFactors.RIGHT_EXTENDED_ROOT_WIDTH, SpotlightAnchorAnimationFactors.RIGHT_CONTRACTED_ROOT_WIDTH,
                SpotlightAnchorAnimationFactors.RIGHT_EXTENDED_OUTER_BG_WIDTH, SpotlightAnchorAnimationFactors.RIGHT_CONTRACTED_OUTER_BG_WIDTH,
                SpotlightAnchorAnimationFactors.RIGHT_EXTENDED_INNER_BG_WIDTH, SpotlightAnchorAnimationFactors.RIGHT_CONTRACTED_INNER_BG_WIDTH,
                SpotlightAnchorAnimationFactors.RIGHT_EXTENDED_ACTIVE_INDICATOR_WIDTH, SpotlightAnchorAnimationFactors.RIGHT_CONTRACTED_ACTIVE_INDICATOR_WIDTH,
                SpotlightAnchorAnimationFactors.RIGHT_EXTENDED_OUTER_GRDNT_WIDTH, SpotlightAnchorAnimationFactors.RIGHT_CONTRACTED_OUTER_GRDNT_WIDTH,
                SpotlightAnchorAnimationFactors.RIGHT_EXTENDED_INNER_GRDNT_WIDTH, SpotlightAnchorAnimationFactors.RIGHT_CONTRACTED_INNER_GRDNT_WIDTH,
                SpotlightAnchorAnimationFactors.RIGHT_EXTENDED_TEXT_TRANSLATE_X, SpotlightAnchorAnimationFactors.RIGHT_SUPER_EXTENDED_TEXT_TRANSLATE_X,
                SpotlightAnchorAnimationFactors.RIGHT_CONTRACTED_TEXT_TRANSLATE_X,
                SpotlightAnchorAnimationFactors.RIGHT_EXTENDED_TEXT_WIDTH, SpotlightAnchorAnimationFactors.RIGHT_CONTRACTED_TEXT_WIDTH);
            var left = new SpotlightAnchorAnimationFactors(
                SpotlightAnchorAnimationFactors.LEFT_EXTENDED_TRANSLATE_X, SpotlightAnchorAnimationFactors.LEFT_EXTENDED_TRANSLATE_Y,
                SpotlightAnchorAnimationFactors.LEFT_CONTRACTED_TRANSLATE_X, SpotlightAnchorAnimationFactors.LEFT_CONTRACTED_TRANSLATE_Y,
                SpotlightAnchorAnimationFactors.LEFT_EXTENDED_ROOT_WIDTH, SpotlightAnchorAnimationFactors.LEFT_CONTRACTED_ROOT_WIDTH,
                SpotlightAnchorAnimationFactors.LEFT_EXTENDED_OUTER_BG_WIDTH, SpotlightAnchorAnimationFactors.LEFT_CONTRACTED_OUTER_BG_WIDTH,
                SpotlightAnchorAnimationFactors.LEFT_EXTENDED_INNER_BG_WIDTH, SpotlightAnchorAnimationFactors.LEFT_CONTRACTED_INNER_BG_WIDTH,
                SpotlightAnchorAnimationFactors.LEFT_EXTENDED_ACTIVE_INDICATOR_WIDTH, SpotlightAnchorAnimationFactors.LEFT_CONTRACTED_ACTIVE_INDICATOR_WIDTH,
                SpotlightAnchorAnimationFactors.LEFT_EXTENDED_OUTER_GRDNT_WIDTH, SpotlightAnchorAnimationFactors.LEFT_CONTRACTED_OUTER_GRDNT_WIDTH,
                SpotlightAnchorAnimationFactors.LEFT_EXTENDED_INNER_GRDNT_WIDTH, SpotlightAnchorAnimationFactors.LEFT_CONTRACTED_INNER_GRDNT_WIDTH,
                SpotlightAnchorAnimationFactors.LEFT_EXTENDED_TEXT_TRANSLATE_X, SpotlightAnchorAnimationFactors.LEFT_SUPER_EXTENDED_TEXT_TRANSLATE_X,
                SpotlightAnchorAnimationFactors.LEFT_CONTRACTED_TEXT_TRANSLATE_X,
                SpotlightAnchorAnimationFactors.LEFT_EXTENDED_TEXT_WIDTH, SpotlightAnchorAnimationFactors.LEFT_CONTRACTED_TEXT_WIDTH);

            // The anchor is faded out behind, so it keeps the side dimensions there.
            return new Dictionary<SpotlightPositionEnum, SpotlightAnchorAnimationFactors>
            {
                { SpotlightPositionEnum.Main, main },
                { SpotlightPositionEnum.Right, right },
                { SpotlightPositionEnum.Left, left },
                { SpotlightPositionEnum.Behind, right },
                { SpotlightPositionEnum.Next, right },
            };
        }

        /// <summary>
        /// Behind and Next reuse Right, so PositionInit at Behind places the icons as it does at
        /// Right.
        /// </summary>
        private static Dictionary<SpotlightPositionEnum, CallControlAnimationFactors> CreateCallControlAnimationFactors()
        {
            // For the end, mute, dialpad, conference, add participant, hold and label controls in
            // turn, the arguments give initial translations, then final translations, then scales.
            var main = new CallControlAnimationFactors(
                CallControlAnimationFactors.MainEndIconInitTranslateX, CallControlAnimationFactors.MainEndIconInitTranslateY,
                CallControlAnimationFactors.MainMuteIconInitTranslateX, CallControlAnimationFactors.MainMuteIconInitTranslateY,
                CallControlAnimationFactors.MainDialpadIconInitTranslateX, CallControlAnimationFactors.MainDialpadIconInitTranslateY,
                CallControlAnimationFactors.MainConferenceIconInitTranslateX, CallControlAnimationFactors.MainConferenceIconInitTranslateY,
                CallControlAnimationFactors.MainAddParticipantIconInitTranslateX, CallControlAnimationFactors.MainAddParticipantIconInitTranslateY,
                CallControlAnimationFactors.MainHoldIconInitTranslateX, CallControlAnimationFactors.MainHoldIconInitTranslateY,
                CallControlAnimationFactors.MainSpotlightLabelsInitTranslateX, CallControlAnimationFactors.MainSpotlightLabelsInitTranslateY,
                CallControlAnimationFactors.MainEndIconTranslateX, CallControlAnimationFactors.MainEndIconTranslateY,
                CallControlAnimationFactors.MainMuteIconTranslateX, CallControlAnimationFactors.MainMuteIconTranslateY,
                CallControlAnimationFactors.MainDialpadIconTranslateX, CallControlAnimationFactors.MainDialpadIconTranslateY,
                CallControlAnimationFactors.MainConferenceIconTranslateX, CallControlAnimationFactors.MainConferenceIconTranslateY,
                CallControlAnimationFactors.MainAddParticipantIconTranslateX, CallControlAnimationFactors.MainAddParticipantIconTranslateY,
                CallControlAnimationFactors.MainHoldIconTranslateX, CallControlAnimationFactors.MainHoldIconTranslateY,
                CallControlAnimationFactors.MainSpotlightLabelsTranslateX, CallControlAnimationFactors.MainSpotlightLabelsTranslateY,
                CallControlAnimationFactors.MainEndIconScaleX, CallControlAnimationFactors.MainEndIconScaleY,
                CallControlAnimationFactors.MainMuteIconScaleX, CallControlAnimationFactors.MainMuteIconScaleY,
                CallControlAnimationFactors.MainDialpadIconScaleX, CallControlAnimationFactors.MainDialpadIconScaleY,
                CallControlAnimationFactors.MainConferenceIconScaleX, CallControlAnimationFactors.MainConferenceIconScaleY,
                CallControlAnimationFactors.MainAddParticipantIconScaleX, CallControlAnimationFactors.MainAddParticipantIconScaleY,
                CallControlAnimationFactors.MainHoldIconScaleX, CallControlAnimationFactors.MainHoldIconScaleY,
                CallControlAnimationFactors.MainSpotlightLabelsScaleX, CallControlAnimationFactors.MainSpotlightLabelsScaleY);
            var right = new CallControlAnimationFactors(
                CallControlAnimationFactors.RightEndIconInitTranslateX, CallControlAnimationFactors.RightEndIconInitTranslateY,
                CallControlAnimationFactors.RightMuteIconInitTranslateX, CallControlAnimationFactors.RightMuteIconInitTranslateY,
                CallControlAnimationFactors.RightDialpadIconInitTranslateX, CallControlAnimationFactors.RightDialpadIconInitTranslateY,
                CallControlAnimationFactors.RightConferenceIconInitTranslateX, CallControlAnimationFactors.RightConferenceIconInitTranslateY,
                CallControlAnimationFactors.RightAddParticipantIconInitTranslateX, CallControlAnimationFactors.RightAddParticipantIconInitTranslateY,
                CallControlAnimationFactors.RightHoldIconInitTranslateX, CallControlAnimationFactors.RightHoldIconInitTranslateY,
                CallControlAnimationFactors.RightSpotlightLabelsInitTranslateX, CallControlAnimationFactors.RightSpotlightLabelsInitTranslateY,
                CallControlAnimationFactors.RightEndIconTranslateX, CallControlAnimationFactors.RightEndIconTranslateY,
                CallControlAnimationFactors.RightMuteIconTranslateX, CallControlAnimationFactors.RightMuteIconTranslateY,
                CallControlAnimationFactors.RightDialpadIconTranslateX, CallControlAnimationFactors.RightDialpadIconTranslateY,
                CallControlAnimationFactors.RightConferenceIconTranslateX, CallControlAnimationFactors.RightConferenceIconTranslateY,
                CallControlAnimationFactors.RightAddParticipantIconTranslateX, CallControlAnimationFactors.RightAddParticipantIconTranslateY,
                CallControlAnimationFactors.RightHoldIconTranslateX, CallControlAnimationFactors.RightHoldIconTranslateY,
                CallControlAnimationFactors.RightSpotlightLabelsTranslateX, CallControlAnimationFactors.RightSpotlightLabelsTranslateY,
                CallControlAnimationFactors.RightEndIconScaleX, CallControlAnimationFactors.RightEndIconScaleY,
                CallControlAnimationFactors.RightMuteIconScaleX, CallControlAnimationFactors.RightMuteIconScaleY,
                CallControlAnimationFactors.RightDialpadIconScaleX, CallControlAnimationFactors.RightDialpadIconScaleY,
                CallControlAnimationFactors.RightConferenceIconScaleX, CallControlAnimationFactors.RightConferenceIconScaleY,
                CallControlAnimationFactors.RightAddParticipantIconScaleX, CallControlAnimationFactors.RightAddParticipantIconScaleY,
                CallControlAnimationFactors.RightHoldIconScaleX, CallControlAnimationFactors.RightHoldIconScaleY,
                CallControlAnimationFactors.RightSpotlightLabelsScaleX, CallControlAnimationFactors.RightSpotlightLabelsScaleY);
            var left = new CallControlAnimationFactors(
                CallControlAnimationFactors.LeftEndIconInitTranslateX, CallControlAnimationFactors.LeftEndIconInitTranslateY,
                CallControlAnimationFactors.LeftMuteIconInitTranslateX, CallControlAnimationFactors.LeftMuteIconInitTranslateY,
                CallControlAnimationFactors.LeftDialpadIconInitTranslateX, CallControlAnimationFactors.LeftDialpadIconInitTranslateY,
                CallControlAnimationFactors.LeftConferenceIconInitTranslateX, CallControlAnimationFactors.LeftConferenceIconInitTranslateY,
                CallControlAnimationFactors.LeftAddParticipantIconInitTranslateX, CallControlAnimationFactors.LeftAddParticipantIconInitTranslateY,
                CallControlAnimationFactors.LeftHoldIconInitTranslateX, CallControlAnimationFactors.LeftHoldIconInitTranslateY,
                CallControlAnimationFactors.LeftSpotlightLabelsInitTranslateX, CallControlAnimationFactors.LeftSpotlightLabelsInitTranslateY,
                CallControlAnimationFactors.LeftEndIconTranslateX, CallControlAnimationFactors.LeftEndIconTranslateY,
                CallControlAnimationFactors.LeftMuteIconTranslateX, CallControlAnimationFactors.LeftMuteIconTranslateY,
                CallControlAnimationFactors.LeftDialpadIconTranslateX, CallControlAnimationFactors.LeftDialpadIconTranslateY,
                CallControlAnimationFactors.LeftConferenceIconTranslateX, CallControlAnimationFactors.LeftConferenceIconTranslateY,
                CallControlAnimationFactors.LeftAddParticipantIconTranslateX, CallControlAnimationFactors.LeftAddParticipantIconTranslateY,
                CallControlAnimationFactors.LeftHoldIconTranslateX, CallControlAnimationFactors.LeftHoldIconTranslateY,
                CallControlAnimationFactors.LeftSpotlightLabelsTranslateX, CallControlAnimationFactors.LeftSpotlightLabelsTranslateY,
                CallControlAnimationFactors.LeftEndIconScaleX, CallControlAnimationFactors.LeftEndIconScaleY,
                CallControlAnimationFactors.LeftMuteIconScaleX, CallControlAnimationFactors.LeftMuteIconScaleY,
                CallControlAnimationFactors.LeftDialpadIconScaleX, CallControlAnimationFactors.LeftDialpadIconScaleY,
                CallControlAnimationFactors.LeftConferenceIconScaleX, CallControlAnimationFactors.LeftConferenceIconScaleY,
                CallControlAnimationFactors.LeftAddParticipantIconScaleX, CallControlAnimationFactors.LeftAddParticipantIconScaleY,
                CallControlAnimationFactors.LeftHoldIconScaleX, CallControlAnimationFactors.LeftHoldIconScaleY,
                CallControlAnimationFactors.LeftSpotlightLabelsScaleX, CallControlAnimationFactors.LeftSpotlightLabelsScaleY);

            return new Dictionary<SpotlightPositionEnum, CallControlAnimationFactors>
            {
                { SpotlightPositionEnum.Main, main },
                { SpotlightPositionEnum.Right, right },
                { SpotlightPositionEnum.Left, left },
                { SpotlightPositionEnum.Behind, right },
                { SpotlightPositionEnum.Next, right },
            };
        }

        /// <summary>
        /// Not static, because it reads this.rotationAnimationFactors and follows its five keys, so
        /// both tables always hold the same positions.
        /// </summary>
        private Dictionary<SpotlightPositionEnum, CarouselAnimationFactors> CreateCarouselAnimationFactors()
        {
            // The carousel follows the spotlight it sits in.
            var factors = new Dictionary<SpotlightPositionEnum, CarouselAnimationFactors>();
            foreach (KeyValuePair<SpotlightPositionEnum, SpotlightAnimationFactors> entry in this.rotationAnimationFactors)
            {
                // Copies only the spotlight translation and scale. For Behind that means the
                // midpoint offsets and half of Right's scale, so the carousel shrinks with its
                // spotlight.
                factors.Add(entry.Key, new CarouselAnimationFactors(entry.Value.SpotlightTranslate.X, entry.Value.SpotlightTranslate.Y, entry.Value.SpotlighScale.ScaleX, entry.Value.SpotlighScale.ScaleY));
            }
            return factors;
        }

        #endregion
    }

    /// <summary>
    /// Where the carousel of a spotlight sits, and its size, at one spotlight position.
    /// </summary>
    public class CarouselAnimationFactors
    {
        /// <summary>
        /// Wraps the four numbers in new transform objects, so PositionInit can read X, Y, ScaleX
        /// and ScaleY from them.
        /// </summary>
        public CarouselAnimationFactors(double tx, double ty, double scX, double scY)
        {
            this.CarouselTranslateTransform = new TranslateTransform(tx, ty);
            this.CarouselScaleTransform = new ScaleTransform(scX, scY);
        }

        public TranslateTransform CarouselTranslateTransform { get; private set; }

        public ScaleTransform CarouselScaleTransform { get; private set; }
    }
}
