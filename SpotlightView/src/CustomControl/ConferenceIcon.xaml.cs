using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SpotlightView.Utility;

namespace SpotlightView.CustomControl
{
    #region ConferenceIcon

    /// <summary>
    /// To show conference control icon .
    /// </summary>
    public partial class ConferenceIcon : UserControl
    {

        #region Public Members

        /// <summary>
        /// Initializes a new instance of the ConferenceIcon class
        /// </summary>
        public ConferenceIcon()
            : this(new AnimationUtil())
        {
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Initializes a new instance of the ConferenceIcon class
        /// </summary>
        /// <param name="util">AnimationUtil object</param>
        private ConferenceIcon(AnimationUtil util)
        {
            // InitializeComponent must run first so the button and its click handler exist before
            // the transforms are built.
            this.InitializeComponent();

            this.animationUtil = util;
            // The hash code makes each instance register its own names, so several icons sharing
            // one name scope do not collide on a single transform name.
            this.translateTransformName = "TT_ConfCallIconAnimation" + this.GetHashCode();
            this.scaleTransformName = "Sc_ConfCallIconAnimation" + this.GetHashCode();

            // Translation starts at the origin, leaving the icon in place until
            // InitTransformations or an animation moves it.
            this.translateTransform = new TranslateTransform(0, 0);
            // Scale starts at zero on both axes, so the icon draws at zero size until
            // InitTransformations or a scale animation sets a non-zero value.
            this.scaleTransform = new ScaleTransform(0, 0);

            // Translate is added before scale, so the group applies the translation first and the
            // scale second.
            this.transformGrp = new TransformGroup();
            this.transformGrp.Children.Add(this.translateTransform);
            this.transformGrp.Children.Add(this.scaleTransform);

            // Animations reach these transforms by registered name, so the transform objects kept
            // here must stay the ones in RenderTransform.
            this.RenderTransform = this.transformGrp;
        }

        /// <summary>
        /// To set animation name scope object for Conference Icon
        /// </summary>
        /// <param name="obj">FrameworkElement object</param>
        public void SetAnimationNameScopeObject(FrameworkElement obj)
        {
            // Call this before any Get*Animation or StopRenderTransformAnimations, because the
            // storyboards resolve the transform names through this scope.
            this.animationNameScopeObj = obj;

            // RegisterName would throw if the name were already in the scope, so a repeat call
            // with the same scope is skipped instead.
            if (this.animationNameScopeObj.FindName(this.translateTransformName) == null)
                this.animationNameScopeObj.RegisterName(this.translateTransformName, this.translateTransform);

            if (this.animationNameScopeObj.FindName(this.scaleTransformName) == null)
                this.animationNameScopeObj.RegisterName(this.scaleTransformName, this.scaleTransform);

        }

        /// <summary>
        /// To stop RenderTransform animations of Conference Icon
        /// </summary>
        public void StopRenderTransformAnimations()
        {
            // The stop calls use the scope saved by SetAnimationNameScopeObject, so that method
            // must have run before this one.
            this.animationUtil.StopClockOnTranslateTransformPropertyAnimation(this.translateTransformName, this.animationNameScopeObj);
            this.animationUtil.StopClockOnScaleTransformPropertyAnimation(this.scaleTransformName, this.animationNameScopeObj);
        }

        /// <summary>
        /// Intializes transformations
        /// </summary>
        /// <param name="Tx">double</param>
        /// <param name="Ty">double</param>
        /// <param name="Sx">double</param>
        /// <param name="Sy">double</param>
        public void InitTransformations(double Tx, double Ty, double Sx, double Sy)
        {
            // Sets the start pose directly, without animation; call it before starting translation
            // or scale animations so they begin from known values.
            this.translateTransform.X = Tx;
            this.translateTransform.Y = Ty;

            this.scaleTransform.ScaleX = Sx;
            this.scaleTransform.ScaleY = Sy;
        }

        /// <summary>
        /// To get translation animation
        /// </summary>
        /// <param name="xToValue">X co-ordinate value to</param>
        /// <param name="yToValue">Y co-ordinate value to</param>
        /// <param name="duration">animation duration</param>
        /// <param name="delay">delay for start</param>
        /// <returns>List of Timeline</returns>
        public List<System.Windows.Media.Animation.Timeline> GetTranslationAnimation(double xToValue, double yToValue, double duration, double delay)
        {
            // The returned timelines target this icon's transform by name, so they only resolve
            // inside the scope registered earlier.
            return this.animationUtil.GetTranslationAnimation(xToValue, yToValue, duration, delay, this.translateTransformName);
        }

        /// <summary>
        /// To get scale animation
        /// </summary>
        /// <param name="xToValue">X co-ordinate value to</param>
        /// <param name="yToValue">Y co-ordinate value to</param>
        /// <param name="duration">animation duration</param>
        /// <param name="delay">delay for start</param>
        /// <returns>List of Timeline</returns>
        public List<System.Windows.Media.Animation.Timeline> GetScaleAnimation(double xToValue, double yToValue, double duration, double delay)
        {
            return this.animationUtil.GetScaleAnimation(xToValue, yToValue, duration, delay, this.scaleTransformName);
        }

        /// <summary>
        /// To get fade in animation
        /// </summary>
        /// <param name="duration">animation duration</param>
        /// <param name="delay">delay for start</param>
        /// <returns>DoubleAnimationUsingKeyFrames</returns>
        public DoubleAnimationUsingKeyFrames GetFadeInAnimation(double duration, double delay)
        {
            // Fade animations target the control itself rather than a named transform, so they
            // need no registered name.
            return this.animationUtil.GetFadeInAnimation(duration, delay, this);
        }

        /// <summary>
        /// To get fade out animation
        /// </summary>
        /// <param name="duration">animation duration</param>
        /// <param name="delay">delay for start</param>
        /// <returns>DoubleAnimationUsingKeyFrames</returns>
        public DoubleAnimationUsingKeyFrames GetFadeOutAnimation(double duration, double delay)
        {
            return this.animationUtil.GetFadeOutAnimation(duration, delay, this);
        }

        /// <summary>
        /// Event handler for Conference Control Button Click
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ConfControlButtonClickHandler(object sender, RoutedEventArgs e)
        {
            // The button click is re-raised as a bubbling routed event, so handlers on ancestor
            // elements receive CustomClick.
            this.RaiseCustomClickEvent();
        }

        #endregion

        #region Public Events Members

        /// <summary>
        /// Routed event that is raised when the conference control button is clicked.
        /// </summary>
        public event RoutedEventHandler CustomClick
        {
            add { this.AddHandler(CustomClickEvent, value); }
            remove { this.RemoveHandler(CustomClickEvent, value); }
        }

        #endregion


        #region Private Members

        /// <summary>
        /// To raise CustomClick event
        /// </summary>
        private void RaiseCustomClickEvent()
        {
            this.RaiseEvent(new RoutedEventArgs(CustomClickEvent));
        }
        #endregion Private Members

        #region Private Fields

        /// <summary>
        /// CustomClickEvent - Routed event raised on conference button click.
        /// </summary>
        public static readonly RoutedEvent CustomClickEvent = EventManager.RegisterRoutedEvent("CustomClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ConferenceIcon));

        /// <summary>
        /// To Save TranslateTransform Name
        /// </summary>
        private readonly string translateTransformName;

        /// <summary>
        /// To Save ScaleTransform Name
        /// </summary>
        private readonly string scaleTransformName;

        /// <summary>
        /// AnimationUtil object
        /// </summary>
        private readonly AnimationUtil animationUtil;

        /// <summary>
        /// FrameworkElement object
        /// </summary>
        private FrameworkElement animationNameScopeObj = null;

        /// <summary>
        /// TranslateTransform object
        /// </summary>
        private TranslateTransform translateTransform;

        /// <summary>
        /// ScaleTransform object
        /// </summary>
        private ScaleTransform scaleTransform;

        /// <summary>
        /// TransformGroup object
        /// </summary>
        private TransformGroup transformGrp;
        #endregion
    }

    #endregion ConferenceIcon
}
