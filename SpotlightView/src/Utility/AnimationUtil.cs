namespace SpotlightView.Utility
{
    using System;
    using System.Resources;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;

    /// <summary>
    /// This is the class that will be use as an helper class to do all the Animation routines
    /// </summary>
    /// 
    /// <remarks> 
    /// This Class is a collection of the all the animations. This file is a work in progress and might not contain all the required animation 
    /// blocks.
    /// </remarks>
    public class AnimationUtil
    {
        #region Public methods

        /// <summary>
        /// Gets the translation animation.
        /// </summary>
        /// <param name="xToValue">The x to value.</param>
        /// <param name="yToValue">The y to value.</param>
        /// <param name="duration">The duration.</param>
        /// <param name="delay">The delay.</param>
        /// <param name="controlToAnimateName">Name of the control to animate.</param>
        /// <returns></returns>
        public List<Timeline> GetTranslationAnimation(double xToValue, double yToValue, double duration, double delay, string controlToAnimateName)
        {
            // Returns two timelines, X first and then Y, sharing the same duration, delay and
            // target name. Both must be added to a storyboard whose name scope can resolve
            // controlToAnimateName.
            List<Timeline> timelineList = new List<Timeline>();

            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();

            Storyboard.SetTargetName(animation, controlToAnimateName);
            // The path is the transform's own X property, so the name must refer to the
            // TranslateTransform itself, not to the element that carries it.
            Storyboard.SetTargetProperty(animation, new PropertyPath(TranslateTransform.XProperty));

            EasingDoubleKeyFrame keyframe = new EasingDoubleKeyFrame();
            // There is one key frame at the end and no easing function, so the value moves
            // linearly from its current value. For example, a duration of 300 and a delay of 100
            // reach the target between 100 and 400 ms after the storyboard starts.
            keyframe.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration));
            keyframe.Value = xToValue;
            animation.KeyFrames.Add(keyframe);

            animation.BeginTime = TimeSpan.FromMilliseconds(delay);

            timelineList.Add(animation);

            // A new instance is needed here; reusing the first one would retarget it to Y.
            animation = new DoubleAnimationUsingKeyFrames();

            Storyboard.SetTargetName(animation, controlToAnimateName);
            Storyboard.SetTargetProperty(animation, new PropertyPath(TranslateTransform.YProperty));

            keyframe = new EasingDoubleKeyFrame();
            keyframe.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration));
            keyframe.Value = yToValue;

            animation.KeyFrames.Add(keyframe);

            animation.BeginTime = TimeSpan.FromMilliseconds(delay);

            timelineList.Add(animation);

            return timelineList;
        }

        /// <summary>
        /// Gets the scale animation.
        /// </summary>
        /// <param name="xToValue">The x to value.</param>
        /// <param name="yToValue">The y to value.</param>
        /// <param name="duration">The duration.</param>
        /// <param name="delay">The delay.</param>
        /// <param name="controlToAnimateName">Name of the control to animate.</param>
        /// <returns></returns>
        public List<Timeline> GetScaleAnimation(double xToValue, double yToValue, double duration, double delay, string controlToAnimateName)
        {
            List<Timeline> timelineList = new List<Timeline>();

            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();

            Storyboard.SetTargetName(animation, controlToAnimateName);
            // Scale is applied about the transform's center, and the name must refer to a
            // ScaleTransform.
            Storyboard.SetTargetProperty(animation, new PropertyPath(ScaleTransform.ScaleXProperty));

            EasingDoubleKeyFrame keyframe = new EasingDoubleKeyFrame();
            keyframe.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration));
            keyframe.Value = xToValue;

            animation.KeyFrames.Add(keyframe);

            animation.BeginTime = TimeSpan.FromMilliseconds(delay);

            timelineList.Add(animation);

            animation = new DoubleAnimationUsingKeyFrames();

            Storyboard.SetTargetName(animation, controlToAnimateName);
            Storyboard.SetTargetProperty(animation, new PropertyPath(ScaleTransform.ScaleYProperty));

            keyframe = new EasingDoubleKeyFrame();

            keyframe.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration));
            keyframe.Value = yToValue;

            animation.KeyFrames.Add(keyframe);

            animation.BeginTime = TimeSpan.FromMilliseconds(delay);

            timelineList.Add(animation);

            return timelineList;
        }

        /// <summary>
        /// Gets the FADE in animation.
        /// </summary>
        /// <param name="duration">The duration.</param>
        /// <param name="delay">The delay.</param>
        /// <param name="controlToAnimate">The control to animate.</param>
        /// <returns></returns>
        public DoubleAnimationUsingKeyFrames GetFadeInAnimation(double duration, double delay, UIElement controlToAnimate)
        {
            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();

            // SetTarget uses the element reference, so unlike the translation and scale animations
            // no name scope is needed.
            Storyboard.SetTarget(animation, controlToAnimate);
            Storyboard.SetTargetProperty(animation, new PropertyPath(UIElement.OpacityProperty));

            EasingDoubleKeyFrame keyframe = new EasingDoubleKeyFrame();

            keyframe.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration));
            // The fade runs from the current opacity, so an element already at 1 shows no change.
            keyframe.Value = 1;

            animation.KeyFrames.Add(keyframe);

            animation.BeginTime = TimeSpan.FromMilliseconds(delay);

            return animation;
        }

        /// <summary>
        /// Gets the fade out animation.
        /// </summary>
        /// <param name="duration">The duration.</param>
        /// <param name="delay">The delay.</param>
        /// <param name="controlToAnimate">The control to animate.</param>
        /// <returns></returns>
        public DoubleAnimationUsingKeyFrames GetFadeOutAnimation(double duration, double delay, UIElement controlToAnimate)
        {
            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();

            Storyboard.SetTarget(animation, controlToAnimate);
            Storyboard.SetTargetProperty(animation, new PropertyPath(UIElement.OpacityProperty));

            EasingDoubleKeyFrame keyframe = new EasingDoubleKeyFrame();

            keyframe.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration));
            // At opacity 0 the element is still in layout and still receives input.
            keyframe.Value = 0;

            animation.KeyFrames.Add(keyframe);

            animation.BeginTime = TimeSpan.FromMilliseconds(delay);
            return animation;
        }

        /// <summary>
        /// Stop clock on translate transform property animation.
        /// </summary>
        /// <param name="animationNameScope">The animation name scope.</param>
        public void StopClockOnTranslateTransformPropertyAnimation(string propertyName, FrameworkElement animationNameScope)
        {
            // propertyName is looked up as a name in the scope. If it is missing or is not a
            // TranslateTransform, nothing happens.
            TranslateTransform translateTransform = animationNameScope.FindName(propertyName) as TranslateTransform;

            if (translateTransform != null)
            {
                // Clearing the animations returns each property to its base value, so the current
                // values are read first and written back. For example, an X animation from 0 to
                // 200 stopped at 120 keeps X at 120 instead of jumping back to 0.
                double x = translateTransform.X;
                double y = translateTransform.Y;

                translateTransform.BeginAnimation(TranslateTransform.XProperty, null);
                translateTransform.BeginAnimation(TranslateTransform.YProperty, null);

                translateTransform.X = x;
                translateTransform.Y = y;
            }
        }

        /// <summary>
        /// Stop clock on scale transform property animation.
        /// </summary>
        /// <param name="animationNameScope">The animation name scope.</param>
        public void StopClockOnScaleTransformPropertyAnimation(string propertyName, FrameworkElement animationNameScope)
        {
            ScaleTransform scaleTransform = animationNameScope.FindName(propertyName) as ScaleTransform;

            if (scaleTransform != null)
            {
                double centerX = scaleTransform.CenterX;
                double centerY = scaleTransform.CenterY;
                double scaleX = scaleTransform.ScaleX;
                double scaleY = scaleTransform.ScaleY;

                // The center properties are cleared as well, although the scale animation built
                // above targets only ScaleX and ScaleY.
                scaleTransform.BeginAnimation(ScaleTransform.CenterXProperty, null);
                scaleTransform.BeginAnimation(ScaleTransform.CenterYProperty, null);
                scaleTransform.BeginAnimation(ScaleTransform.ScaleXProperty, null);
                scaleTransform.BeginAnimation(ScaleTransform.ScaleYProperty, null);

                scaleTransform.CenterX = centerX;
                scaleTransform.CenterY = centerY;
                scaleTransform.ScaleX = scaleX;
                scaleTransform.ScaleY = scaleY;
            }
        }

        /// <summary>
        /// Stop clock on skew transform property animation.
        /// </summary>
        /// <param name="animationNameScope">The animation name scope.</param>
        public void StopClockOnSkewTransformPropertyAnimation(string propertyName, FrameworkElement animationNameScope)
        {
            SkewTransform skewTransform = animationNameScope.FindName(propertyName) as SkewTransform;

            if (skewTransform != null)
            {
                double angleX = skewTransform.AngleX;
                double angleY = skewTransform.AngleY;
                double centerX = skewTransform.CenterX;
                double centerY = skewTransform.CenterY;

                skewTransform.BeginAnimation(SkewTransform.AngleXProperty, null);
                skewTransform.BeginAnimation(SkewTransform.AngleYProperty, null);
                skewTransform.BeginAnimation(SkewTransform.CenterXProperty, null);
                skewTransform.BeginAnimation(SkewTransform.CenterYProperty, null);

                skewTransform.AngleX = angleX;
                skewTransform.AngleY = angleY;
                skewTransform.CenterX = centerX;
                skewTransform.CenterY = centerY;
            }
        }

        /// <summary>
        /// Updates the visibility.
        /// </summary>
        /// <param name="pathControl">The path control.</param>
        /// <param name="newVisibility">The new visibility.</param>
        public void UpdateVisibility(Shape pathControl, Visibility newVisibility)
        {
            // A null pathControl throws here. Collapsed also removes the shape from layout, while
            // Hidden keeps its space.
            if (pathControl.Visibility != newVisibility)
            {
                pathControl.Visibility = newVisibility;
            }
        }

        #endregion 
    }
}
