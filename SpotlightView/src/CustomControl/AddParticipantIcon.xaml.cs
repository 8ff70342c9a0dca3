/*
 * A WPF user control for an add-participant icon. It is moved and sized by translate and scale
 * animations built through AnimationUtil, and it republishes its button click as a bubbling
 * CustomClick routed event. The constructor installs a translate-then-scale transform group and
 * gives each transform a name. SetAnimationNameScopeObject registers those names in a host
 * element's name scope, and the translation and scale timelines and StopRenderTransformAnimations
 * find the transforms through it. The fade animations target the control itself instead.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SpotlightView.Utility;
using System.Resources;

namespace SpotlightView.CustomControl
{
    /// <summary>
    /// Interaction logic for AddParticipantIcon.xaml
    /// </summary>
    public partial class AddParticipantIcon : UserControl
    {
       
        #region Members
        private readonly String translateTransformName;
        private readonly String scaleTransformName;
        private readonly AnimationUtil animationUtil;
        /// <summary>
        /// Host element whose name scope holds the two transform names; it stays null until
        /// SetAnimationNameScopeObject is called.
        /// </summary>
        private FrameworkElement animationNameScopeObj;
        private TranslateTransform translateTransform;
        private ScaleTransform scaleTransform;
        private TransformGroup transformGrp;
        #endregion Members

        #region Ctor
        public AddParticipantIcon()
            : this(new AnimationUtil())
        {
        }
        /// <summary>
        /// InitializeComponent runs first, so the transform group assigned below replaces any
        /// RenderTransform the XAML may set.
        /// </summary>
        private AddParticipantIcon(AnimationUtil util)
        {
            this.InitializeComponent();
            this.animationUtil = util;

            // generate the names from the hash code so they are unique
            this.translateTransformName = "TT_AddParticipantIconAnimation" + GetHashCode();
            this.scaleTransformName = "Sc_AddParticipantIconAnimation" + GetHashCode();

            this.translateTransform = new TranslateTransform(0, 0);
            // Scale starts at 0 by 0, so the icon draws with no size until InitTransformations or
            // a scale animation changes it.
            this.scaleTransform = new ScaleTransform(0, 0);
            // Children apply in order, so the translation is applied first and then scaled: an
            // offset of 10 with a scale of 0.5 moves the icon 5 units.
            this.transformGrp = new TransformGroup();
            this.transformGrp.Children.Add(this.translateTransform);
            this.transformGrp.Children.Add(this.scaleTransform);
            // A render transform changes only drawing, not layout, so neighbouring elements keep
            // their places while the icon moves.
            RenderTransform = this.transformGrp;
        }
        #endregion Ctor

        #region Public methods

        public void SetAnimationNameScopeObject(FrameworkElement obj)
        {
            this.animationNameScopeObj = obj;

            // RegisterName throws when a name is already registered in the scope, so each name is
            // registered only if FindName does not resolve it yet; a repeat call with the same
            // host adds nothing.
            if (this.animationNameScopeObj.FindName(this.translateTransformName) == null)
            {
                this.animationNameScopeObj.RegisterName(this.translateTransformName, this.translateTransform);
            }

            if (this.animationNameScopeObj.FindName(this.scaleTransformName) == null)
            {
                this.animationNameScopeObj.RegisterName(this.scaleTransformName, this.scaleTransform);
            }
        }

        public void StopRenderTransformAnimations()
        {
            // Clocks are found by name in the stored host scope, so this depends on
            // SetAnimationNameScopeObject having been called first.
            this.animationUtil.StopClockOnTranslateTransformPropertyAnimation(this.translateTransformName, this.animationNameScopeObj);
            this.animationUtil.StopClockOnScaleTransformPropertyAnimation(this.scaleTransformName, this.animationNameScopeObj);
        }

        public void InitTransformations(double Tx, double Ty, double Sx, double Sy)
        {
            this.translateTransform.X = Tx;
            this.translateTransform.Y = Ty;
            this.scaleTransform.ScaleX = Sx;
            this.scaleTransform.ScaleY = Sy;
        }

        /// <summary>
        /// The returned timelines refer to the translate transform only by name, so they resolve
        /// only within the scope registered by SetAnimationNameScopeObject.
        /// </summary>
        public List<Timeline> GetTranslationAnimation(double xToValue, double yToValue, double duration, double delay)
        {
            return this.animationUtil.GetTranslationAnimation(xToValue, yToValue, duration, delay, this.translateTransformName);
        }

        public List<Timeline> GetScaleAnimation(double xToValue, double yToValue, double duration, double delay)
        {
            return this.animationUtil.GetScaleAnimation(xToValue, yToValue, duration, delay, this.scaleTransformName);
        }

        /// <summary>
        /// Fade timelines are built for this control directly, so unlike the transform ones they do
        /// not need the registered names.
        /// </summary>
        public DoubleAnimationUsingKeyFrames GetFadeInAnimation(double duration, double delay)
        {
            return this.animationUtil.GetFadeInAnimation(duration, delay, this);
        }

        public DoubleAnimationUsingKeyFrames GetFadeOutAnimation(double duration, double delay)
        {
            return this.animationUtil.GetFadeOutAnimation(duration, delay, this);
        }

        /// <summary>
        /// This method will be called whenever AddParticipantButton is clicked
        /// Do not call RaiseCustomClickEvent() method. Instead call this method which is more descriptive
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddParticipantButtonClickHandler(object sender,RoutedEventArgs e)
        {
            RaiseCustomClickEvent();
        }
        #endregion Public methods

        #region CustomClickEvent Definition
        /// <summary>
        /// Custom event on the AddPArticipantIcon control
        /// </summary>
        public event RoutedEventHandler CustomClick
        {
            add { AddHandler(CustomClickEvent, value); }
            remove { RemoveHandler(CustomClickEvent, value); }
        }

        /// <summary>
        /// Bubble routing sends the event from this control up through its ancestors until a
        /// handler marks it handled.
        /// </summary>
        public static readonly RoutedEvent CustomClickEvent = System.Windows.EventManager.RegisterRoutedEvent("CustomClick", System.Windows.RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AddParticipantIcon));

        /// <summary>
        /// Routine to raise the CustomClickEvemt
        /// </summary>
        void RaiseCustomClickEvent()
        {            
            RaiseEvent(new RoutedEventArgs(AddParticipantIcon.CustomClickEvent));
        }
        #endregion
    }
}
