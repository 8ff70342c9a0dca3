/*
 * Builds WPF key-frame animations that resize a spotlight's two scale transforms when it moves
 * from one SpotlightPositionEnum position to another. The single method looks up target scales per
 * position in rotationAnimationFactors and returns DoubleAnimationUsingKeyFrames timelines that
 * address the transforms only by the names in spotlightScaleTransformName and
 * spotlightBaseScaleTransformName. Most handled moves yield four timelines that reach the
 * destination's scale and base scale at the end of the duration. Left-to-Right and Right-to-Left
 * moves instead pass through the Behind scale in two halves and leave the base scale alone. The
 * caller must add the timelines to a Storyboard run in a name scope where both names resolve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using SpotlightView;

namespace SpotlightView.CustomControl
{
    public partial class SpotlightInstance : UserControl
    {
        /// <summary>
        /// Gets the spotlight scale key frames from position <paramref name="from"/> to position <paramref name="to"/> with duration <paramref name="duration"/>.
        /// </summary>
        /// <param name="from">The from.</param>
        /// <param name="to">To.</param>
        /// <param name="duration">The duration.</param>
        /// <returns>The key frames</returns>
        private List<Timeline> GetSpotlightScaleKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            // A new list is built on each call, and duration is read as milliseconds throughout.
            // The timelines returned are not yet attached to any storyboard.
            List<Timeline> timelines = new List<Timeline>();
            DoubleAnimationUsingKeyFrames spotlightScaleAnimation;
            DoubleAnimationUsingKeyFrames spotlightBaseScaleAnimation;
            // The four target values start at 0 and only the branches below that name a position
            // overwrite them. A pair that matches no branch, such as Main to Main, Left to Next or
            // Behind to Main, reaches the shared tail with all four still 0, so both transforms
            // are animated to zero scale.
            double spotlightBaseScaleX = 0;
            double spotlightBaseScaleY = 0;
            double spotlightScaleX = 0;
            double spotlightScaleY = 0;

            // Every branch that falls through to the shared tail reads the factors of its
            // destination position. The final scale therefore depends only on to, while from only
            // decides whether the pair is handled at all.
            if (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Main == to || SpotlightPositionEnum.Next == from && SpotlightPositionEnum.Main == to)
            {
                spotlightScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlighScale.ScaleX;
                spotlightScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlighScale.ScaleY;
                spotlightBaseScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlighBaseScale.ScaleX;
                spotlightBaseScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlighBaseScale.ScaleY;
            }
            else if (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Main == to)
            {
                // Left to Main sets exactly the same Main targets as the Right/Next branch above.
                spotlightScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlighScale.ScaleX;
                spotlightScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlighScale.ScaleY;
                spotlightBaseScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlighBaseScale.ScaleX;
                spotlightBaseScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlighBaseScale.ScaleY;
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Left == to)
            {
                // Main to Left takes the Left factors for both transforms.
                spotlightScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlighScale.ScaleX;
                spotlightScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlighScale.ScaleY;
                spotlightBaseScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlighBaseScale.ScaleX;
                spotlightBaseScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlighBaseScale.ScaleY;
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Right == to || SpotlightPositionEnum.Behind == from && SpotlightPositionEnum.Right == to || SpotlightPositionEnum.Next == from && SpotlightPositionEnum.Right == to)
            {
                // Main, Behind or Next moving to Right all end at the Right factors.
                spotlightScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlighScale.ScaleX;
                spotlightScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlighScale.ScaleY;
                spotlightBaseScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlighBaseScale.ScaleX;
                spotlightBaseScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlighBaseScale.ScaleY;
            }
            else if (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Behind == to)
            {
                // Left to Behind ends at the Behind factors; Right to Behind further down uses the
                // same values.
                spotlightScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlighScale.ScaleX;
                spotlightScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlighScale.ScaleY;
                spotlightBaseScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlighBaseScale.ScaleX;
                spotlightBaseScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlighBaseScale.ScaleY;
            }
            else if (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Next == to || SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Next == to)
            {
                // Right or Main moving to Next ends at the Next factors.
                spotlightScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Next].SpotlighScale.ScaleX;
                spotlightScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Next].SpotlighScale.ScaleY;
                spotlightBaseScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Next].SpotlighBaseScale.ScaleX;
                spotlightBaseScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Next].SpotlighBaseScale.ScaleY;
            }
            else if (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Right == to)
            {
                // Left to Right skips the shared tail and builds two stages on the spotlight scale
                // transform only. The first pair reaches the Behind scale at half the duration,
                // and the second pair carries on from there to the Right scale. For example, with
                // duration 400 the Behind values are reached at 200 ms and the Right values at 400
                // ms.
                spotlightScaleAnimation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(spotlightScaleAnimation, this.spotlightScaleTransformName);
                Storyboard.SetTargetProperty(spotlightScaleAnimation, new PropertyPath(ScaleTransform.ScaleXProperty));
                // A single key frame with no easing function interpolates from the property's
                // value when the animation starts to Behind ScaleX, over the first half of the
                // duration.
                spotlightScaleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame() { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * .5)), Value = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlighScale.ScaleX });
                timelines.Add(spotlightScaleAnimation);
                spotlightScaleAnimation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(spotlightScaleAnimation, this.spotlightScaleTransformName);
                Storyboard.SetTargetProperty(spotlightScaleAnimation, new PropertyPath(ScaleTransform.ScaleYProperty));
                spotlightScaleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame() { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * .5)), Value = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlighScale.ScaleY });
                timelines.Add(spotlightScaleAnimation);
                // The second stage is built the same way but targets the Right factors.
                spotlightScaleAnimation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(spotlightScaleAnimation, this.spotlightScaleTransformName);
                Storyboard.SetTargetProperty(spotlightScaleAnimation, new PropertyPath(ScaleTransform.ScaleXProperty));
                spotlightScaleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame() { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * .5)), Value = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlighScale.ScaleX });
                // KeyTime is measured from the animation's own begin time. A key frame at half the
                // duration, on an animation that begins at half the duration, therefore lands at
                // the full duration, right after the first stage has reached the Behind values.
                spotlightScaleAnimation.BeginTime = TimeSpan.FromMilliseconds(duration * .5);
                timelines.Add(spotlightScaleAnimation);
                spotlightScaleAnimation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(spotlightScaleAnimation, this.spotlightScaleTransformName);
                Storyboard.SetTargetProperty(spotlightScaleAnimation, new PropertyPath(ScaleTransform.ScaleYProperty));
                spotlightScaleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame() { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * .5)), Value = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlighScale.ScaleY });
                spotlightScaleAnimation.BeginTime = TimeSpan.FromMilliseconds(duration * .5);
                timelines.Add(spotlightScaleAnimation);
                // The early return keeps the shared tail from adding base-scale animations, so on
                // this move the base scale transform is not animated and keeps whatever value it
                // already has.
                return timelines;
            }
            else if (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Behind == to)
            {
                // Right to Behind uses the same Behind factors as the Left to Behind branch.
                spotlightScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlighScale.ScaleX;
                spotlightScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlighScale.ScaleY;
                spotlightBaseScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlighBaseScale.ScaleX;
                spotlightBaseScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlighBaseScale.ScaleY;
            }
            else if (SpotlightPositionEnum.Behind == from && SpotlightPositionEnum.Left == to)
            {
                // Behind to Left ends at the Left factors.
                spotlightScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlighScale.ScaleX;
                spotlightScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlighScale.ScaleY;
                spotlightBaseScaleX = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlighBaseScale.ScaleX;
                spotlightBaseScaleY = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlighBaseScale.ScaleY;
            }
            else if (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Left == to)
            {
                // Right to Left mirrors Left to Right: it reaches the Behind scale at half the
                // duration, then the Left scale at the full duration. The base scale is again left
                // untouched.
                spotlightScaleAnimation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(spotlightScaleAnimation, this.spotlightScaleTransformName);
                Storyboard.SetTargetProperty(spotlightScaleAnimation, new PropertyPath(ScaleTransform.ScaleXProperty));
                spotlightScaleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame() { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * .5)), Value = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlighScale.ScaleX });
                timelines.Add(spotlightScaleAnimation);
                spotlightScaleAnimation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(spotlightScaleAnimation, this.spotlightScaleTransformName);
                Storyboard.SetTargetProperty(spotlightScaleAnimation, new PropertyPath(ScaleTransform.ScaleYProperty));
                spotlightScaleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame() { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * .5)), Value = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlighScale.ScaleY });
                timelines.Add(spotlightScaleAnimation);
                spotlightScaleAnimation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(spotlightScaleAnimation, this.spotlightScaleTransformName);
                Storyboard.SetTargetProperty(spotlightScaleAnimation, new PropertyPath(ScaleTransform.ScaleXProperty));
                // The second stage begins at half the duration and targets the Left factors, so
                // its frame lands at the full duration.
                spotlightScaleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame() { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * .5)), Value = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlighScale.ScaleX });
                spotlightScaleAnimation.BeginTime = TimeSpan.FromMilliseconds(duration * .5);
                timelines.Add(spotlightScaleAnimation);
                spotlightScaleAnimation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(spotlightScaleAnimation, this.spotlightScaleTransformName);
                Storyboard.SetTargetProperty(spotlightScaleAnimation, new PropertyPath(ScaleTransform.ScaleYProperty));
                spotlightScaleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame() { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * .5)), Value = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlighScale.ScaleY });
                spotlightScaleAnimation.BeginTime = TimeSpan.FromMilliseconds(duration * .5);
                timelines.Add(spotlightScaleAnimation);
                // The early return again keeps the shared tail from adding base-scale animations
                // for this move.
                return timelines;
            }

            // Shared tail for every other pair: four single-frame animations that each reach their
            // target exactly at the full duration. Each frame has no easing function, so it moves
            // linearly from the property's current value. For example, with duration 300 and a
            // chosen ScaleX of 1.2, ScaleX goes from its current value to 1.2 over 300 ms.
            spotlightScaleAnimation = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(spotlightScaleAnimation, this.spotlightScaleTransformName);
            Storyboard.SetTargetProperty(spotlightScaleAnimation, new PropertyPath(ScaleTransform.ScaleXProperty));
            spotlightScaleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame() {KeyTime=KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value=spotlightScaleX});
            timelines.Add(spotlightScaleAnimation);
            // ScaleY of the same spotlight transform is driven by its own timeline, because each
            // timeline can target only one property.
            spotlightScaleAnimation = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(spotlightScaleAnimation, this.spotlightScaleTransformName);
            Storyboard.SetTargetProperty(spotlightScaleAnimation, new PropertyPath(ScaleTransform.ScaleYProperty));
            spotlightScaleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame() {KeyTime=KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value=spotlightScaleY});
            timelines.Add(spotlightScaleAnimation);
            // The base scale animations target the other transform name, so the spotlight and its
            // base can reach different scales at the same moment.
            spotlightBaseScaleAnimation = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(spotlightBaseScaleAnimation, this.spotlightBaseScaleTransformName);
            Storyboard.SetTargetProperty(spotlightBaseScaleAnimation, new PropertyPath(ScaleTransform.ScaleXProperty));
            spotlightBaseScaleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame() {KeyTime=KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value=spotlightBaseScaleX});
            timelines.Add(spotlightBaseScaleAnimation);
            spotlightBaseScaleAnimation = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(spotlightBaseScaleAnimation, this.spotlightBaseScaleTransformName);
            Storyboard.SetTargetProperty(spotlightBaseScaleAnimation, new PropertyPath(ScaleTransform.ScaleYProperty));
            spotlightBaseScaleAnimation.KeyFrames.Add(new EasingDoubleKeyFrame() {KeyTime=KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value=spotlightBaseScaleY});
            timelines.Add(spotlightBaseScaleAnimation);
            // The list holds, in order, spotlight ScaleX, spotlight ScaleY, base ScaleX and base
            // ScaleY, all ending at the full duration.
            return timelines;
        }
    }
}
