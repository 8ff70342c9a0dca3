using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

#region SuppressMessage

[module:
    SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Scope = "type", 
        Target = "SpotlightView.CallControlIcon.EndCallIcon", 
        Justification = "Object is created from EndCallIcon.xaml with resources")]

#endregion SuppressMessage

namespace SpotlightView.CustomControl
{
    using SpotlightView.Utility;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Interaction logic for EndCallIcon.xaml
    /// </summary>
    public partial class EndCallIcon : UserControl
    {
        /// <summary>
        /// Declare an event.
        /// </summary>
        public static readonly RoutedEvent CustomClickEvent = EventManager.RegisterRoutedEvent(
            "CustomClick",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(EndCallIcon));

        /// <summary>
        /// Animation util instance.
        /// </summary>
        private readonly SpotlightView.Utility.AnimationUtil animationUtil;

        /// <summary>
        /// Animation NameScope object instance.
        /// </summary>
        private FrameworkElement animationNameScopeObj;

        /// <summary>
        /// translation transform instance.
        /// </summary>
        private TranslateTransform translateTransform;

        /// <summary>
        /// Size(scale) transform instance.
        /// </summary>
        private ScaleTransform scaleTransform;

        /// <summary>
        /// Transform group instance which has translation and scaling instances.
        /// </summary>
        private TransformGroup transformGrp;

        /// <summary>
        /// Animation translate transform name.
        /// </summary>
        private readonly string translateTransformName;

        /// <summary>
        /// Animation scale transform name.
        /// </summary>
        private readonly string scaleTransformName;

        /// <summary>
        /// Initializes a new instance of the <see cref="EndCallIcon"/> class.
        /// </summary>
        public EndCallIcon() : this(new AnimationUtil())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EndCallIcon"/> class.
        /// </summary>
        /// <param name="util">AnimationUtil instance.</param>
        private EndCallIcon(AnimationUtil util)
        {
            // InitializeComponent runs first so the button's Click handler from the XAML is wired
            // before the transforms are built.
            this.InitializeComponent();
            this.animationUtil = util;

            // The scale starts at 0,0, so the icon renders with no size until InitTransformations
            // or a scale animation sets it.
            this.translateTransform = new System.Windows.Media.TranslateTransform(0, 0);
            this.scaleTransform = new System.Windows.Media.ScaleTransform(0, 0);
            // Names carry this instance's hash code so several icons can register transforms in
            // one shared name scope without clashing; two instances with equal hash codes would
            // share a name and the second registration would be skipped.
            this.translateTransformName = "TT_" + "EndCallIconAnimation" + this.GetHashCode();
            // The prefix differs from the translate name, so the two registrations never collide
            // for the same instance.
            this.scaleTransformName = "Sc_" + "MuteCallIconAnimation" + this.GetHashCode();
            this.transformGrp = new System.Windows.Media.TransformGroup();
            // Translate is added before scale, so scaling is applied after the translation and
            // also scales the offset: a translate of 10 with scale 0.5 moves the icon 5 units.
            this.transformGrp.Children.Add(this.translateTransform);
            this.transformGrp.Children.Add(this.scaleTransform);
            // Storyboards reach these transforms through the names registered in
            // SetAnimationNameScopeObject, not through this property.
            this.RenderTransform = this.transformGrp;
        }

        /// <summary>
        /// Custom Click event to be raised when user clicks the Button.
        /// </summary>
        public event RoutedEventHandler CustomClick
        {
            // Handlers go through the routed event system, so CustomClick also bubbles to
            // ancestors that listen for CustomClickEvent.
            add { this.AddHandler(CustomClickEvent, value); }
            remove { this.RemoveHandler(CustomClickEvent, value); }
        }

        /// <summary>
        /// Sets the animation name scope object.
        /// </summary>
        /// <param name="obj">FrameworkElement object with handle to animation scope.</param>
        public void SetAnimationNameScopeObject(FrameworkElement obj)
        {
            // Must be called before any animation method; until then the name scope is null and
            // StopRenderTransformAnimations passes null on.
            this.animationNameScopeObj = obj;

            // The lookup makes repeat calls with the same scope harmless, since RegisterName
            // throws when the name is already taken.
            if (this.animationNameScopeObj.FindName(this.translateTransformName) == null)
            {
                this.animationNameScopeObj.RegisterName(this.translateTransformName, this.translateTransform);
            }

            if (this.animationNameScopeObj.FindName(this.scaleTransformName) == null)
            {
                this.animationNameScopeObj.RegisterName(this.scaleTransformName, this.scaleTransform);
            }
        }

        /// <summary>
        /// Stops on going render transform animations.
        /// </summary>
        public void StopRenderTransformAnimations()
        {
            // Stops both animations so values set afterwards by InitTransformations are not
            // overridden by a running clock.
            this.animationUtil.StopClockOnTranslateTransformPropertyAnimation(
                this.translateTransformName, this.animationNameScopeObj);
            this.animationUtil.StopClockOnScaleTransformPropertyAnimation(this.scaleTransformName, this.animationNameScopeObj);
        }

        /// <summary>
        /// Initializes transformation attributes to initial values.
        /// </summary>
        /// <param name="Tx">Translation along X axis.</param>
        /// <param name="Ty">Translation along Y axis.</param>
        /// <param name="Sx">Size along X axis.</param>
        /// <param name="Sy">Size along Y axis.</param>
        /// <param name="position">SpotlightPositionEnum value.</param>
        public void InitTransformations(double Tx, double Ty, double Sx, double Sy, SpotlightPositionEnum position)
        {
            // The position argument is not used here; only the four numbers are applied.
            this.translateTransform.X = Tx;
            this.translateTransform.Y = Ty;
            this.scaleTransform.ScaleX = Sx;
            this.scaleTransform.ScaleY = Sy;
        }

        /// <summary>
        /// Gets fade in animation.
        /// </summary>
        /// <param name="duration">Animation duration.</param>
        /// <param name="delay">Animation delay.</param>
        /// <returns>Animation timeline instance.</returns>
        public DoubleAnimationUsingKeyFrames GetFadeInAnimation(double duration, double delay)
        {
            return this.animationUtil.GetFadeInAnimation(duration, delay, this);
        }

        /// <summary>
        /// Gets fade outt animation.
        /// </summary>
        /// <param name="duration">Animation duration.</param>
        /// <param name="delay">Animation delay.</param>
        /// <returns>Animation timeline instance.</returns>
        public DoubleAnimationUsingKeyFrames GetFadeOutAnimation(double duration, double delay)
        {
            return this.animationUtil.GetFadeOutAnimation(duration, delay, this);
        }

        /// <summary>
        /// Gets translation animation.
        /// </summary>
        /// <param name="xToValue">X value to translate.</param>
        /// <param name="yToValue">Y value to translate.</param>
        /// <param name="duration">Animation duration.</param>
        /// <param name="delay">Animation delay.</param>
        /// <returns>List of animation timeline instance.</returns>
        public List<Timeline> GetTranslationAnimation(double xToValue, double yToValue, double duration, double delay)
        {
            // Timelines target the transform by its registered name, so they only resolve inside
            // the scope passed to SetAnimationNameScopeObject.
            return this.animationUtil.GetTranslationAnimation(xToValue, yToValue, duration, delay, this.translateTransformName);
        }

        /// <summary>
        /// Gets scale animation.
        /// </summary>
        /// <param name="xToValue">X value to scale.</param>
        /// <param name="yToValue">Y value to scale.</param>
        /// <param name="duration">Animation duration.</param>
        /// <param name="delay">Animation delay.</param>
        /// <returns>List of animation timeline instance.</returns>
        public List<Timeline> GetScaleAnimation(double xToValue, double yToValue, double duration, double delay)
        {
            return this.animationUtil.GetScaleAnimation(xToValue, yToValue, duration, delay, this.scaleTransformName);
        }

        /// <summary>
        /// Event method to handle button click.
        /// </summary>
        /// <param name="sender">Object which raised this event.</param>
        /// <param name="e">Routed Event Args instance.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "sender is internal class over which we have full control.", Scope = "member", Target = "SpotlightView.CallControlIcon.EndCallIcon.EndButtonClickHandler(System.Object,System.Windows.RoutedEventArgs):System.Void")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "sender is internal class over which we have full control.", Scope = "member", Target = "SpotlightView.CallControlIcon.EndCallIcon.EndButtonClickHandler(System.Object,System.Windows.RoutedEventArgs):System.Void")]
        private void EndButtonClickHandler(object sender, RoutedEventArgs e)
        {
            // The Button's own Click is turned into CustomClick raised from this control, so
            // listeners see EndCallIcon as the source.
            this.RaiseCustomClickEvent();
        }

        /// <summary>
        /// Raise custom click event.
        /// </summary>
        private void RaiseCustomClickEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(EndCallIcon.CustomClickEvent);
            this.RaiseEvent(newEventArgs);
        }
    }
}
