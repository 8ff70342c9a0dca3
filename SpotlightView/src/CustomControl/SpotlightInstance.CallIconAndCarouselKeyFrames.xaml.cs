/*
 * Builds the WPF animation timelines that move, resize and fade the call-control icons, the label
 * stack and the carousel when the spotlight moves between the Main, Left, Right, Behind and Next
 * positions. Two entry methods, one for the call icons and one for the carousel, each join
 * translation, scale and opacity lists for a given from/to pair into one flat list of Timeline
 * objects. Each per-kind dispatcher maps the pair to a target position. It then calls a lower
 * helper that reads that position's transform values from spotlightComponentAnimationFactors or
 * carouselAnimationFactors and asks each element for its animation. Left-to-Right and
 * Right-to-Left moves run as two half-length legs through Behind. A pair that matches no branch
 * adds nothing, so it yields an empty list rather than an error.
 */
namespace SpotlightView.CustomControl
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using SpotlightView.CustomControl.View;

    /// <summary>
    /// Interaction logic for SpotlightInstance.xaml
    /// </summary>
    public partial class SpotlightInstance : UserControl
    {
        #region Animation and Translation

        /// <summary>
        /// The method to retrieve the GetSpotlightInitTranslationKeyFrames from SpotlightView
        /// </summary>
        private List<Timeline> GetCallIconInitTranslationKeyFrames(SpotlightPositionEnum to, double duration, double delay)
        {
            // Reads the Init transform for the target position instead of the regular one; the
            // translation dispatcher uses it only when entering Main while the anchor is in its
            // plus state. All seven elements get the same duration and delay, so they start and
            // finish together, and the factor lookup must hold an entry for the position passed as
            // to.
            var timelines = new List<Timeline>();

            // GetTranslationAnimation hands back a collection of timelines, so AddRange merges
            // each element's timelines into the one flat list that the caller returns.
            timelines.AddRange(endCallIcon.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].EndIconInitTranslateTransform.X,
                spotlightComponentAnimationFactors[to].EndIconInitTranslateTransform.Y,
                duration, delay));

            timelines.AddRange(muteCallIcon.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].MuteIconInitTranslateTransform.X,
                spotlightComponentAnimationFactors[to].MuteIconInitTranslateTransform.Y,
                duration, delay));

            timelines.AddRange(DialpadIcon.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].DialpadIconInitTranslateTransform.X,
                spotlightComponentAnimationFactors[to].DialpadIconInitTranslateTransform.Y,
                duration, delay));

            timelines.AddRange(ConferenceIcon.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].ConfIconInitTranslateTransform.X,
                spotlightComponentAnimationFactors[to].ConfIconInitTranslateTransform.Y,
                duration, delay));

            timelines.AddRange(AddParticipantIcon.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].AddParticipantIconInitTranslateTransform.X,
                spotlightComponentAnimationFactors[to].AddParticipantIconInitTranslateTransform.Y,
                duration, delay));

            timelines.AddRange(holdCallIcon.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].HoldIconInitTranslateTransform.X,
                spotlightComponentAnimationFactors[to].HoldIconInitTranslateTransform.Y,
                duration, delay));

            // The label stack gets the same duration and delay as the icons;
            // SessionModesLabelControl is not translated here and appears only in the opacity
            // fades.
            timelines.AddRange(VerticalStackLabelControl.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].SpotlightLabelsInitTranslateTransform.X,
                spotlightComponentAnimationFactors[to].SpotlightLabelsInitTranslateTransform.Y,
                duration, delay));

            return timelines;
        }

        /// <summary>
        /// The method to retrieve the GetSpotlightTranslationKeyFrames from SpotlightView
        /// </summary>
        private List<Timeline> GetCallIconTranslationKeyFramesToPosition(SpotlightPositionEnum to, double duration, double delay)
        {
            // Same seven elements in the same order as the Init variant, but with the regular
            // per-position transforms; the dispatcher and the through-position helper call this
            // for every target except the plus-state entry into Main.
            var timelines = new List<Timeline>();

            timelines.AddRange(endCallIcon.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].EndIconTranslateTransform.X,
                spotlightComponentAnimationFactors[to].EndIconTranslateTransform.Y,
                duration, delay));

            timelines.AddRange(muteCallIcon.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].MuteIconTranslateTransform.X,
                spotlightComponentAnimationFactors[to].MuteIconTranslateTransform.Y,
                duration, delay));

            timelines.AddRange(DialpadIcon.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].DialpadIconTranslateTransform.X,
                spotlightComponentAnimationFactors[to].DialpadIconTranslateTransform.Y,
                duration, delay));

            timelines.AddRange(ConferenceIcon.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].ConfIconTranslateTransform.X,
                spotlightComponentAnimationFactors[to].ConfIconTranslateTransform.Y,
                duration, delay));

            timelines.AddRange(AddParticipantIcon.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].AddParticipantTranslateTransform.X,
                spotlightComponentAnimationFactors[to].AddParticipantTranslateTransform.Y,
                duration, delay));

            timelines.AddRange(holdCallIcon.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].HoldIconTranslateTransform.X,
                spotlightComponentAnimationFactors[to].HoldIconTranslateTransform.Y,
                duration, delay));

            timelines.AddRange(VerticalStackLabelControl.GetTranslationAnimation(
                spotlightComponentAnimationFactors[to].SpotlightLabelsTranslateTransform.X,
                spotlightComponentAnimationFactors[to].SpotlightLabelsTranslateTransform.Y,
                duration, delay));

            return timelines;
        }

        /// <summary>
        /// The method to retrieve the TranslationTimelineCollection of Call Icons from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCallIconTranslationKeyFramesToPositionThroughPosition(SpotlightPositionEnum through,
            SpotlightPositionEnum to, double duration, double delay)
        {
            // Splits the total duration into two equal legs: the first goes to the intermediate
            // position with no delay, the second to the final position with the caller's delay.
            // Example: duration 0.4 and delay 0.2 give two 0.2 legs, and the second leg's delay
            // equals the first leg's length.
            var timelines = new List<Timeline>();
            timelines.AddRange(GetCallIconTranslationKeyFramesToPosition(through, duration * 0.5, 0));
            timelines.AddRange(GetCallIconTranslationKeyFramesToPosition(to, duration * 0.5, delay));
            return timelines;
        }

        /// <summary>
        /// The method to retrieve the TranslationTimelineCollection of Call Icons from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCallIconTranslationKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to,
            double duration)
        {
            // Maps a from/to pair onto one target position and returns that position's translation
            // timelines. Pairs not listed, such as Behind to Main, Next to Left or Main to Behind,
            // match no branch and return an empty list.
            var timelines = new List<Timeline>();

            if ((SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Next == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Main == to))
            {
                // Entering Main chooses between the Init transforms and the regular Main
                // transforms from the anchor's state at the moment the timelines are built, not
                // when they later run.
                if (SpotlightAnchor.SpotlightAnchorStateEnum.PLUS_STATE == spotlightAnchor.SpotlightAnchorState)
                {
                    timelines.AddRange(GetCallIconInitTranslationKeyFrames(to, duration, 0));
                }
                else
                {
                    timelines.AddRange(GetCallIconTranslationKeyFramesToPosition(to, duration, 0));
                }
            }
            else if ((SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Left == to) ||
                (SpotlightPositionEnum.Behind == from && SpotlightPositionEnum.Left == to))
            {
                // Main and Behind as sources both end at Left, so the branch ignores from and
                // targets Left directly.
                timelines.AddRange(GetCallIconTranslationKeyFramesToPosition(SpotlightPositionEnum.Left, duration, 0));
            }
            else if ((SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Behind == to) ||
                (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Behind == to))
            {
                // Either side moving to Behind uses the Behind transforms with the full duration
                // and no delay.
                timelines.AddRange(GetCallIconTranslationKeyFramesToPosition(SpotlightPositionEnum.Behind, duration, 0));
            }
            else if ((SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Right == to) ||
                (SpotlightPositionEnum.Behind == from && SpotlightPositionEnum.Right == to))
            {
                // Main and Behind as sources both end at Right, so from is not used past the
                // condition.
                timelines.AddRange(GetCallIconTranslationKeyFramesToPosition(SpotlightPositionEnum.Right, duration, 0));
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Next == to)
            {
                // Main to Next is the only pair that reaches Next; no branch leads out of Next
                // except into Main.
                timelines.AddRange(GetCallIconTranslationKeyFramesToPosition(SpotlightPositionEnum.Next, duration, 0));
            }
            else if (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Right == to)
            {
                // Left to Right passes 0.4 of the duration as the total and 0.2 as the delay.
                // Example: duration 1.0 gives a 0.2 leg to Behind, then a 0.2 leg to Right with
                // delay 0.2.
                timelines.AddRange(GetCallIconTranslationKeyFramesToPositionThroughPosition(
                    SpotlightPositionEnum.Behind, SpotlightPositionEnum.Right,
                    duration * 0.4, duration * 0.2));
            }
            else if (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Left == to)
            {
                // Right to Left passes the whole duration as the total and half of it as the
                // delay. Example: duration 1.0 gives a 0.5 leg to Behind, then a 0.5 leg to Left
                // with delay 0.5, spanning 1.0 against 0.4 for Left to Right with the same input.
                timelines.AddRange(GetCallIconTranslationKeyFramesToPositionThroughPosition(
                    SpotlightPositionEnum.Behind, SpotlightPositionEnum.Left, duration, duration * 0.5));
            }

            return timelines;
        }

        /// <summary>
        /// The method to retrieve the GetSpotlightScaleKeyFrames from SpotlightView
        /// </summary>
        private List<Timeline> GetCallIconScaleKeyFramesToPosition(SpotlightPositionEnum to, double duration, double delay)
        {
            // Scale version of the single-target translation helper: the same seven elements,
            // ScaleX and ScaleY from the target position's factors, and one shared duration and
            // delay.
            var timelines = new List<Timeline>();

            timelines.AddRange(endCallIcon.GetScaleAnimation(
                spotlightComponentAnimationFactors[to].EndIconScaleTransform.ScaleX,
                spotlightComponentAnimationFactors[to].EndIconScaleTransform.ScaleY,
                duration, delay));

            timelines.AddRange(muteCallIcon.GetScaleAnimation(
                spotlightComponentAnimationFactors[to].MuteIconScaleTransform.ScaleX,
                spotlightComponentAnimationFactors[to].MuteIconScaleTransform.ScaleY,
                duration, delay));

            timelines.AddRange(DialpadIcon.GetScaleAnimation(
                spotlightComponentAnimationFactors[to].DialpadIconScaleTransform.ScaleX,
                spotlightComponentAnimationFactors[to].DialpadIconScaleTransform.ScaleY,
                duration, delay));

            timelines.AddRange(ConferenceIcon.GetScaleAnimation(
                spotlightComponentAnimationFactors[to].ConfIconScaleTransform.ScaleX,
                spotlightComponentAnimationFactors[to].ConfIconScaleTransform.ScaleY,
                duration, delay));

            timelines.AddRange(AddParticipantIcon.GetScaleAnimation(
                spotlightComponentAnimationFactors[to].AddParticipantIconScaleTransform.ScaleX,
                spotlightComponentAnimationFactors[to].AddParticipantIconScaleTransform.ScaleY,
                duration, delay));

            timelines.AddRange(holdCallIcon.GetScaleAnimation(
                spotlightComponentAnimationFactors[to].HoldIconScaleTransform.ScaleX,
                spotlightComponentAnimationFactors[to].HoldIconScaleTransform.ScaleY,
                duration, delay));

            // The label stack scales with the icons; SessionModesLabelControl gets no scale
            // timeline.
            timelines.AddRange(VerticalStackLabelControl.GetScaleAnimation(
                spotlightComponentAnimationFactors[to].SpotlightLabelsScaleTransform.ScaleX,
                spotlightComponentAnimationFactors[to].SpotlightLabelsScaleTransform.ScaleY,
                duration, delay));

            return timelines;
        }

        /// <summary>
        /// The method to retrieve the ScaleTimelineCollection of Call Icons from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCallIconScaleKeyFramesToPositionThroughPosition(SpotlightPositionEnum through,
            SpotlightPositionEnum to, double duration, double delay)
        {
            // Uses the same half-and-half split as the translation helper: duration 0.8 and delay
            // 0.4 give two 0.4 legs, the second carrying delay 0.4.
            var timelines = new List<Timeline>();
            timelines.AddRange(GetCallIconScaleKeyFramesToPosition(through, duration * 0.5, 0));
            timelines.AddRange(GetCallIconScaleKeyFramesToPosition(to, duration * 0.5, delay));
            return timelines;
        }

        /// <summary>
        /// The method to retrieve the ScaleTimelineCollection of Call Icons from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCallIconScaleKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            // Uses the same pair mapping as the translation dispatcher, with two differences.
            // Entering Main always uses the regular Main scale whatever the anchor state. Left and
            // Right have no branch for each other, so a move between them produces no scale
            // timelines.
            var timelines = new List<Timeline>();

            if ((SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Next == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Main == to))
            {
                // No anchor check here, unlike the translation dispatcher, so the plus state
                // changes only where the icons move, not their size.
                timelines.AddRange(GetCallIconScaleKeyFramesToPosition(SpotlightPositionEnum.Main, duration, 0));
            }
            else if ((SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Left == to) ||
                (SpotlightPositionEnum.Behind == from && SpotlightPositionEnum.Left == to))
            {
                timelines.AddRange(GetCallIconScaleKeyFramesToPosition(SpotlightPositionEnum.Left, duration, 0));
            }
            else if ((SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Behind == to) ||
                (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Behind == to))
            {
                timelines.AddRange(GetCallIconScaleKeyFramesToPosition(SpotlightPositionEnum.Behind, duration, 0));
            }
            else if ((SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Right == to) ||
                (SpotlightPositionEnum.Behind == from && SpotlightPositionEnum.Right == to))
            {
                timelines.AddRange(GetCallIconScaleKeyFramesToPosition(SpotlightPositionEnum.Right, duration, 0));
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Next == to)
            {
                timelines.AddRange(GetCallIconScaleKeyFramesToPosition(SpotlightPositionEnum.Next, duration, 0));
            }

            return timelines;
        }

        /// <summary>
        /// The method to retrieve the OpacityTimelineCollection of Call Icons from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCallIconOpacityKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            // Only the three pairs into Main and Main to Left or Right change opacity; every other
            // pair, including Left to Right, Main to Next and moves to or from Behind, returns an
            // empty list.
            var timelines = new List<Timeline>();

            if ((SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Next == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Main == to))
            {
                // Fade-in: the six icons use the full duration and both label controls 0.8 of it,
                // all with no delay. Example: duration 0.5 gives 0.5 for the icons and 0.4 for the
                // labels.
                timelines.Add(endCallIcon.GetFadeInAnimation(duration, 0));
                timelines.Add(muteCallIcon.GetFadeInAnimation(duration, 0));
                timelines.Add(DialpadIcon.GetFadeInAnimation(duration, 0));
                timelines.Add(holdCallIcon.GetFadeInAnimation(duration, 0));
                timelines.Add(ConferenceIcon.GetFadeInAnimation(duration, 0));
                timelines.Add(AddParticipantIcon.GetFadeInAnimation(duration, 0));
                timelines.Add(VerticalStackLabelControl.GetFadeInAnimation(duration * 0.8, 0));
                timelines.Add(SessionModesLabelControl.GetFadeInAnimation(duration * 0.8, 0));
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Left == to)
            {
                // Fade-out on leaving Main: the end icon uses the full duration, the other five
                // icons 0.7 and the labels 0.8, all starting at once. Example: duration 1.0 gives
                // 1.0, 0.7 and 0.8, so the end icon is the last to finish fading.
                timelines.Add(endCallIcon.GetFadeOutAnimation(duration, 0));
                timelines.Add(muteCallIcon.GetFadeOutAnimation(duration * 0.7, 0));
                timelines.Add(DialpadIcon.GetFadeOutAnimation(duration * 0.7, 0));
                timelines.Add(holdCallIcon.GetFadeOutAnimation(duration * 0.7, 0));
                timelines.Add(ConferenceIcon.GetFadeOutAnimation(duration * 0.7, 0));
                timelines.Add(AddParticipantIcon.GetFadeOutAnimation(duration * 0.7, 0));
                timelines.Add(VerticalStackLabelControl.GetFadeOutAnimation(duration * 0.8, 0));
                timelines.Add(SessionModesLabelControl.GetFadeOutAnimation(duration * 0.8, 0));
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Right == to)
            {
                // Main to Right repeats the Main to Left timings line for line as a separate copy,
                // so a change to one branch leaves the other as it was.
                timelines.Add(endCallIcon.GetFadeOutAnimation(duration, 0));
                timelines.Add(muteCallIcon.GetFadeOutAnimation(duration * 0.7, 0));
                timelines.Add(DialpadIcon.GetFadeOutAnimation(duration * 0.7, 0));
                timelines.Add(holdCallIcon.GetFadeOutAnimation(duration * 0.7, 0));
                timelines.Add(ConferenceIcon.GetFadeOutAnimation(duration * 0.7, 0));
                timelines.Add(AddParticipantIcon.GetFadeOutAnimation(duration * 0.7, 0));
                timelines.Add(VerticalStackLabelControl.GetFadeOutAnimation(duration * 0.8, 0));
                timelines.Add(SessionModesLabelControl.GetFadeOutAnimation(duration * 0.8, 0));
            }

            return timelines;
        }

        /// <summary>
        /// The method to retrieve the RotateTimelineCollection of Call Icons from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCallIconRotateKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            // Joins the call icons' translation, scale and opacity timelines in that order, all
            // for the same from/to pair and duration. Example: Left to Right yields only the
            // two-leg translation through Behind, since the scale and opacity dispatchers have no
            // branch for it.
            var timelines = new List<Timeline>();
            timelines.AddRange(GetCallIconTranslationKeyFramesToPosition(from, to, duration));
            timelines.AddRange(GetCallIconScaleKeyFramesToPosition(from, to, duration));
            timelines.AddRange(GetCallIconOpacityKeyFramesToPosition(from, to, duration));
            return timelines;
        }

        /// <summary>
        /// The method to retrieve the RotateTimelineCollection of Carousel from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCarouselRotateKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            // Carousel counterpart of the call-icon method: the same three kinds in the same
            // order. Pairs the carousel dispatchers do not handle, such as Main to Next or any
            // move involving Behind as the source or target, add nothing.
            var timelines = new List<Timeline>();
            timelines.AddRange(GetCarouselTranslationKeyFramesToPosition(from, to, duration));
            timelines.AddRange(GetCarouselScaleKeyFramesToPosition(from, to, duration));
            timelines.AddRange(GetCarouselOpacityKeyFramesToPosition(from, to, duration));
            return timelines;
        }

        /// <summary>
        /// The method to retrieve the TranslationTimelineCollection of Carousel from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCarouselTranslationKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            // The carousel handles fewer pairs than the call icons: Main to Next and every pair
            // with Behind as from or to match nothing. Entering Main eases in, and leaving Main
            // eases out.
            var timelines = new List<Timeline>();

            if ((SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Next == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Main == to))
            {
                // All three sources entering Main share one target, so from is used only to pick
                // the branch.
                timelines.AddRange(GetCarouselTranslationKeyFramesToPosition(SpotlightPositionEnum.Main, duration, 0, EasingMode.EaseIn));
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Left == to)
            {
                timelines.AddRange(GetCarouselTranslationKeyFramesToPosition(SpotlightPositionEnum.Left, duration, 0, EasingMode.EaseOut));
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Right == to)
            {
                timelines.AddRange(GetCarouselTranslationKeyFramesToPosition(SpotlightPositionEnum.Right, duration, 0, EasingMode.EaseOut));
            }
            else if (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Right == to)
            {
                // Left to Right passes the full duration with half of it as the delay, easing in
                // on the leg to Behind and out on the leg to Right. Example: duration 1.0 gives
                // two 0.5 legs, the second with delay 0.5.
                timelines.AddRange(GetCarouselTranslationKeyFramesToPositionThroughPosition(
                    SpotlightPositionEnum.Behind, SpotlightPositionEnum.Right,
                    duration, duration * 0.5,
                    EasingMode.EaseIn, EasingMode.EaseOut));
            }
            else if (SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Left == to)
            {
                // Uses the same timings and easing as Left to Right, so the carousel's two
                // side-to-side directions take equal time, unlike the call icons.
                timelines.AddRange(GetCarouselTranslationKeyFramesToPositionThroughPosition(
                    SpotlightPositionEnum.Behind, SpotlightPositionEnum.Left,
                    duration, duration * 0.5,
                    EasingMode.EaseIn, EasingMode.EaseOut));
            }

            return timelines;
        }

        /// <summary>
        /// The method to retrieve the TranslationTimelineCollection of Carousel from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCarouselTranslationKeyFramesToPosition(SpotlightPositionEnum to, double duration, double delay, EasingMode easingMode)
        {
            // Animates only the CarouselView element, using the one translate transform stored for
            // the target position, and passes the caller's easing mode straight through.
            var timelines = new List<Timeline>();

            timelines.AddRange(CarouselView.GetTranslationAnimation(
                carouselAnimationFactors[to].CarouselTranslateTransform.X,
                carouselAnimationFactors[to].CarouselTranslateTransform.Y,
                duration, delay, easingMode));

            return timelines;
        }

        /// <summary>
        /// The method to retrieve the TranslationTimelineCollection of Carousel from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCarouselTranslationKeyFramesToPositionThroughPosition(
            SpotlightPositionEnum through,
            SpotlightPositionEnum to,
            double duration,
            double delay,
            EasingMode easingMode1,
            EasingMode easingMode2)
        {
            // The first leg uses easingMode1 with no delay, and the second uses easingMode2 with
            // the caller's delay; each leg gets half of the total duration.
            var timelines = new List<Timeline>();
            timelines.AddRange(GetCarouselTranslationKeyFramesToPosition(through, duration * 0.5, 0, easingMode1));
            timelines.AddRange(GetCarouselTranslationKeyFramesToPosition(to, duration * 0.5, delay, easingMode2));
            return timelines;
        }

        /// <summary>
        /// The method to retrieve the ScaleTimelineCollection of Carousel from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCarouselScaleKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            // Uses the same easing choices as the carousel translation: EaseIn into Main and
            // EaseOut out of it. Left and Right have no branch for each other, so that move
            // produces no carousel scale timelines.
            var timelines = new List<Timeline>();

            if ((SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Next == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Main == to))
            {
                timelines.AddRange(GetCarouselScaleKeyFramesToPosition(SpotlightPositionEnum.Main, duration, 0, EasingMode.EaseIn));
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Left == to)
            {
                timelines.AddRange(GetCarouselScaleKeyFramesToPosition(SpotlightPositionEnum.Left, duration, 0, EasingMode.EaseOut));
            }
            else if (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Right == to)
            {
                timelines.AddRange(GetCarouselScaleKeyFramesToPosition(SpotlightPositionEnum.Right, duration, 0, EasingMode.EaseOut));
            }

            return timelines;
        }

        /// <summary>
        /// The method to retrieve the ScaleTimelineCollection of Carousel from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCarouselScaleKeyFramesToPosition(SpotlightPositionEnum to, double duration, double delay, EasingMode easingMode)
        {
            // Same pattern as the carousel translation helper, but reads ScaleX and ScaleY from
            // the target position's carousel scale transform.
            var timelines = new List<Timeline>();

            timelines.AddRange(CarouselView.GetScaleAnimation(
                carouselAnimationFactors[to].CarouselScaleTransform.ScaleX,
                carouselAnimationFactors[to].CarouselScaleTransform.ScaleY,
                duration, delay, easingMode));

            return timelines;
        }

        /// <summary>
        /// The method to retrieve the OpacityTimelineCollection of Carousel from one Spotlight position to another position
        /// </summary>
        private List<Timeline> GetCarouselOpacityKeyFramesToPosition(SpotlightPositionEnum from, SpotlightPositionEnum to, double duration)
        {
            // Carousel opacity acts through CarouselView.Model on the viewport and the secondary
            // view, not on the control itself. In the direct branches the two fades come as an
            // opposing pair, each lasting 0.15 of the duration, so duration 1.0 gives two 0.15
            // fades.
            var timelines = new List<Timeline>();

            if ((SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Next == from && SpotlightPositionEnum.Main == to) ||
                (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Main == to))
            {
                // Entering Main shows the carousel viewport and hides the secondary view at the
                // same time, with no delay.
                timelines.Add(CarouselView.Model.GetFadeInCarouselViewportAnimation(duration * 0.15, 0));
                timelines.Add(CarouselView.Model.GetFadeOutSecondaryViewAnimation(duration * 0.15, 0));
            }
            else if ((SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Left == to) ||
                     (SpotlightPositionEnum.Main == from && SpotlightPositionEnum.Right == to))
            {
                // Leaving Main for either side does the reverse: it hides the viewport and shows
                // the secondary view.
                timelines.Add(CarouselView.Model.GetFadeOutViewportAnimation(duration * 0.15, 0));
                timelines.Add(CarouselView.Model.GetFadeInSecondaryViewAnimation(duration * 0.15, 0));
            }
            else if ((SpotlightPositionEnum.Right == from && SpotlightPositionEnum.Left == to) ||
                     (SpotlightPositionEnum.Left == from && SpotlightPositionEnum.Right == to))
            {
                // Side-to-side moves pass Behind, the final position, the full duration, half the
                // duration as a delay, and EaseIn then EaseOut, the same as the carousel
                // translation for these pairs.
                timelines.AddRange(GetCarouselOpacityKeyFramesToPositionThroughPosition(
                       SpotlightPositionEnum.Behind,
                       to,
                       duration,
                       duration * 0.5, EasingMode.EaseIn, EasingMode.EaseOut));
            }

            return timelines;
        }

        #endregion
    }
}
