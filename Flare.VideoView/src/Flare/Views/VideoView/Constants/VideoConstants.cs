/*
 * Holds fixed pixel sizes, aspect ratios and scale factors for video containers, windows, self
 * view and picture-in-picture, all as compile-time constants.
 */
namespace Flare.Views.VideoView.Constants
{
    public class VideoConstants
    {
        public const int DefaultVideoContainerHeight = 240;
        public const int DefaultVideoContainerWidth = 320;

        public const int DefaultVideoOnlyWindowHeight = 416;
        public const int DefaultVideoOnlyWindowWidth = 580;

        public const int DefaultCollabWindowHeight = 630;
        public const int DefaultCollabWindowWidth = 820;

        public const int DefaultVideoCollabSurfaceHeight = 100;
        public const int DefaultVideoCollabSurfaceWidth = 180;

        /// <summary>
        /// Each control maximum sits 30 pixels shorter and 40 narrower than the matching container
        /// maximum below (300 - 270, 560 - 520).
        /// </summary>
        public const int MaximumVideoControlHeight = 270;
        public const int MaximumVideoControlWidth = 520;

        public const int MaximumVideoContainerHeight = 300;
        public const int MaximumVideoContainerWidth = 560;

        public const int MaximumSelfViewWidth = 180;
        public const int MaximumSelfViewHeight = 100;

        /// <summary>
        /// Each ratio is width over height; the casts avoid integer division, so 176 / 144 gives
        /// about 1.222 rather than 1.
        /// </summary>
        public const double AspectRatioQCIF = (double)176 / (double)144;
        public const double AspectRatioQVGA = (double)320 / (double)240;
        public const double AspectRatioHD = (double)320 / (double)180;
        public const double AspectRatioCIF = (double)352 / (double)288;
        /// <summary>
        /// Same value as AspectRatioQVGA, 320 / 240 = 1.333...
        /// </summary>
        public const double AspectRatioVGA = (double)320 / (double)240;
        
        /// <summary>
        /// A rounded literal, slightly below AspectRatioHD's 320 / 180 = 1.777..., so comparisons
        /// between the two are not equal.
        /// </summary>
        public const double VideoCollabAspectRatio = 1.77;

        public const double VideoCollabScaleFactor = 0.25;
        public const double SelfViewScaleFactor = 0.3;

        public const double PIPLargeRatio = 3.3;
        public const double PIPMediumRatio = 4;
        public const double PIPSmallRatio = 5;

        public const float LaunchOffsetXFactor = .75f;
        public const float LaunchOffsetYFactor = .25f;

        public const int MinimumPixelsAboveVideo = 89;
        public const int MinimumPixelsBelowVideo = 75;
        public const int MinimumPixelsBesideVideo = 52;
    }
}
