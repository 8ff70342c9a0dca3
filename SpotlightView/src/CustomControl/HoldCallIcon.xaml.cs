using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using SpotlightView.Enums;
using SpotlightView.StateMachine;
using SpotlightView.Utility;
using System.Windows.Markup;

#pragma warning disable 1591

namespace SpotlightView.CustomControl
{
    public partial class HoldCallIcon : UserControl
    {
        /// <summary>
        /// Bubbling event raised on each inner button click, so parent elements can handle hold
        /// clicks from any icon.
        /// </summary>
        public static readonly RoutedEvent CustomClickEvent = EventManager.RegisterRoutedEvent("CustomClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HoldCallIcon));

        // The name of this object needs to be kept unique as it is registered dynamically with a frameworkElement which is a NameScope originator!!
        private readonly String translateTransformName;
        /// <summary>
        /// The hash code suffix keeps the names of different instances apart inside one shared name
        /// scope. RegisterName throws on a duplicate name.
        /// </summary>
        private readonly String scaleTransformName;

        private readonly AnimationUtil animationUtil;

        private FrameworkElement animationNameScopeObj;

        private TransformGroup transformGrp;
        private TranslateTransform translateTransform;
        private ScaleTransform scaleTransform;

        public HoldCallIcon() : this(new AnimationUtil())
        {
        }
        
        private HoldCallIcon(AnimationUtil util): base()
        {
            this.InitializeComponent();
            this.animationUtil = util;
            this.translateTransform = new TranslateTransform(0d, 0d);
            // Scale starts at 0, so the icon is invisible until InitTransformations or an
            // animation sets it.
            this.scaleTransform = new ScaleTransform(0d, 0d);
            this.translateTransformName = "TT_" + "HoldCallIconAnimation" + this.GetHashCode();
            this.scaleTransformName = "Sc_" + "HoldCallIconAnimation" + this.GetHashCode();
            this.transformGrp = new TransformGroup();
            this.transformGrp.Children.Add(this.translateTransform);
            this.transformGrp.Children.Add(this.scaleTransform);
            // Translate is applied before scale, so the scale also applies to the translation.
            this.RenderTransform = this.transformGrp;
        }

        public event RoutedEventHandler CustomClick
        {
            add { this.AddHandler(CustomClickEvent, value); }
            remove { this.RemoveHandler(CustomClickEvent, value); }
        }

        /// <summary>
        /// In order for the animations to work properly the name of the object on which the renderTransform is defined needs to be registered with the 
        /// object that is the nameScope originator.
        /// </summary>
        /// <param name="obj">The top most object which is the originator of the element name scope. This is the object participating in the animation.</param>
        public void SetAnimationNameScopeObject(FrameworkElement obj)
        {
            // Must be called before any animation or StopRenderTransformAnimations, because the
            // storyboards find the transforms by the names registered here.
            this.animationNameScopeObj = obj;

            // The FindName checks make repeat calls on the same scope object harmless.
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
            this.animationUtil.StopClockOnTranslateTransformPropertyAnimation(this.translateTransformName, this.animationNameScopeObj);
            this.animationUtil.StopClockOnScaleTransformPropertyAnimation(this.scaleTransformName, this.animationNameScopeObj);
        }

        public void InitTransformations(Double Tx, Double Ty, Double Sx, Double Sy)
        {
            this.translateTransform.X = Tx;
            this.translateTransform.Y = Ty;

            this.scaleTransform.ScaleX = Sx;
            this.scaleTransform.ScaleY = Sy;
        }

        public DoubleAnimationUsingKeyFrames GetFadeInAnimation(Double duration, Double delay)
        {
            return this.animationUtil.GetFadeInAnimation(duration, delay, this);
        }

        public DoubleAnimationUsingKeyFrames GetFadeOutAnimation(Double duration, Double delay)
        {
            return this.animationUtil.GetFadeOutAnimation(duration, delay, this);
        }

        public List<Timeline> GetTranslationAnimation(Double xToValue, Double yToValue, Double duration, Double delay)
        {
            return this.animationUtil.GetTranslationAnimation(xToValue, yToValue, duration, delay, this.translateTransformName);
        }

        public List<Timeline> GetScaleAnimation(Double xToValue, Double yToValue, Double duration, Double delay)
        {
            return this.animationUtil.GetScaleAnimation(xToValue, yToValue, duration, delay, this.scaleTransformName);
        }

        private void HoldButtonClickHandler(object sender, RoutedEventArgs e)
        {
            this.RaiseCustomClickEvent();
        }

        private void RaiseCustomClickEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(HoldCallIcon.CustomClickEvent);
            RaiseEvent(newEventArgs);
        }

    }

}
