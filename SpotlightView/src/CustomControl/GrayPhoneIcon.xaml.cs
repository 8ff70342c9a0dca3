/*
 * Builds single-keyframe WPF animations aimed at this control: fades of Opacity to fully visible
 * or invisible, and a move of Margin to a given thickness. Each method returns an animation
 * already bound to this control and its property, so a caller only has to add it to a Storyboard
 * and begin it. With no From value set, each animation starts from the property's current value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SpotlightView.CustomControl
{
    public partial class GrayPhoneIcon : UserControl
    {
        public GrayPhoneIcon()
        {
            InitializeComponent();
        }

        public DoubleAnimationUsingKeyFrames GetFadeInAnimation(double duration)
        {
            var animation = new DoubleAnimationUsingKeyFrames();

            Storyboard.SetTarget(animation, this);
            Storyboard.SetTargetProperty(animation, new PropertyPath(OpacityProperty));

            // With one keyframe, opacity eases from its value when the storyboard starts to 1.0 at
            // the given time. For example, duration 300 reaches full opacity at 300 ms.
            animation.KeyFrames.Add(new EasingDoubleKeyFrame
                                        {
                                            KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                                            Value = 1.0
                                        });

            return animation;
        }

        public DoubleAnimationUsingKeyFrames GetFadeOutAnimation(double duration)
        {
            var animation = new DoubleAnimationUsingKeyFrames();

            Storyboard.SetTarget(animation, this);
            Storyboard.SetTargetProperty(animation, new PropertyPath(OpacityProperty));

            // Mirrors the fade-in but ends at opacity 0.0.
            animation.KeyFrames.Add(new EasingDoubleKeyFrame
                                        {
                                            KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                                            Value = 0.0
                                        });

            return animation;
        }

        public ThicknessAnimationUsingKeyFrames GetThicknessKeyAnimationFrames(double left,
                                                                               double top,
                                                                               double right,
                                                                               double bottom,
                                                                               double duration)
        {
            var animation = new ThicknessAnimationUsingKeyFrames();

            Storyboard.SetTarget(animation, this);
            Storyboard.SetTargetProperty(animation, new PropertyPath(MarginProperty));

            // Duration is in milliseconds, and the four doubles go into Thickness in left, top,
            // right, bottom order.
            animation.KeyFrames.Add(new EasingThicknessKeyFrame
                                        {
                                            KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)),
                                            Value = new Thickness(left, top, right, bottom)
                                        });
            return animation;
        }
    }
}
