/*
 * Builds the animation timelines that move one spotlight between the named positions Main, Left,
 * Right, Behind and Next, covering the Y skew angles and the canvas and anchor opacity, and
 * gathers them with the other per-aspect builders into one list. Each builder maps the (from, to)
 * pair to target values, usually read from rotationAnimationFactors for the destination. It emits
 * DoubleAnimationUsingKeyFrames with a single key frame, so WPF interpolates from the property's
 * current value. Left-to-Right and Right-to-Left moves are split into two phases with separate
 * BeginTimes. GetRotateKeyFramesToPosition is the public entry: it skips identical positions,
 * concatenates the builders' output in a fixed order and records the destination on
 * SpotlightViewModel. The skew builder also writes the skew transform's center while building, so
 * calling it changes the control before any storyboard starts.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SpotlightView.CustomControl
{
    /// <summary>
    /// Interaction logic for SpotlightInstance.xaml
    /// </summary>
    public partial class SpotlightInstance
    {
        #region SkewY rotation

        /// <summary>
        /// Returns timelines that animate AngleX and AngleY of the skew transform named by
        /// spotlightSkewTransformYName toward the SpotlightSkewY factors of the destination. For
        /// most pairs a branch fills tempAngleX/tempAngleY, sets the center, picks an easing mode
        /// and falls through to the shared two-timeline block at the end. The Left/Right crossings
        /// build four timelines and return early. Across the branches, arriving at Main or Behind
        /// uses EaseIn, and arriving at Left, Right or Next uses EaseOut. A pair matched by no
        /// branch leaves the center untouched and animates both angles to 0.
        /// </summary>
        private List<Timeline> GetSpotlightSkewYKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            var skewKeyFramesTimelines = new List<Timeline>();
            var doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();

            // Multiplier on duration for the fall-through key frames. At 1.0 the single key frame
            // lands exactly at the end of the move, e.g. at 500 ms for a duration of 500.
            var scaleDurationCoeff = 1.0;
            // One easing instance is shared by both fall-through animations, so AngleX and AngleY
            // follow the same curve. If no branch sets its mode, it keeps the EasingFunctionBase
            // default, EaseOut.
            var circleEaseScale = new CircleEase();

            // These stay 0 for unmatched pairs, so such moves flatten the skew to zero angles.
            double tempAngleX = 0;
            double tempAngleY = 0;

            // Arriving at Main from Right or Next: the pivot jumps to Main's center at once, and
            // the angles ease in toward Main's values.
            if ((SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Next == from && SpotlightPositionEnum.Main == to))
            {
                // The center is assigned, not animated, so the new pivot applies immediately and
                // the angle animation then skews around it.
                spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlightSkewY.CenterX;
                spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlightSkewY.CenterY;

                tempAngleX = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlightSkewY.AngleX;
                tempAngleY = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlightSkewY.AngleY;

                circleEaseScale.EasingMode = EasingMode.EaseIn;
            }
            else if ((SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Next == to) ||
                (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Next == to))
            {
                // Arriving at Next from Main or Right, with EaseOut. The angle and center
                // assignments are independent, so their order inside the branch has no effect.
                tempAngleX = this.rotationAnimationFactors[SpotlightPositionEnum.Next].SpotlightSkewY.AngleX;
                tempAngleY = this.rotationAnimationFactors[SpotlightPositionEnum.Next].SpotlightSkewY.AngleY;
                this.spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Next].SpotlightSkewY.CenterX;
                this.spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Next].SpotlightSkewY.CenterY;
                circleEaseScale.EasingMode = EasingMode.EaseOut;
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Left == to)
            {
                // Main to Left: the pivot and the angles come from the Left factors, with EaseOut
                // as for every arrival at a side position.
                this.spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewY.CenterX;
                this.spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewY.CenterY;

                tempAngleX = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewY.AngleX;
                tempAngleY = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewY.AngleY;
                circleEaseScale.EasingMode = EasingMode.EaseOut;
            }
            else if (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Behind == to)
            {
                // Left to Behind: Behind's pivot and angles with EaseIn, matching the rule that
                // arrivals at Behind ease in.
                this.spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.CenterX;
                this.spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.CenterY;

                tempAngleX = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.AngleX;
                tempAngleY = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.AngleY;
                circleEaseScale.EasingMode = EasingMode.EaseIn;
            }
            else if ((SpotlightPositionEnum.Behind == from && SpotlightPositionEnum.Right == to) ||
                (SpotlightPositionEnum.Next == from && SpotlightPositionEnum.Right == to))
            {
                // Arriving at Right from Behind or Next uses Right's pivot and angles with
                // EaseOut.
                this.spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewY.CenterX;
                this.spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewY.CenterY;

                tempAngleX = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewY.AngleX;
                tempAngleY = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewY.AngleY;
                circleEaseScale.EasingMode = EasingMode.EaseOut;
            }
            else if (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Right == to)
            {
                // Left to Right passes through Behind. The first pair of timelines eases in to
                // Behind's angles over the first half, and the second pair eases out to Right's
                // angles over the second half. Two separate easing instances keep the phases'
                // modes independent.
                var circleEaseScaleIn = new CircleEase();
                circleEaseScaleIn.EasingMode = EasingMode.EaseIn;

                var circleEaseScaleOut = new CircleEase();
                circleEaseScaleOut.EasingMode = EasingMode.EaseOut;

                // This is a plain assignment made while building. The Right center written below
                // replaces it before any timeline plays, so the Right pivot is the one in effect
                // during both phases.
                this.spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.CenterX;
                this.spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.CenterY;
                doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
                // Targeted by name, so the storyboard that plays this timeline must be able to
                // resolve spotlightSkewTransformYName in its name scope.
                Storyboard.SetTargetName(doubleAnimationUsingKeyFrames, this.spotlightSkewTransformYName);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(SkewTransform.AngleXProperty));
                // No BeginTime is set, so the key time is half the duration from the start. For
                // example, a duration of 800 reaches Behind's AngleX at 400 ms.
                doubleAnimationUsingKeyFrames.KeyFrames.Add(
                    new EasingDoubleKeyFrame
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                        Value = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.AngleX,
                        EasingFunction = circleEaseScaleIn
                    }
                );
                // First-phase timelines are added before the second-phase ones, and the caller
                // keeps this order when concatenating.
                skewKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);
                doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(doubleAnimationUsingKeyFrames, this.spotlightSkewTransformYName);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(SkewTransform.AngleYProperty));
                doubleAnimationUsingKeyFrames.KeyFrames.Add(
                    new EasingDoubleKeyFrame
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                        Value = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.AngleY,
                        EasingFunction = circleEaseScaleIn
                    }
                );
                skewKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);

                // The center is switched to Right's pivot immediately, not at the half-way point,
                // because nothing here is animated.
                this.spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewY.CenterX;
                this.spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewY.CenterY;
                doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(doubleAnimationUsingKeyFrames, this.spotlightSkewTransformYName);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(SkewTransform.AngleXProperty));
                // KeyTime counts from this timeline's own start. With the BeginTime of half the
                // duration set below, a duration of 800 gives a phase from 400 ms to 800 ms,
                // ending exactly when the whole move ends.
                doubleAnimationUsingKeyFrames.KeyFrames.Add(
                    new EasingDoubleKeyFrame
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                        Value = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewY.AngleX,
                        EasingFunction = circleEaseScaleOut
                    }
                );
                // Delays this phase until the first phase has reached Behind's angle. Without it,
                // both AngleX timelines would run over the same interval.
                doubleAnimationUsingKeyFrames.BeginTime = TimeSpan.FromMilliseconds(duration * 0.5);
                skewKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);
                doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(doubleAnimationUsingKeyFrames, this.spotlightSkewTransformYName);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(SkewTransform.AngleYProperty));
                doubleAnimationUsingKeyFrames.KeyFrames.Add(
                    new EasingDoubleKeyFrame
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                        Value = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewY.AngleY,
                        EasingFunction = circleEaseScaleOut
                    }
                );
                doubleAnimationUsingKeyFrames.BeginTime = TimeSpan.FromMilliseconds(duration * 0.5);
                skewKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);
                // The early return skips the fall-through block, which would otherwise append two
                // more timelines driving the angles toward 0.
                return skewKeyFramesTimelines;
            }
            else if (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Main == to)
            {
                // Left to Main: Main's angles and pivot with EaseIn, like the other arrivals at
                // Main.
                tempAngleX = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlightSkewY.AngleX;
                tempAngleY = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlightSkewY.AngleY;
                this.spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlightSkewY.CenterX;
                this.spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlightSkewY.CenterY;
                circleEaseScale.EasingMode = EasingMode.EaseIn;
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Right == to)
            {
                // Main to Right: Right's angles and pivot with EaseOut.
                tempAngleX = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewY.AngleX;
                tempAngleY = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewY.AngleY;
                this.spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewY.CenterX;
                this.spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewY.CenterY;
                circleEaseScale.EasingMode = EasingMode.EaseOut;
            }
            else if (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Behind == to)
            {
                // Right to Behind mirrors Left to Behind: Behind's pivot and angles with EaseIn.
                this.spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.CenterX;
                this.spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.CenterY;

                tempAngleX = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.AngleX;
                tempAngleY = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.AngleY;
                circleEaseScale.EasingMode = EasingMode.EaseIn;
            }
            else if (SpotlightPositionEnum.Behind == from && SpotlightPositionEnum.Left == to)
            {
                // Behind to Left mirrors Behind to Right: Left's pivot and angles with EaseOut.
                this.spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewY.CenterX;
                this.spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewY.CenterY;

                tempAngleX = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewY.AngleX;
                tempAngleY = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewY.AngleY;
                circleEaseScale.EasingMode = EasingMode.EaseOut;
            }
            else if (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Left == to)
            {
                // Right to Left mirrors Left to Right. It eases in to Behind's angles over the
                // first half, then eases out to Left's angles over the second half.
                var circleEaseScaleIn = new CircleEase();
                circleEaseScaleIn.EasingMode = EasingMode.EaseIn;

                var circleEaseScaleOut = new CircleEase();
                circleEaseScaleOut.EasingMode = EasingMode.EaseOut;

                // Overwritten by the Left center below during the same call, so Behind's pivot
                // never takes effect for this move.
                this.spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.CenterX;
                this.spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.CenterY;
                doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(doubleAnimationUsingKeyFrames, this.spotlightSkewTransformYName);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(SkewTransform.AngleXProperty));
                doubleAnimationUsingKeyFrames.KeyFrames.Add(
                    new EasingDoubleKeyFrame
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                        Value = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.AngleX,
                        EasingFunction = circleEaseScaleIn
                    }
                );
                skewKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);
                doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(doubleAnimationUsingKeyFrames, this.spotlightSkewTransformYName);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(SkewTransform.AngleYProperty));
                doubleAnimationUsingKeyFrames.KeyFrames.Add(
                    new EasingDoubleKeyFrame
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                        Value = this.rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewY.AngleY,
                        EasingFunction = circleEaseScaleIn
                    }
                );
                skewKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);

                // The final pivot for the whole Right-to-Left move, set at build time.
                this.spotlightSkewTransformY.CenterX = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewY.CenterX;
                this.spotlightSkewTransformY.CenterY = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewY.CenterY;
                doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(doubleAnimationUsingKeyFrames, this.spotlightSkewTransformYName);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(SkewTransform.AngleXProperty));
                doubleAnimationUsingKeyFrames.KeyFrames.Add(
                    new EasingDoubleKeyFrame
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                        Value = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewY.AngleX,
                        EasingFunction = circleEaseScaleOut
                    }
                );
                // Starts the second phase at half the duration. With KeyTime also at half, the
                // AngleX animation ends exactly at the full duration.
                doubleAnimationUsingKeyFrames.BeginTime = TimeSpan.FromMilliseconds(duration * 0.5);
                skewKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);
                doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(doubleAnimationUsingKeyFrames, this.spotlightSkewTransformYName);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(SkewTransform.AngleYProperty));
                doubleAnimationUsingKeyFrames.KeyFrames.Add(
                    new EasingDoubleKeyFrame
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                        Value = this.rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewY.AngleY,
                        EasingFunction = circleEaseScaleOut
                    }
                );
                // Same delay for AngleY, so both angles arrive at Left's values together.
                doubleAnimationUsingKeyFrames.BeginTime = TimeSpan.FromMilliseconds(duration * 0.5);
                skewKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);
                // Returns four timelines, two per phase, and bypasses the shared end block.
                return skewKeyFramesTimelines;
            }
            // Shared end block for every non-split pair: one AngleX and one AngleY timeline, each
            // a single key frame at duration times scaleDurationCoeff. Each starts from whatever
            // value the property currently shows.
            doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(doubleAnimationUsingKeyFrames, this.spotlightSkewTransformYName);
            Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(SkewTransform.AngleXProperty));
            doubleAnimationUsingKeyFrames.KeyFrames.Add(
                new EasingDoubleKeyFrame
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * scaleDurationCoeff)),
                    Value = tempAngleX,
                    EasingFunction = circleEaseScale
                }
            );
            skewKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);

            doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(doubleAnimationUsingKeyFrames, spotlightSkewTransformYName);
            Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(SkewTransform.AngleYProperty));
            doubleAnimationUsingKeyFrames.KeyFrames.Add(
                new EasingDoubleKeyFrame
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * scaleDurationCoeff)),
                    Value = tempAngleY,
                    EasingFunction = circleEaseScale
                }
            );
            // Exactly two timelines come out of this path, compared with four from the split
            // branches.
            skewKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);

            return skewKeyFramesTimelines;
        }
        #endregion

        #region Opacity animation
        /// <summary>
        /// Returns timelines that animate the Opacity of SpotlightCanvas and spotlightAnchor to
        /// values fixed by destination: Main gives 1 and 1, Left, Right or Next give 0.7 and 1, and
        /// Behind gives 0 and 0. The key frames have no easing function, so interpolation is
        /// linear. Unmatched pairs, such as Main to Behind or Behind to Main, fall through with
        /// both targets still 0 and fade the spotlight out completely.
        /// </summary>
        private List<Timeline> GetSpotlightOpacityKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            var rotationKeyFramesTimelines = new List<Timeline>();
            var doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();

            // Default 0 is the value that unmatched pairs end up animating to.
            double tempCanvasOpacity = 0;
            double tempAnchorOpacity = 0;

            if ((SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Next == from && SpotlightPositionEnum.Main == to))
            {
                // Arriving at Main makes both the canvas and the anchor fully opaque.
                tempCanvasOpacity = 1;
                tempAnchorOpacity = 1;
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Left == to)
            {
                // At Left the canvas is dimmed to 0.7 while the anchor stays fully visible.
                tempCanvasOpacity = 0.7;
                tempAnchorOpacity = 1;
            }
            else if (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Behind == to)
            {
                // Moving into Behind hides both elements.
                tempCanvasOpacity = 0;
                tempAnchorOpacity = 0;
            }
            else if (SpotlightPositionEnum.Behind == from && SpotlightPositionEnum.Right == to)
            {
                // Coming out of Behind to Right restores the side-position values, 0.7 and 1.
                tempCanvasOpacity = 0.7;
                tempAnchorOpacity = 1;
            }
            else if (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Behind == to)
            {
                // Right to Behind hides both elements, the same as Left to Behind.
                tempCanvasOpacity = 0;
                tempAnchorOpacity = 0;
            }
            else if (SpotlightPositionEnum.Behind == from && SpotlightPositionEnum.Left == to)
            {
                // Behind to Left restores the side-position values, the same as Behind to Right.
                tempCanvasOpacity = 0.7;
                tempAnchorOpacity = 1;
            }
            else if ((SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Right == to) ||
                (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Left == to))
            {
                // A crossing between Left and Right fades both elements out over the first 40%,
                // keeps them hidden, then fades them in from 60%. For a duration of 1000, they
                // reach 0 at 400 ms, stay at 0 until 600 ms, and return to 0.7 and 1 at 1000 ms.
                doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
                // SetTarget stores the object reference, unlike the name targeting of the skew
                // timelines, so these need no name-scope lookup.
                Storyboard.SetTarget(doubleAnimationUsingKeyFrames, SpotlightCanvas);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(OpacityProperty));
                doubleAnimationUsingKeyFrames.KeyFrames.Add(
                    new EasingDoubleKeyFrame
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.4)),
                        Value = 0,
                    }
                );
                // A fade-out key frame for the canvas at 40% of the duration, with no BeginTime,
                // so it runs from the start.
                rotationKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);

                doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTarget(doubleAnimationUsingKeyFrames, spotlightAnchor);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(OpacityProperty));
                doubleAnimationUsingKeyFrames.KeyFrames.Add(
                    new EasingDoubleKeyFrame
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.4)),
                        Value = 0,
                    }
                );
                // A matching fade-out for the anchor, so both elements disappear together.
                rotationKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);

                doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTarget(doubleAnimationUsingKeyFrames, SpotlightCanvas);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(OpacityProperty));
                doubleAnimationUsingKeyFrames.KeyFrames.Add(
                    new EasingDoubleKeyFrame
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.4)),
                        Value = 0.7,
                    }
                );
                // Starts the fade-in at 60%. With KeyTime at 40%, it finishes exactly at the full
                // duration. Between 40% and 60%, the fade-out timelines have ended and, under the
                // default HoldEnd fill, keep holding 0.
                doubleAnimationUsingKeyFrames.BeginTime = TimeSpan.FromMilliseconds(duration * 0.6);
                rotationKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);

                doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTarget(doubleAnimationUsingKeyFrames, spotlightAnchor);
                Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(OpacityProperty));
                doubleAnimationUsingKeyFrames.KeyFrames.Add(
                    new EasingDoubleKeyFrame
                    {
                        KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.4)),
                        Value = 1,
                    }
                );
                // The anchor's fade-in has the same delay, so both elements reappear in step.
                doubleAnimationUsingKeyFrames.BeginTime = TimeSpan.FromMilliseconds(duration * 0.6);
                rotationKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);
                // Returns four timelines and skips the fall-through block, which would add two
                // more targeting 0.
                return rotationKeyFramesTimelines;
            }
            else if (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Main == to)
            {
                // Left to Main ends fully opaque, the same as the other arrivals at Main.
                tempCanvasOpacity = 1;
                tempAnchorOpacity = 1;
            }
            else if ((SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Right == to) ||
                (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Next == to) ||
                (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Next == to) ||
                (SpotlightPositionEnum.Next == from && SpotlightPositionEnum.Right == to))
            {
                // Moves among Main, Right and Next that end at a side position keep the canvas
                // dimmed to 0.7 and the anchor at 1.
                tempCanvasOpacity = 0.7;
                tempAnchorOpacity = 1;
            }

            // Fall-through: one linear key frame per element at the full duration, starting from
            // the element's current opacity.
            doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(doubleAnimationUsingKeyFrames, SpotlightCanvas);
            Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(OpacityProperty));
            doubleAnimationUsingKeyFrames.KeyFrames.Add(
                new EasingDoubleKeyFrame
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                    Value = tempCanvasOpacity,
                }
            );
            rotationKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);

            doubleAnimationUsingKeyFrames = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(doubleAnimationUsingKeyFrames, spotlightAnchor);
            Storyboard.SetTargetProperty(doubleAnimationUsingKeyFrames, new PropertyPath(OpacityProperty));
            doubleAnimationUsingKeyFrames.KeyFrames.Add(
                new EasingDoubleKeyFrame
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                    Value = tempAnchorOpacity,
                }
            );
            // The anchor timeline is added after the canvas timeline, giving two entries in total.
            rotationKeyFramesTimelines.Add(doubleAnimationUsingKeyFrames);
            return rotationKeyFramesTimelines;
        }
        #endregion

        #region Translation animation
        /// <summary>
        /// Get rotate KeyFrames to position
        /// </summary>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        /// <param name="duration">Duration.</param>
        /// <returns>Rotate KeyFrames</returns>
        public List<Timeline> GetRotateKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            // Collects every aspect's timelines into one flat list. Each builder's own BeginTimes
            // stay relative to the list's common start, so phases inside a builder remain aligned
            // with the others.
            var rotationKeyFramesTimelines = new List<Timeline>();

            // For identical positions, returns an empty list before any builder runs. No transform
            // centers change, and RotationTargetPosition is not updated.
            if (from == to)
            {
                return rotationKeyFramesTimelines;
            }

            //IC panel animations
            rotationKeyFramesTimelines.AddRange(this.GetPanelTranslationKeyFramesToPosition(from, to, duration));
            //Spotlight animations
            rotationKeyFramesTimelines.AddRange(this.GetSpotlightTranslationKeyFramesToPosition(from, to, duration));
            // Every builder receives the same from, to and duration, so all aspects share one
            // length. For example, a duration of 600 splits the skew at 300 ms and leaves the
            // opacity gap from 240 ms to 360 ms.
            rotationKeyFramesTimelines.AddRange(this.GetSpotlightScaleKeyFramesToPosition(from, to, duration));
            rotationKeyFramesTimelines.AddRange(this.GetSpotlightSkewXKeyFramesToPosition(from, to, duration));
            // Besides returning timelines, this call immediately sets the center of the Y skew
            // transform.
            rotationKeyFramesTimelines.AddRange(this.GetSpotlightSkewYKeyFramesToPosition(from, to, duration));
            rotationKeyFramesTimelines.AddRange(this.GetSpotlightOpacityKeyFramesToPosition(from, to, duration));
            rotationKeyFramesTimelines.AddRange(this.GetCallIconRotateKeyFramesToPosition(from, to, duration));
            rotationKeyFramesTimelines.AddRange(this.GetAnchorKeyFramesToPosition(from, to, duration));
            // After this last builder, the destination is written to
            // SpotlightViewModel.RotationTargetPosition while building, before any timeline has
            // played. A caller that builds the list but never plays it still changes that value.
            rotationKeyFramesTimelines.AddRange(this.GetCarouselRotateKeyFramesToPosition(from, to, duration));
            //Rotation target position
            this.SpotlightViewModel.RotationTargetPosition = to;
            return rotationKeyFramesTimelines;

        }
        #endregion
    }
}
