/*
 * Code-behind for a user control that hands out fade-in and fade-out keyframe animations. A shared
 * AnimationUtil helper builds them for this control, so callers can start or compose them without
 * dealing with the helper.
 */
using System.Windows.Controls;
using SpotlightView.Utility;
using System.Windows.Media.Animation;

namespace SpotlightView.CustomControl.View
{
    /// <summary>
    /// Interaction logic for SpotlightSessionModeLabel.xaml
    /// </summary>
    public partial class SpotlightSessionModeLabel : UserControl
    {
        /// <summary>
        /// One helper per control instance, created in the constructor after InitializeComponent.
        /// </summary>
        private readonly AnimationUtil animationUtil;

        public SpotlightSessionModeLabel()
        {
            this.InitializeComponent();
            animationUtil = new AnimationUtil();
        }
  
        public DoubleAnimationUsingKeyFrames GetFadeInAnimation(double duration, double delay)
        {
            return animationUtil.GetFadeInAnimation(duration, delay, this);
        }

        public DoubleAnimationUsingKeyFrames GetFadeOutAnimation(double duration, double delay)
        {
            return animationUtil.GetFadeOutAnimation(duration, delay, this);
        }

    }
}
