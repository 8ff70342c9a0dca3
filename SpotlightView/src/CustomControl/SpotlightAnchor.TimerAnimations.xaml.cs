/*
 * Drives a small animated call-timer badge: each timer operation (ready, start, start hidden,
 * stop, hold, mute, restore) sets a state value and plays one storyboard that resizes, slides and
 * cross-fades the badge's parts. Callers go through QueueTimerOperation, which runs an operation
 * at once when nothing is animating and queues it otherwise. Each storyboard's Completed handler,
 * or the operation itself when it has nothing to animate, calls AnimateQueuedRequest to start the
 * next queued operation or clear the busy flag. Setting CallTime schedules a text refresh on the
 * dispatcher, and that refresh also switches to or from the extended states and nudges the text
 * when the time crosses one hour. SetAnimationNameScopeObject must run before any storyboard
 * begins, because storyboards resolve the two translate transforms by name in that object's scope.
 */
namespace SpotlightView.CustomControl
{
    using SpotlightView.CustomControl.Spotlight.ViewModel;
    using SpotlightView.Utility;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    public partial class SpotlightAnchor : UserControl
    {
        /// <summary>
        /// Current visual state, read by every operation's guard; before the constructor sets
        /// PLUS_STATE it holds the enum default READY_FOR_TIMER_STATE (value 0).
        /// </summary>
        SpotlightAnchorStateEnum state;
        /// <summary>
        /// Boxed OperationTypeEnum values waiting for the running animation to finish, taken in
        /// FIFO order by DeQueueTimerOperation.
        /// </summary>
        Queue queuedRequests;
        /// <summary>
        /// True from the moment an operation starts until AnimateQueuedRequest finds the queue
        /// empty, so QueueTimerOperation queues requests instead of running them while a chain of
        /// operations is under way.
        /// </summary>
        bool isAnimationInProgress = false;
        /// <summary>
        /// Backing value for CallTime; the dispatched text refresh reads it when it runs, so that
        /// refresh uses the most recent value.
        /// </summary>
        TimeSpan callTime;
        /// <summary>
        /// Element whose name scope holds the registered transform names; it is also the object
        /// every storyboard here is begun against.
        /// </summary>
        FrameworkElement animationNameScopeObj;
        /// <summary>
        /// translateTransform moves the whole control (it sits in transformGrp);
        /// textTranslateTransform moves only TimerTextBlock horizontally.
        /// </summary>
        TranslateTransform translateTransform, textTranslateTransform;
        /// <summary>
        /// Render transform group of the control itself; it holds translateTransform.
        /// </summary>
        TransformGroup transformGrp;
        /// <summary>
        /// Per-instance names under which the two transforms are registered, so storyboards can
        /// target them through SetTargetName.
        /// </summary>
        readonly String translateTransformName, textTranslateTransformName;
        /// <summary>
        /// Helper used only to stop the running clocks on the named transforms in
        /// StopRenderTransformAnimations.
        /// </summary>
        readonly AnimationUtil animationUtil;
        private SpotlightAnchorViewModel spotlightAnchorViewModel;
        /// <summary>
        /// Holds each storyboard Completed handler from when it is attached until it runs and
        /// removes itself.
        /// </summary>
        readonly List<EventHandler> animationCompletedEventHandlers;
        /// <summary>
        /// spotlightAnchorStoryboard is the storyboard of the current queued operation;
        /// widthAnimationStoryboard carries only the hour expand/contract nudge, which runs outside
        /// the queue.
        /// </summary>
        Storyboard spotlightAnchorStoryboard,
            widthAnimationStoryboard;
        /// <summary>
        /// Length in milliseconds of every operation's animation (250); being static, it is shared
        /// by all instances.
        /// </summary>
        static Int64 AnimationDurationInMilliseconds = 250;

        /// <summary>
        /// Elapsed call time shown in TimerTextBlock; it can be set from any thread because the
        /// display update is marshalled to the dispatcher.
        /// </summary>
        public TimeSpan CallTime
        {
            get { return callTime; }
            // Stores first and then posts the refresh asynchronously, so the text, and any state
            // change made by GenerateTimerString, appear only after the dispatcher runs the
            // action.
            set
            {
                callTime = value;
                // The lambda reads the callTime field when it runs rather than capturing value, so
                // two quick sets both end up showing the later time.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    TimerTextBlock.Text = GenerateTimerString(callTime);
                }), System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        /// <summary>
        /// Reports whether an operation has moved the badge past the plus and ready looks; any
        /// hold, mute or extended state counts as started.
        /// </summary>
        private bool IsTimerStarted
        {
            get
            {
                // Only PLUS_STATE and READY_FOR_TIMER_STATE count as not started.
                return SpotlightAnchorState != SpotlightAnchorStateEnum.PLUS_STATE
                    && SpotlightAnchorState != SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE;
            }
        }

        /// <summary>
        /// Chains to the private constructor first, so the view model and DataContext are in place
        /// before the XAML is loaded and wired.
        /// </summary>
        public SpotlightAnchor()
            : this(new SpotlightAnchorViewModel())
        {
            InitializeComponent();

            // The synchronized wrapper locks each single Enqueue, Dequeue and Count call.
            queuedRequests = Queue.Synchronized(new Queue());

            transformGrp = new TransformGroup();
            // The instance hash code is appended so separate anchors registering in the same name
            // scope usually get different names.
            translateTransformName = string.Format("TT_SpotlightAnchorAnimation{0}", this.GetHashCode());
            textTranslateTransformName = string.Format("TT_TextAnchorAnimation{0}", this.GetHashCode());

            // The control starts untranslated; the text starts shifted 2.5 left, the same X that
            // the start and contract animations return it to.
            translateTransform = new TranslateTransform(0, 0);
            textTranslateTransform = new TranslateTransform(-2.5, 0);

            transformGrp.Children.Add(translateTransform);
            // Only translateTransform goes into the group; the text transform is set straight on
            // TimerTextBlock so the text can slide independently of the whole control.
            this.RenderTransform = transformGrp;
            TimerTextBlock.RenderTransform = textTranslateTransform;
            animationCompletedEventHandlers = new List<EventHandler>();
            spotlightAnchorStoryboard = new Storyboard();
            widthAnimationStoryboard = new Storyboard();

            // InitUI sets CallTime to zero, which posts the first "00:00" refresh; that refresh
            // runs later, after the state below is already PLUS_STATE.
            InitUI();
            // Puts the badge in its idle plus look, the state StartTimer requires.
            SpotlightAnchorState = SpotlightAnchorStateEnum.PLUS_STATE;
            animationUtil = new AnimationUtil();
        }
        /// <summary>
        /// Whether the timer text is currently meant to be visible; GenerateTimerString only plays
        /// the hour expansion nudge when this is true.
        /// </summary>
        private bool IsTimerOnDisplay = false;
        /// <summary>
        /// Sets the view model as DataContext so XAML bindings resolve against it.
        /// </summary>
        private SpotlightAnchor(SpotlightAnchorViewModel spotlightAnchorViewModel)
        {
            this.spotlightAnchorViewModel = spotlightAnchorViewModel;
            this.DataContext = spotlightAnchorViewModel;
        }

        public SpotlightAnchorViewModel SpotlightAnchorViewModel
        {
            get { return spotlightAnchorViewModel; }
        }

        /// <summary>
        /// Must be called before any storyboard begins: storyboards find the transforms by the
        /// names registered here and are begun against this element.
        /// </summary>
        public void SetAnimationNameScopeObject(FrameworkElement obj)
        {
            animationNameScopeObj = obj;
            // Registering a name that already exists in the scope raises an error, so each name is
            // registered only if it is not found.
            if (animationNameScopeObj.FindName(translateTransformName) == null)
            {
                animationNameScopeObj.RegisterName(translateTransformName, translateTransform);
            }

            if (animationNameScopeObj.FindName(textTranslateTransformName) == null)
            {
                animationNameScopeObj.RegisterName(textTranslateTransformName, textTranslateTransform);
            }
        }

        /// <summary>
        /// Freezes the badge where it is: stops the transform clocks through animationUtil, then
        /// for each animated element keeps its current width as a plain local value.
        /// </summary>
        public void StopRenderTransformAnimations()
        {
            Double valueHolder = 0.0;
            animationUtil.StopClockOnTranslateTransformPropertyAnimation(translateTransformName, animationNameScopeObj);
            animationUtil.StopClockOnTranslateTransformPropertyAnimation(textTranslateTransformName, animationNameScopeObj);

            // Reading Width here yields the value the animation currently produces; clearing the
            // animation with a null BeginAnimation would otherwise drop the element back to its
            // base width, so the read value is written back.
            valueHolder = SpotlightAnchorRoot.Width;
            SpotlightAnchorRoot.BeginAnimation(FrameworkElement.WidthProperty, null);
            SpotlightAnchorRoot.Width = valueHolder;

            valueHolder = topbox_expended_outer_bg.Width;
            topbox_expended_outer_bg.BeginAnimation(FrameworkElement.WidthProperty, null);
            topbox_expended_outer_bg.Width = valueHolder;

            valueHolder = topbox_expended_inner_bg.Width;
            topbox_expended_inner_bg.BeginAnimation(FrameworkElement.WidthProperty, null);
            topbox_expended_inner_bg.Width = valueHolder;

            valueHolder = topbox_expended_inner_active_bg.Width;
            topbox_expended_inner_active_bg.BeginAnimation(FrameworkElement.WidthProperty, null);
            topbox_expended_inner_active_bg.Width = valueHolder;

            valueHolder = tobbox_expended_outer_gradient.Width;
            tobbox_expended_outer_gradient.BeginAnimation(FrameworkElement.WidthProperty, null);
            tobbox_expended_outer_gradient.Width = valueHolder;

            valueHolder = topbox_expended_inner_gradient.Width;
            topbox_expended_inner_gradient.BeginAnimation(FrameworkElement.WidthProperty, null);
            topbox_expended_inner_gradient.Width = valueHolder;

            valueHolder = TimerTextBlock.Width;
            TimerTextBlock.BeginAnimation(FrameworkElement.WidthProperty, null);
            TimerTextBlock.Width = valueHolder;
        }

        /// <summary>
        /// Snaps the transform and all part widths to the values the factors give for the current
        /// state, without animating, and makes the control fully visible.
        /// </summary>
        public void InitDimensionsAtPosition(SpotlightAnchorAnimationFactors animationFactors)
        {
            // Only the X and Y of the control's translate are set; the text translate keeps its
            // current X.
            translateTransform.X = animationFactors.GetCenterTranslate(SpotlightAnchorState).X;
            translateTransform.Y = animationFactors.GetCenterTranslate(SpotlightAnchorState).Y;
            SpotlightAnchorRoot.Width = animationFactors.GetRootWidth(SpotlightAnchorState);
            topbox_expended_outer_bg.Width = animationFactors.GetOuterBackgroundWidth(SpotlightAnchorState);
            topbox_expended_inner_bg.Width = animationFactors.GetInnerBackgroundWidth(SpotlightAnchorState);
            topbox_expended_inner_active_bg.Width = animationFactors.GetActiveIndicatorWidth(SpotlightAnchorState);
            tobbox_expended_outer_gradient.Width = animationFactors.GetOuterGradientWidth(SpotlightAnchorState);
            topbox_expended_inner_gradient.Width = animationFactors.GetInnerGradientWidth(SpotlightAnchorState);
            TimerTextBlock.Width = animationFactors.GetTextWidth(SpotlightAnchorState);
            // The active background is hidden regardless of state; only the operations' fade
            // animations make it visible again.
            topbox_expended_inner_active_bg.Opacity = 0;
            this.Opacity = 1;
        }

        /// <summary>
        /// Idle look: zero time, with the plus icon as the only visible icon.
        /// </summary>
        private void InitUI()
        {
            CallTime = TimeSpan.Zero;
            topbox_expended_pause_icon.Opacity = 0;
            topbox_expended_phone_icon.Opacity = 0;
            topbox_expended_mute_icon.Opacity = 0;
            topbox_expended_plus_icon.Opacity = 1;
        }

        private bool IsAnimationInProgress
        {
            get
            {
                return isAnimationInProgress;
            }
            set
            {
                isAnimationInProgress = value;
            }
        }

        public SpotlightAnchorStateEnum SpotlightAnchorState
        {
            get
            {
                return state;
            }
            set
            {
                // Load the Extended version if callTime is able to reach 1 hour
                if (CallTime.TotalHours >= 1)
                {
                    // When the call has reached one hour, the three basic states are stored as
                    // their extended forms; for example, setting HOLD_STATE at 1:30:00 stores
                    // EXTENDED_HOLD_TIMER_STATE, while PLUS_STATE and READY_FOR_TIMER_STATE pass
                    // through unchanged.
                    switch (value)
                    {
                        case SpotlightAnchorStateEnum.TIMER_STATE:
                            state = SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE;
                            break;
                        case SpotlightAnchorStateEnum.HOLD_STATE:
                            state = SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE;
                            break;
                        case SpotlightAnchorStateEnum.MUTE_STATE:
                            state = SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE;
                            break;
                        default:
                            state = value;
                            break;
                    }
                }
                else
                {
                    state = value;
                }
            }
        }

        /// <summary>
        /// Builds one opacity animation to 1 on the control itself; with a single key frame it
        /// eases from whatever opacity the control has when the animation starts to 1 over duration
        /// milliseconds.
        /// </summary>
        public DoubleAnimationUsingKeyFrames GetFadeInAnimations(double duration)
        {
            DoubleAnimationUsingKeyFrames fadeIn = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(fadeIn, this);
            Storyboard.SetTargetProperty(fadeIn, new PropertyPath(SpotlightAnchor.OpacityProperty));
            fadeIn.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 1 });

            return fadeIn;
        }

        /// <summary>
        /// Builds the expansion to the running-timer size: each timeline moves one value from its
        /// current setting to a fixed target, all finishing at duration milliseconds with no start
        /// delay.
        /// </summary>
        private List<Timeline> GetStartTimerKeyFrames(double duration)
        {
            List<Timeline> timelines = new List<Timeline>();
            DoubleAnimationUsingKeyFrames timelineChild;

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(timelineChild, translateTransformName);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(TranslateTransform.XProperty));
            // The two transforms are targeted by registered name because a transform is not an
            // element a storyboard can resolve directly; the named scope is supplied when the
            // storyboard is begun.
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 39 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(timelineChild, textTranslateTransformName);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(TranslateTransform.XProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = -2.5 });
            timelines.Add(timelineChild);

            // The widths below are fixed targets: root and outer background 70, text 60, and
            // active, inner background and both gradients 66.
            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, SpotlightAnchorRoot);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 70 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, TimerTextBlock);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 60 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, topbox_expended_inner_active_bg);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 66 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, topbox_expended_outer_bg);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 70 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, topbox_expended_inner_bg);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 66 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, tobbox_expended_outer_gradient);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 66 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, topbox_expended_inner_gradient);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 66 });
            timelines.Add(timelineChild);

            return timelines;
        }

        /// <summary>
        /// General form of the start expansion: the caller supplies every target value plus a
        /// shared BeginTime delay, so all timelines start after delay ms and reach their values
        /// duration ms later.
        /// </summary>
        public List<Timeline> GetWidthAnimationKeyFrames(double Tx, double Ty, double rootWidth, double outerBackground,
                    double innerBackground, double activeIndicator, double outerGradient, double innerGradient,
                    double textTx, double textWidth, double duration, double delay)
        {
            List<Timeline> timelines = new List<Timeline>();
            DoubleAnimationUsingKeyFrames timelineChild;

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(timelineChild, translateTransformName);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(TranslateTransform.XProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = Tx });
            // BeginTime defers the start of this timeline by delay, so the move runs from delay to
            // delay + duration milliseconds.
            timelineChild.BeginTime = TimeSpan.FromMilliseconds(delay);
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(timelineChild, textTranslateTransformName);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(TranslateTransform.XProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = textTx });
            timelineChild.BeginTime = TimeSpan.FromMilliseconds(delay);
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, SpotlightAnchorRoot);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = rootWidth });
            timelineChild.BeginTime = TimeSpan.FromMilliseconds(delay);
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, topbox_expended_outer_bg);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = outerBackground });
            timelineChild.BeginTime = TimeSpan.FromMilliseconds(delay);
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, topbox_expended_inner_bg);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = innerBackground });
            timelineChild.BeginTime = TimeSpan.FromMilliseconds(delay);
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, topbox_expended_inner_active_bg);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = activeIndicator });
            timelineChild.BeginTime = TimeSpan.FromMilliseconds(delay);
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, tobbox_expended_outer_gradient);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = outerGradient });
            timelineChild.BeginTime = TimeSpan.FromMilliseconds(delay);
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, topbox_expended_inner_gradient);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = innerGradient });
            timelineChild.BeginTime = TimeSpan.FromMilliseconds(delay);
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, TimerTextBlock);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = textWidth });
            timelineChild.BeginTime = TimeSpan.FromMilliseconds(delay);
            timelines.Add(timelineChild);

            // Records text visibility when the timelines are built, not when they play; a
            // textWidth of 0 turns off the hour expansion nudge in GenerateTimerString.
            IsTimerOnDisplay = textWidth > 0;
            return timelines;
        }

        /// <summary>
        /// One opacity timeline that fades the whole control to 1, starting after delay ms and
        /// finishing duration ms later.
        /// </summary>
        public List<Timeline> GetFadeInAnimationKeyFrames(double duration, double delay)
        {
            List<Timeline> timelines = new List<Timeline>();
            DoubleAnimationUsingKeyFrames timelineChild;

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, this);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(SpotlightAnchor.OpacityProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 1 });
            timelineChild.BeginTime = TimeSpan.FromMilliseconds(delay);
            timelines.Add(timelineChild);

            return timelines;
        }

        /// <summary>
        /// Mirror of GetFadeInAnimationKeyFrames that fades the whole control to 0 after the delay.
        /// </summary>
        public List<Timeline> GetFadeOutAnimationKeyFrames(double duration, double delay)
        {
            List<Timeline> timelines = new List<Timeline>();
            DoubleAnimationUsingKeyFrames timelineChild;

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, this);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(SpotlightAnchor.OpacityProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 0 });
            timelineChild.BeginTime = TimeSpan.FromMilliseconds(delay);
            timelines.Add(timelineChild);

            return timelines;
        }

        /// <summary>
        /// Switches to the ready state without any animation, so it hands control straight back to
        /// the queue.
        /// </summary>
        public void ReadyTimer()
        {
            // Set directly rather than through CallTime, so no dispatcher refresh is posted and
            // the stored call time is left as it was.
            TimerTextBlock.Text = "00:00";
            SpotlightAnchorState = SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE;
            // Nothing animates here, so this call is what lets the next queued operation run or
            // clears the busy flag.
            AnimateQueuedRequest();
            IsTimerOnDisplay = false;
        }

        /// <summary>
        /// Expands the badge to the running-timer size and cross-fades to the active look; from any
        /// state other than plus or ready it only advances the queue.
        /// </summary>
        public void StartTimer()
        {
            if (SpotlightAnchorStateEnum.PLUS_STATE == SpotlightAnchorState
                   || SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE == SpotlightAnchorState)
            {
                // Goes through the state setter, so at a call time of one hour or more this stores
                // EXTENDED_TIMER_STATE.
                SpotlightAnchorState = SpotlightAnchorStateEnum.TIMER_STATE;
                IsTimerOnDisplay = true;
                // A new storyboard per operation; the previous one was stopped and released by its
                // completion handler.
                spotlightAnchorStoryboard = new Storyboard();
                foreach (Timeline timeline in GetStartTimerKeyFrames(AnimationDurationInMilliseconds))
                {
                    spotlightAnchorStoryboard.Children.Add(timeline);
                }

                // Icon targets after the fades: active background and phone visible, pause, mute
                // and plus hidden.
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_inner_active_bg, AnimationDurationInMilliseconds, 1));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_pause_icon, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_inner_active_bg, AnimationDurationInMilliseconds, 1));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_pause_icon, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_phone_icon, AnimationDurationInMilliseconds, 1));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_mute_icon, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_plus_icon, AnimationDurationInMilliseconds, 0));

                // The completion handler must be attached before Begin, so it is in place for the
                // Completed event that later advances the queue.
                if (spotlightAnchorStoryboard.Children.Count > 0)
                {
                    SetAnimationCompletedEventHandler(spotlightAnchorStoryboard, PostAnimationtHandler);
                    spotlightAnchorStoryboard.Begin(animationNameScopeObj);
                }
                else
                {
                    spotlightAnchorStoryboard = null;
                    AnimateQueuedRequest();
                }

            }
            else
            {
                AnimateQueuedRequest();
            }
        }
		
		/// <summary>
		/// Starts the timer state like StartTimer but with icon fades only: the size and the text
		/// are left as they are, and IsTimerOnDisplay stays false so the hour expansion nudge is
		/// not played.
		/// </summary>
		public void StartTimerHidden()
        {
            if (SpotlightAnchorStateEnum.PLUS_STATE == SpotlightAnchorState
                   || SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE == SpotlightAnchorState)
            {
                SpotlightAnchorState = SpotlightAnchorStateEnum.TIMER_STATE;
                // Keeps GenerateTimerString from sliding text that is not being shown.
                IsTimerOnDisplay = false;
                spotlightAnchorStoryboard = new Storyboard();

                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_inner_active_bg, AnimationDurationInMilliseconds, 1));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_pause_icon, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_phone_icon, AnimationDurationInMilliseconds, 1));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_mute_icon, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_plus_icon, AnimationDurationInMilliseconds, 0));

                if (spotlightAnchorStoryboard.Children.Count > 0)
                {
                    SetAnimationCompletedEventHandler(spotlightAnchorStoryboard, PostAnimationtHandler);
                    spotlightAnchorStoryboard.Begin(animationNameScopeObj);
                }
                else
                {
                    spotlightAnchorStoryboard = null;
                    AnimateQueuedRequest();
                }

            }
            else
            {
                // An already started timer is brought back to the active look instead;
                // RestoreActiveTimer also advances the queue.
                RestoreActiveTimer();
            }
        }

        /// <summary>
        /// Shrink targets for the plus look: control X 61.5, root and outer background 22.2, text
        /// width 0, and the other parts 17.884; the text translate is left where it is.
        /// </summary>
        private List<Timeline> GetStopTimerKeyFrames(double duration)
        {
            List<Timeline> timelines = new List<Timeline>();
            DoubleAnimationUsingKeyFrames timelineChild;

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(timelineChild, translateTransformName);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(TranslateTransform.XProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 61.5 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, SpotlightAnchorRoot);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 22.2 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, topbox_expended_outer_bg);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 22.2 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, TimerTextBlock);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 0 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, topbox_expended_inner_active_bg);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 17.884 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, topbox_expended_inner_bg);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 17.884 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, tobbox_expended_outer_gradient);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 17.884 });
            timelines.Add(timelineChild);

            timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(timelineChild, topbox_expended_inner_gradient);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(FrameworkElement.WidthProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 17.884 });
            timelines.Add(timelineChild);

            return timelines;
        }

        /// <summary>
        /// Slides only the timer text back to X -2.5 when the time drops below an hour; the badge
        /// widths are not animated here.
        /// </summary>
        private void ContractAnchorToRemoveHour(double duration)
        {
            DoubleAnimationUsingKeyFrames timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(timelineChild, textTranslateTransformName);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(TranslateTransform.XProperty));
            // -2.5 is the text X set in the constructor and by the start animation, so the text
            // returns to its short-format position.
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = -2.5 });

            // Uses the separate width storyboard, so the nudge can run while an operation
            // storyboard plays, and it does not touch the queue or the busy flag.
            widthAnimationStoryboard = new Storyboard();
            widthAnimationStoryboard.Children.Add(timelineChild);

            if (widthAnimationStoryboard.Children.Count > 0)
            {
                // The handler is declared first and then assigned so the lambda can unsubscribe
                // itself after one run.
                EventHandler contractionCompletedEventHandler = null;
                contractionCompletedEventHandler = (s, e) =>
                {
                    widthAnimationStoryboard.Completed -= contractionCompletedEventHandler;
                    animationCompletedEventHandlers.Remove(contractionCompletedEventHandler);
                    widthAnimationStoryboard.Stop();
                    widthAnimationStoryboard.Children.Clear();
                    widthAnimationStoryboard = null;
                };
                widthAnimationStoryboard.Completed += contractionCompletedEventHandler;
                animationCompletedEventHandlers.Add(contractionCompletedEventHandler);
                widthAnimationStoryboard.Begin(animationNameScopeObj);
            }
            else
            {
                widthAnimationStoryboard = null;
            }
        }

        /// <summary>
        /// Slides only the timer text to X 1.4 to make room for the hour digits, with the same
        /// one-shot cleanup as ContractAnchorToRemoveHour.
        /// </summary>
        private void ExpandAnchorToSupportHour(double duration)
        {
            DoubleAnimationUsingKeyFrames timelineChild = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(timelineChild, textTranslateTransformName);
            Storyboard.SetTargetProperty(timelineChild, new PropertyPath(TranslateTransform.XProperty));
            timelineChild.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 1.4 });

            widthAnimationStoryboard = new Storyboard();
            widthAnimationStoryboard.Children.Add(timelineChild);

            if (widthAnimationStoryboard.Children.Count > 0)
            {
                EventHandler expansionCompletedEventHandler = null;
                expansionCompletedEventHandler = (s, e) =>
                {
                    widthAnimationStoryboard.Completed -= expansionCompletedEventHandler;
                    animationCompletedEventHandlers.Remove(expansionCompletedEventHandler);
                    widthAnimationStoryboard.Stop();
                    widthAnimationStoryboard.Children.Clear();
                    widthAnimationStoryboard = null;
                };
                widthAnimationStoryboard.Completed += expansionCompletedEventHandler;
                animationCompletedEventHandlers.Add(expansionCompletedEventHandler);
                widthAnimationStoryboard.Begin(animationNameScopeObj);
            }
            else
            {
                widthAnimationStoryboard = null;
            }
        }

        /// <summary>
        /// Builds one opacity timeline that takes the element from its current opacity to the given
        /// value over duration milliseconds; it is the building block of every icon cross-fade.
        /// </summary>
        private Timeline GetPathFadeKeyFrames(UIElement path, double duration, double opacity)
        {
            DoubleAnimationUsingKeyFrames pathAnimation = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(pathAnimation, path);
            Storyboard.SetTargetProperty(pathAnimation, new PropertyPath(UIElement.OpacityProperty));
            pathAnimation.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = opacity });
            return pathAnimation;
        }

        /// <summary>
        /// Returns the badge to the plus look from any timer state, shrinking it and showing only
        /// the plus icon; in PLUS_STATE it only advances the queue.
        /// </summary>
        public void StopTimer()
        {
            // Zeroing the time posts a refresh that runs after the state below is PLUS_STATE, so
            // the text becomes "00:00" in the short format.
            CallTime = TimeSpan.Zero;
            // Every state except PLUS_STATE qualifies, including READY_FOR_TIMER_STATE and all
            // three extended states.
            if (SpotlightAnchorStateEnum.TIMER_STATE == SpotlightAnchorState
                        || SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE == SpotlightAnchorState
                        || SpotlightAnchorStateEnum.HOLD_STATE == SpotlightAnchorState
                        || SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE == SpotlightAnchorState
                        || SpotlightAnchorStateEnum.MUTE_STATE == SpotlightAnchorState
                        || SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE == SpotlightAnchorState
                        || SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE == SpotlightAnchorState)
            {
                // Set before the storyboard runs, so operations queued behind this one already see
                // the plus state.
                SpotlightAnchorState = SpotlightAnchorStateEnum.PLUS_STATE;
                IsTimerOnDisplay = false;
                // The fades leave only the plus icon visible and also hide the active background.
                spotlightAnchorStoryboard = new Storyboard();
                foreach (Timeline timeline in GetStopTimerKeyFrames(AnimationDurationInMilliseconds))
                {
                    spotlightAnchorStoryboard.Children.Add(timeline);
                }
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_inner_active_bg, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_pause_icon, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_phone_icon, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_mute_icon, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_plus_icon, AnimationDurationInMilliseconds, 1));
                if (spotlightAnchorStoryboard.Children.Count > 0)
                {
                    SetAnimationCompletedEventHandler(spotlightAnchorStoryboard, PostAnimationtHandler);
                    spotlightAnchorStoryboard.Begin(animationNameScopeObj);
                }
                else
                {
                    spotlightAnchorStoryboard = null;
                    AnimateQueuedRequest();
                }
            }
            else
            {
                AnimateQueuedRequest();
            }
        }

        /// <summary>
        /// Shows the hold look (pause icon only, active background hidden) with no guard, so it
        /// runs from any state, including plus.
        /// </summary>
        private void HoldTimer()
        {
            // At a call time of an hour or more the setter stores EXTENDED_HOLD_TIMER_STATE
            // instead.
            SpotlightAnchorState = SpotlightAnchorStateEnum.HOLD_STATE;
            spotlightAnchorStoryboard = new Storyboard();
            spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_inner_active_bg, AnimationDurationInMilliseconds, 0));
            spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_pause_icon, AnimationDurationInMilliseconds, 1));
            spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_phone_icon, AnimationDurationInMilliseconds, 0));
            spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_mute_icon, AnimationDurationInMilliseconds, 0));
            spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_plus_icon, AnimationDurationInMilliseconds, 0));
            if (spotlightAnchorStoryboard.Children.Count > 0)
            {
                SetAnimationCompletedEventHandler(spotlightAnchorStoryboard, PostAnimationtHandler);
                spotlightAnchorStoryboard.Begin(animationNameScopeObj);
            }
            else
            {
                spotlightAnchorStoryboard = null;
                AnimateQueuedRequest();
            }
        }

        /// <summary>
        /// Shows the mute icon alone and leaves the active background's opacity untouched; in
        /// HOLD_STATE it only advances the queue.
        /// </summary>
        private void MuteTimer()
        {
            // The check compares against HOLD_STATE alone, so it does not match
            // EXTENDED_HOLD_TIMER_STATE.
            if (SpotlightAnchorStateEnum.HOLD_STATE != SpotlightAnchorState)
            {
                SpotlightAnchorState = SpotlightAnchorStateEnum.MUTE_STATE;
                spotlightAnchorStoryboard = new Storyboard();
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_pause_icon, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_phone_icon, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_mute_icon, AnimationDurationInMilliseconds, 1));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_plus_icon, AnimationDurationInMilliseconds, 0));
                if (spotlightAnchorStoryboard.Children.Count > 0)
                {
                    SetAnimationCompletedEventHandler(spotlightAnchorStoryboard, PostAnimationtHandler);
                    spotlightAnchorStoryboard.Begin(animationNameScopeObj);
                }
                else
                {
                    spotlightAnchorStoryboard = null;
                    AnimateQueuedRequest();
                }
            }
            else
            {
                AnimateQueuedRequest();
            }

        }

        /// <summary>
        /// Brings a started timer back from hold or mute to the active look (active background and
        /// phone visible); before a start it only advances the queue.
        /// </summary>
        private void RestoreActiveTimer()
        {
            // False in the plus and ready states, so the badge is not switched to the active look
            // before a start.
            if (IsTimerStarted)
            {
                SpotlightAnchorState = SpotlightAnchorStateEnum.TIMER_STATE;
                spotlightAnchorStoryboard = new Storyboard();
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_inner_active_bg, AnimationDurationInMilliseconds, 1));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_pause_icon, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_phone_icon, AnimationDurationInMilliseconds, 1));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_mute_icon, AnimationDurationInMilliseconds, 0));
                spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_plus_icon, AnimationDurationInMilliseconds, 0));
                if (spotlightAnchorStoryboard.Children.Count > 0)
                {
                    SetAnimationCompletedEventHandler(spotlightAnchorStoryboard, PostAnimationtHandler);
                    spotlightAnchorStoryboard.Begin(animationNameScopeObj);
                }
                else
                {
                    spotlightAnchorStoryboard = null;
                    AnimateQueuedRequest();
                }
            }
            else
            {
                AnimateQueuedRequest();
            }
        }

        /// <summary>
        /// Sets TIMER_STATE and shows the active background with the mute icon in place of the
        /// phone icon; it has no state guard.
        /// </summary>
        private void RestoreActiveWithMute()
        {
            SpotlightAnchorState = SpotlightAnchorStateEnum.TIMER_STATE;
            spotlightAnchorStoryboard = new Storyboard();
            spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_inner_active_bg, AnimationDurationInMilliseconds, 1));
            spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_pause_icon, AnimationDurationInMilliseconds, 0));
            spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_phone_icon, AnimationDurationInMilliseconds, 0));
            spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_mute_icon, AnimationDurationInMilliseconds, 1));
            spotlightAnchorStoryboard.Children.Add(GetPathFadeKeyFrames(topbox_expended_plus_icon, AnimationDurationInMilliseconds, 0));
            if (spotlightAnchorStoryboard.Children.Count > 0)
            {
                SetAnimationCompletedEventHandler(spotlightAnchorStoryboard, PostAnimationtHandler);
                spotlightAnchorStoryboard.Begin(animationNameScopeObj);
            }
            else
            {
                spotlightAnchorStoryboard = null;
                AnimateQueuedRequest();
            }
        }

        /// <summary>
        /// Continues the serialized chain: it runs the next queued operation, whose own completion
        /// or fallback calls back here, and clears the busy flag only when the queue is empty.
        /// </summary>
        private void AnimateQueuedRequest()
        {
            // While requests remain, the busy flag stays true, so new calls to QueueTimerOperation
            // keep queuing behind them.
            if (queuedRequests.Count > 0)
            {
                DeQueueTimerOperation();
            }
            else
            {
                IsAnimationInProgress = false;
            }

        }

        /// <summary>
        /// Callback handed to SetAnimationCompletedEventHandler; each operation storyboard's
        /// Completed event reaches the queue through here.
        /// </summary>
        public void PostAnimationtHandler()
        {
            AnimateQueuedRequest();
        }

        /// <summary>
        /// Takes the oldest request and runs it; calling this on an empty queue makes Queue.Dequeue
        /// throw InvalidOperationException, which AnimateQueuedRequest avoids by checking Count
        /// first.
        /// </summary>
        public void DeQueueTimerOperation()
        {
            // Items are boxed OperationTypeEnum values, so the unboxing cast yields the enum
            // again.
            switch ((OperationTypeEnum)queuedRequests.Dequeue())
            {
                case OperationTypeEnum.READY_TIMER:
                    ReadyTimer();
                    break;
                case OperationTypeEnum.START_TIMER:
                {
                    StartTimer();
                    break;
                }
				case OperationTypeEnum.START_TIMER_HIDDEN:
				{
                    StartTimerHidden();
                    break;
                }
                case OperationTypeEnum.STOP_TIMER:
                {
                    StopTimer();
                    break;
                }
                case OperationTypeEnum.HOLD_TIMER:
                {
                    HoldTimer();
                    break;
                }
                case OperationTypeEnum.MUTE_TIMER:
                {
                    MuteTimer();
                    break;
                }
                case OperationTypeEnum.RESTORE_ACTIVE_TIMER:
                {
                    RestoreActiveTimer();
                    break;
                }
                case OperationTypeEnum.RESTORE_ACTIVE_WITH_MUTE_TIMER:
                {
                    RestoreActiveWithMute();
                    break;
                }
            }
        }

        /// <summary>
        /// Entry point for timer operations: it runs op immediately when idle, otherwise appends it
        /// so it plays after the running animation and any earlier requests.
        /// </summary>
        public void QueueTimerOperation(OperationTypeEnum op)
        {

            // For example, a HOLD_TIMER request arriving during a 250 ms start animation is queued
            // and runs from the start storyboard's Completed handler.
            if (IsAnimationInProgress)
            {
                queuedRequests.Enqueue(op);
            }
            else
            {
                // Set before dispatching so any request made during the operation, including from
                // its synchronous fallback path, is queued instead of overlapping.
                IsAnimationInProgress = true;
                switch (op)
                {
                    case OperationTypeEnum.READY_TIMER:
                        ReadyTimer();
                        break;
                    case OperationTypeEnum.START_TIMER:
                        {
                          StartTimer();
                          break;
                        }
					case OperationTypeEnum.START_TIMER_HIDDEN:
				        {
                          StartTimerHidden();
                          break;
                        }
                    case OperationTypeEnum.STOP_TIMER:
                        {
                            StopTimer();
                            break;
                        }
                    case OperationTypeEnum.HOLD_TIMER:
                        {
                            HoldTimer();
                            break;
                        }
                    case OperationTypeEnum.MUTE_TIMER:
                        {
                            MuteTimer();
                            break;
                        }
                    case OperationTypeEnum.RESTORE_ACTIVE_TIMER:
                        {
                            RestoreActiveTimer();
                            break;
                        }
                    case OperationTypeEnum.RESTORE_ACTIVE_WITH_MUTE_TIMER:
                        {
                            RestoreActiveWithMute();
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Formats the time for TimerTextBlock and, as a side effect, moves the state between its
        /// basic and extended forms when the time crosses one hour, playing the matching text
        /// nudge.
        /// </summary>
        private string GenerateTimerString(TimeSpan time)
        {
            // Whether the current state already uses the long format, decided before any change
            // below.
            bool isLongTimeString = SpotlightAnchorState == SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE ||
                SpotlightAnchorState == SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE ||
                SpotlightAnchorState == SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE;
            double seconds, minutes, hours;
            // These are the TimeSpan components, not totals, so hours covers 0 to 23 and whole
            // days are not shown.
            seconds = time.Seconds;
            minutes = time.Minutes;
            hours = time.Hours;

            //Expand anchor for time that carries hour
            if (time >= TimeSpan.FromHours(1) && !isLongTimeString)
            {
                // The expansion nudge plays only while the timer text is meant to be visible; the
                // state change below happens either way.
                if (IsTimerOnDisplay)
                {
                    ExpandAnchorToSupportHour(AnimationDurationInMilliseconds);
                }
                // Reassigning the same value is what switches it: CallTime is now an hour or more,
                // so the setter maps TIMER, HOLD or MUTE to its extended form.
                SpotlightAnchorState = SpotlightAnchorState;
            }

            // Below one hour an extended state is turned back into its basic form, and the text
            // slides back to its short position.
            if (time < TimeSpan.FromHours(1) && isLongTimeString)
            {
                ContractAnchorToRemoveHour(AnimationDurationInMilliseconds);
                switch (SpotlightAnchorState)
                {
                    case SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE:
                        SpotlightAnchorState = SpotlightAnchorStateEnum.TIMER_STATE;
                        break;
                    case SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE:
                        SpotlightAnchorState = SpotlightAnchorStateEnum.HOLD_STATE;
                        break;
                    case SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE:
                        SpotlightAnchorState = SpotlightAnchorStateEnum.MUTE_STATE;
                        break;
                }
            }
            // TotalHours picks the format: for example 1:05:03 yields "1:05:03" (unpadded hour)
            // and 4 minutes 7 seconds yields "04:07".
            if (time.TotalHours >= 1)
            {
                return string.Format("{0:0}:{1:00}:{2:00}", hours, minutes, seconds);
            }
            else
            {
                return string.Format("{0:00}:{1:00}", minutes, seconds);
            }

        }

        /// <summary>
        /// Attaches a one-shot Completed handler to the storyboard that runs the callback and then
        /// detaches and releases the storyboard; the callback is what advances the queue.
        /// </summary>
        private void SetAnimationCompletedEventHandler(Storyboard storyBoard, AnimationDequeueDelegate eventHandler)
        {
            EventHandler animationCompletedEventHandler = null;
            // Declared before assignment so the lambda can remove itself from the event.
            animationCompletedEventHandler = (s, e) =>
            {
                // The callback runs before the cleanup below, so a next queued operation can start
                // inside this handler.
                eventHandler();
                storyBoard.Completed -= animationCompletedEventHandler;
                animationCompletedEventHandlers.Remove(animationCompletedEventHandler);
                storyBoard.Stop();
                storyBoard.Children.Clear();
                storyBoard = null;
                spotlightAnchorStoryboard = null;
            };
            // The handler is also kept in animationCompletedEventHandlers until it runs.
            storyBoard.Completed += animationCompletedEventHandler;
            animationCompletedEventHandlers.Add(animationCompletedEventHandler);
        }

        /// <summary>
        /// Signature of the completion callback passed to SetAnimationCompletedEventHandler;
        /// PostAnimationtHandler is the one used.
        /// </summary>
        private delegate void AnimationDequeueDelegate();

        /// <summary>
        /// Requests accepted by QueueTimerOperation; each value maps to exactly one method in both
        /// dispatch switches.
        /// </summary>
        public enum OperationTypeEnum : int
        {
            READY_TIMER = 0,
            START_TIMER,
            START_TIMER_HIDDEN,
            STOP_TIMER,
            HOLD_TIMER,
            MUTE_TIMER,
            RESTORE_ACTIVE_TIMER,
            RESTORE_ACTIVE_WITH_MUTE_TIMER
        }

        /// <summary>
        /// Visual states of the badge; the EXTENDED_ variants are the hour-long forms of TIMER,
        /// HOLD and MUTE, chosen by the state setter and GenerateTimerString.
        /// </summary>
        public enum SpotlightAnchorStateEnum : int
        {
            /// <summary>
            /// Value 0, and so the default of the state field until the constructor sets
            /// PLUS_STATE.
            /// </summary>
            READY_FOR_TIMER_STATE = 0,
            TIMER_STATE,
            EXTENDED_TIMER_STATE,
            PLUS_STATE,
            HOLD_STATE,
            EXTENDED_HOLD_TIMER_STATE,
            MUTE_STATE,
            EXTENDED_MUTE_TIMER_STATE
        }
    }
}
