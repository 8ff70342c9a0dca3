/*
 * Builds the skew animations that move a spotlight from one named position to another within the
 * SpotlightInstance control. The method looks up each position's target angles and skew center in
 * the shared rotationAnimationFactors table. It writes the center straight onto
 * spotlightSkewTransformX and returns key-frame timelines that a storyboard must resolve through
 * spotlightSkewTransformXName. Moves from Left to Right and from Right to Left pass through the
 * Behind angles in two halves, while every other move is one eased step.
 */
#region Namespace Directives

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Ink;
using Framework;
using System.Windows.Automation.Peers;
using System.Windows.Threading;

#endregion


namespace SpotlightView.CustomControl
{
	/// <summary>
	/// Interaction logic for SpotlightInstance.xaml
	/// </summary>
	/// 
	public partial class SpotlightInstance : UserControl
	{
        /// <summary>
        /// Returns two timelines, one each for AngleX and AngleY, that end at duration
        /// milliseconds. For Left to Right and Right to Left it returns four timelines split at
        /// duration * 0.5 instead. No key frame sets a From value, so each animation starts from
        /// whatever angle the transform has when the storyboard begins. Every lookup uses the
        /// dictionary indexer, so a position missing from rotationAnimationFactors throws
        /// KeyNotFoundException.
        /// </summary>
        private List<Timeline> GetSpotlightSkewXKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            // Filled by the chosen branch. The two-stage branches return it early, and every other
            // path falls through to the shared two-frame code at the end.
            List<Timeline> resultTimeLines = new List<Timeline>();
            // Shared by both fall-through timelines. The branches set EaseIn for moves into Main
            // or Behind and EaseOut for moves into Next, Left or Right.
            CircleEase easingFunction = new CircleEase();
            // Both angles stay 0 for any pair no branch matches, such as Main to Main or Next to
            // Left. Those moves animate both angles to 0 with the easing's default mode and leave
            // the center unchanged.
            double resultAngleX = 0;
            double resultAngleY = 0;
            if ((from == SpotlightPositionEnum.Right && to == SpotlightPositionEnum.Main)
                || (from == SpotlightPositionEnum.Next && to == SpotlightPositionEnum.Main))
            {
                // Moves into Main take Main's angles but never assign CenterX or CenterY, so the
                // skew keeps the center left by the previous move.
                resultAngleX = rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlightSkewX.AngleX;
                resultAngleY = rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlightSkewX.AngleY;
                easingFunction.EasingMode = EasingMode.EaseIn;
            } 
            else if ((from == SpotlightPositionEnum.Main && to == SpotlightPositionEnum.Next)
                || (from == SpotlightPositionEnum.Right && to == SpotlightPositionEnum.Next))
            {
                resultAngleX = rotationAnimationFactors[SpotlightPositionEnum.Next].SpotlightSkewX.AngleX;
                resultAngleY = rotationAnimationFactors[SpotlightPositionEnum.Next].SpotlightSkewX.AngleY;
                // The center is assigned directly rather than animated, so it changes as soon as
                // this method runs, before any storyboard starts.
                spotlightSkewTransformX.CenterX = rotationAnimationFactors[SpotlightPositionEnum.Next].SpotlightSkewX.CenterX;
                spotlightSkewTransformX.CenterY = rotationAnimationFactors[SpotlightPositionEnum.Next].SpotlightSkewX.CenterY;
                easingFunction.EasingMode = EasingMode.EaseOut;
            }
            else if (from == SpotlightPositionEnum.Main && to == SpotlightPositionEnum.Left)
            {
                resultAngleX = rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewX.AngleX;
                resultAngleY = rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewX.AngleY;
                // Main to Left moves the skew center to Left's center right away and then eases
                // out toward Left's angles.
                spotlightSkewTransformX.CenterX = rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewX.CenterX;
                spotlightSkewTransformX.CenterY = rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewX.CenterY;
                easingFunction.EasingMode = EasingMode.EaseOut;
            }
            else if (from == SpotlightPositionEnum.Left && to == SpotlightPositionEnum.Behind)
            {
                // Like the moves into Main, the move into Behind keeps the current center.
                resultAngleX = rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewX.AngleX;
                resultAngleY = rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewX.AngleY;
                easingFunction.EasingMode = EasingMode.EaseIn;
            }
            else if ((from == SpotlightPositionEnum.Behind && to == SpotlightPositionEnum.Right)
                || (from == SpotlightPositionEnum.Next && to == SpotlightPositionEnum.Right))
            {
                // This branch uses the same data as the Main to Right branch further down. Setting
                // the center before the angles makes no difference, since neither value depends on
                // the other.
                spotlightSkewTransformX.CenterX = rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewX.CenterX;
                spotlightSkewTransformX.CenterY = rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewX.CenterY;
                resultAngleX = rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewX.AngleX;
                resultAngleY = rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewX.AngleY;
                easingFunction.EasingMode = EasingMode.EaseOut;
            }
            else if (from == SpotlightPositionEnum.Left && to == SpotlightPositionEnum.Right)
            {
                // In this two-stage move the skew heads toward Behind with EaseIn for the first
                // half, then toward Right with EaseOut for the second half.
                CircleEase easingFunctionFrom = new CircleEase() { EasingMode = EasingMode.EaseIn };
                CircleEase easingFunctionTo = new CircleEase() { EasingMode = EasingMode.EaseOut };

                DoubleAnimationUsingKeyFrames animation;

                animation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(animation, spotlightSkewTransformXName);
                Storyboard.SetTargetProperty(animation, new PropertyPath(SkewTransform.AngleXProperty));
                // KeyTime is measured from this timeline's own BeginTime, which is 0 here. This
                // frame therefore reaches Behind's AngleX at duration * 0.5, which is 300 ms for a
                // duration of 600.
                animation.KeyFrames.Add(new EasingDoubleKeyFrame()
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration*0.5)),
                    Value = rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewX.AngleX,
                    EasingFunction = easingFunctionFrom
                });
                resultTimeLines.Add(animation);


                animation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(animation, spotlightSkewTransformXName);
                Storyboard.SetTargetProperty(animation, new PropertyPath(SkewTransform.AngleYProperty));
                animation.KeyFrames.Add(new EasingDoubleKeyFrame()
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                    Value = rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewX.AngleY,
                    EasingFunction = easingFunctionFrom
                });
                resultTimeLines.Add(animation);


                // This runs while the timelines are being built, so the Right center is already in
                // place during the first half toward Behind, not only from the halfway point.
                spotlightSkewTransformX.CenterX = rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewX.CenterX;
                spotlightSkewTransformX.CenterY = rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewX.CenterY;

                animation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(animation, spotlightSkewTransformXName);
                Storyboard.SetTargetProperty(animation, new PropertyPath(SkewTransform.AngleXProperty));
                // This has the same KeyTime as the first half, but the BeginTime below delays it.
                // It runs from duration * 0.5 to duration, which is 300 ms to 600 ms for a
                // duration of 600.
                animation.KeyFrames.Add(new EasingDoubleKeyFrame()
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                    Value = rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewX.AngleX,
                    EasingFunction = easingFunctionTo
                });
                // Without this delay the second-half timeline would run at the same time as the
                // first-half timeline on the same property.
                animation.BeginTime = TimeSpan.FromMilliseconds(duration * 0.5);
                resultTimeLines.Add(animation);


                animation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(animation, spotlightSkewTransformXName);
                Storyboard.SetTargetProperty(animation, new PropertyPath(SkewTransform.AngleYProperty));
                animation.KeyFrames.Add(new EasingDoubleKeyFrame()
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                    Value = rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewX.AngleY,
                    EasingFunction = easingFunctionTo
                });
                // This gives the AngleY timeline the same delay, so both angles finish together at
                // duration.
                animation.BeginTime = TimeSpan.FromMilliseconds(duration * 0.5);
                resultTimeLines.Add(animation);

                // Returning here keeps the single-step code at the end from adding two more
                // timelines.
                return resultTimeLines;
            }
            else if (from == SpotlightPositionEnum.Left && to == SpotlightPositionEnum.Main)
            {
                // Left to Main eases in to Main's angles like Right to Main above and also keeps
                // the current center.
                resultAngleX = rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlightSkewX.AngleX;
                resultAngleY = rotationAnimationFactors[SpotlightPositionEnum.Main].SpotlightSkewX.AngleY;
                easingFunction.EasingMode = EasingMode.EaseIn;
            }
            else if (from == SpotlightPositionEnum.Main && to == SpotlightPositionEnum.Right)
            {
                resultAngleX = rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewX.AngleX;
                resultAngleY = rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewX.AngleY;
                // Main to Right assigns Right's center immediately and eases out toward Right's
                // angles over the whole duration.
                spotlightSkewTransformX.CenterX = rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewX.CenterX;
                spotlightSkewTransformX.CenterY = rotationAnimationFactors[SpotlightPositionEnum.Right].SpotlightSkewX.CenterY;
                easingFunction.EasingMode = EasingMode.EaseOut;
            }
            else if (from == SpotlightPositionEnum.Right && to == SpotlightPositionEnum.Behind)
            {
                resultAngleX = rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewX.AngleX;
                resultAngleY = rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewX.AngleY;
                // Right to Behind eases in and, like Left to Behind, does not change the center.
                easingFunction.EasingMode = EasingMode.EaseIn;
            }
            else if (from == SpotlightPositionEnum.Behind && to == SpotlightPositionEnum.Left)
            {
                spotlightSkewTransformX.CenterX = rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewX.CenterX;
                spotlightSkewTransformX.CenterY = rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewX.CenterY;
                // Behind to Left sets Left's center first and then takes Left's angles with
                // EaseOut.
                resultAngleX = rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewX.AngleX;
                resultAngleY = rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewX.AngleY;
                easingFunction.EasingMode = EasingMode.EaseOut;
            }
            else if (from == SpotlightPositionEnum.Right && to == SpotlightPositionEnum.Left)
            {
                // This mirrors the Left to Right branch: it goes through Behind's angles for the
                // first half, then to Left's angles for the second half.
                CircleEase easingFunctionFrom = new CircleEase() { EasingMode = EasingMode.EaseIn };
                CircleEase easingFunctionTo = new CircleEase() { EasingMode = EasingMode.EaseOut };

                DoubleAnimationUsingKeyFrames animation;

                animation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(animation, spotlightSkewTransformXName);
                Storyboard.SetTargetProperty(animation, new PropertyPath(SkewTransform.AngleXProperty));
                animation.KeyFrames.Add(new EasingDoubleKeyFrame()
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                    Value = rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewX.AngleX,
                    EasingFunction = easingFunctionFrom
                });
                resultTimeLines.Add(animation);


                animation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(animation, spotlightSkewTransformXName);
                Storyboard.SetTargetProperty(animation, new PropertyPath(SkewTransform.AngleYProperty));
                animation.KeyFrames.Add(new EasingDoubleKeyFrame()
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                    Value = rotationAnimationFactors[SpotlightPositionEnum.Behind].SpotlightSkewX.AngleY,
                    EasingFunction = easingFunctionFrom
                });
                resultTimeLines.Add(animation);


                // As in the other two-stage branch, the Left center is applied as soon as the
                // method runs, not at the halfway point.
                spotlightSkewTransformX.CenterX = rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewX.CenterX;
                spotlightSkewTransformX.CenterY = rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewX.CenterY;

                animation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(animation, spotlightSkewTransformXName);
                Storyboard.SetTargetProperty(animation, new PropertyPath(SkewTransform.AngleXProperty));
                animation.KeyFrames.Add(new EasingDoubleKeyFrame()
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                    Value = rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewX.AngleX,
                    EasingFunction = easingFunctionTo
                });
                // This delays the Left-bound AngleX timeline to the second half, so its key frame
                // lands at duration.
                animation.BeginTime = TimeSpan.FromMilliseconds(duration * 0.5);
                resultTimeLines.Add(animation);


                animation = new DoubleAnimationUsingKeyFrames();
                Storyboard.SetTargetName(animation, spotlightSkewTransformXName);
                Storyboard.SetTargetProperty(animation, new PropertyPath(SkewTransform.AngleYProperty));
                animation.KeyFrames.Add(new EasingDoubleKeyFrame()
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration * 0.5)),
                    Value = rotationAnimationFactors[SpotlightPositionEnum.Left].SpotlightSkewX.AngleY,
                    EasingFunction = easingFunctionTo
                });
                animation.BeginTime = TimeSpan.FromMilliseconds(duration * 0.5);
                resultTimeLines.Add(animation);

                // Returning early skips the shared single-step timelines.
                return resultTimeLines;
            }

            // This single-step move serves every other path, including the unmatched pairs. It
            // uses one key frame per angle, reaching the target exactly at duration milliseconds.
            DoubleAnimationUsingKeyFrames animation2;

            animation2 = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(animation2, spotlightSkewTransformXName);
            Storyboard.SetTargetProperty(animation2, new PropertyPath(SkewTransform.AngleXProperty));
            // With a duration of 0 the key frame sits at time 0, so the angle jumps straight to
            // its target.
            animation2.KeyFrames.Add(new EasingDoubleKeyFrame()
                {
                    KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                    Value = resultAngleX,
                    EasingFunction = easingFunction
                });
            resultTimeLines.Add(animation2);


            // Targets AngleY on the same named transform and reuses the easing object from the
            // AngleX timeline, so both angles follow the same curve.
            animation2 = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTargetName(animation2, spotlightSkewTransformXName);
            Storyboard.SetTargetProperty(animation2, new PropertyPath(SkewTransform.AngleYProperty));
            animation2.KeyFrames.Add(new EasingDoubleKeyFrame()
            {
                KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                Value = resultAngleY,
                EasingFunction = easingFunction
            });
            resultTimeLines.Add(animation2);

            // The names and properties set on these timelines resolve only when they run in a
            // storyboard whose name scope contains spotlightSkewTransformXName.
            return resultTimeLines;
        }
	}
}
