/*
 * Draws an icon whose position and size are animated through a translate-then-scale render
 * transform, and re-raises a click it handles as a bubbling CustomClick routed event. The caller
 * first registers the two transforms in a name scope with SetAnimationNameScopeObject and sets
 * starting values with InitTransformations. It then builds timelines from the Get...Animation
 * methods, which target the transforms by per-instance names, and StopRenderTransformAnimations
 * halts those named clocks in the same scope.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows.Media.Animation;

namespace SpotlightView.CustomControl
{
    ///<summary>
    /// Interaction logic for MoreCallOptionsControl
    ///</summary>
    public partial class DialpadIcon : UserControl
    {

        /// <summary>
        /// Name under which the translate transform is registered in the scope object; the
        /// hash-code suffix ties the name to this instance so several icons can share one scope.
        /// </summary>
        private readonly string translateTransformName;
        private readonly string scaleTransformName;
        private readonly Utility.AnimationUtil animationUtil;
        /// <summary>
        /// Scope stored by SetAnimationNameScopeObject; it stays null until that call, and the stop
        /// calls pass it on.
        /// </summary>
        private FrameworkElement animationNameScopeObj;
        private TranslateTransform translateTransform;
        private ScaleTransform scaleTransform;
        private TransformGroup transformGrp;

        /// <summary>
        /// DialpadIcon Inherited from UserControl
        /// </summary>
        public DialpadIcon()
            : this(new Utility.AnimationUtil())
        {

        }
            /// <summary>
        /// DialpadIcon Initialization 
        /// </summary> 
        private DialpadIcon(Utility.AnimationUtil util)
        {
            InitializeComponent();
            
            animationUtil = util;
            
            translateTransform = new TranslateTransform(0, 0);
            // Scale starts at zero, so the icon renders at no size until InitTransformations or a
            // scale animation sets it.
            scaleTransform = new ScaleTransform(0, 0);

            translateTransformName = "TT_MoreCallOptionCallIconAnimation" + this.GetHashCode();
            scaleTransformName = "Sc_MuteCallIconAnimation" + this.GetHashCode();

            // Children apply in order, translate first and then scale, so the scale also
            // multiplies the offset: X = 10 with ScaleX = 2 places the origin at 20.
            transformGrp = new TransformGroup();
            transformGrp.Children.Add(translateTransform);
            transformGrp.Children.Add(scaleTransform);

            // A render transform changes only drawing, not layout, so animating it does not move
            // neighbouring elements.
            this.RenderTransform = transformGrp;

        }

        /// <summary>
        /// Sets the Framework element scope
        /// </summary>
        public void SetAnimationNameScopeObject(FrameworkElement obj)
        {
            animationNameScopeObj = obj;

            // RegisterName throws if the name is already registered in that scope, so a repeated
            // call with the same scope skips registration.
            if (animationNameScopeObj.FindName(translateTransformName) == null)
            {
                animationNameScopeObj.RegisterName(translateTransformName, translateTransform);
            }
            if (animationNameScopeObj.FindName(scaleTransformName) == null)
            {
                animationNameScopeObj.RegisterName(scaleTransformName, scaleTransform);
            }

        }

        /// <summary>
        /// Stops named clock for Animation
        /// </summary>
        public void StopRenderTransformAnimations()
        {
            // Both calls look up the animations by the registered names in the scope stored
            // earlier.
            animationUtil.StopClockOnTranslateTransformPropertyAnimation(translateTransformName, animationNameScopeObj);
            animationUtil.StopClockOnScaleTransformPropertyAnimation(scaleTransformName, animationNameScopeObj);
        }

        /// <summary>
        /// used to inialize the posittion values 
        /// </summary>
        public void InitTransformations(double Tx, double Ty, double Sx, double Sy)
        {
            // Sets base values only; an animation still holding one of these properties overrides
            // them, so stop the animations first when resetting.
            translateTransform.X = Tx;
            translateTransform.Y = Ty;
            scaleTransform.ScaleX = Sx;
            scaleTransform.ScaleY = Sy;
        }

        /// <summary>
        /// used to get fadein animation
        /// </summary>
        public DoubleAnimationUsingKeyFrames GetFadeInAnimation(double duration, double delay)
        {
            // Fades animate the control itself rather than a named transform.
            return animationUtil.GetFadeInAnimation(duration, delay, this);
        }

        /// <summary>
        /// used to get fadeout animation
        /// </summary>
        public DoubleAnimationUsingKeyFrames GetFadeOutAnimation(double duration, double delay)
        {
            return animationUtil.GetFadeOutAnimation(duration, delay, this);
        }

        /// <summary>
        /// used to get translation animation
        /// </summary>
        public List<Timeline> GetTranslationAnimation(double xToValue, double yToValue, double duration, double delay)
        {
            // The timelines target the transform by name, so they resolve only where
            // SetAnimationNameScopeObject registered that name.
            return animationUtil.GetTranslationAnimation(xToValue, yToValue, duration, delay, translateTransformName);
        }

        /// <summary>
        /// used to get scale animation
        /// </summary>
        public List<Timeline> GetScaleAnimation(double xToValue, double yToValue, double duration, double delay)
        {
            return animationUtil.GetScaleAnimation(xToValue, yToValue, duration, delay, scaleTransformName);
        }


        /// <summary>
        /// Bubbling event registered once for the type; the CLR event below adds and removes
        /// handlers on it so both XAML and code can subscribe.
        /// </summary>
        public static readonly RoutedEvent CustomClickEvent = EventManager.RegisterRoutedEvent("CustomClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DialpadIcon));

        // Provide CLR accessors for the event
        public event RoutedEventHandler CustomClick
        {
            add { AddHandler(CustomClickEvent, value); }
            remove { RemoveHandler(CustomClickEvent, value); }
        }


        /// <summary>
        /// Turns the handled click into CustomClick raised from this control, so ancestors can
        /// listen for the control's own event.
        /// </summary>
        private void DialpadButtonClickHandler(object sender,RoutedEventArgs e)
        {
            RaiseCustomClickEvent();
        }

        void RaiseCustomClickEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(DialpadIcon.CustomClickEvent);
            RaiseEvent(newEventArgs);
        }

    }
}
