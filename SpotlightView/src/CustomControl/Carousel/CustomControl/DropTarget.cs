/*
 * Draws a dashed, rounded outline with a faint white fill. Callers place it through its translate
 * and scale transforms and show or hide it with fade animations. The constructor builds the
 * transforms and content once. InitTransformationsAtPosition changes those same transform
 * instances without animating, and the fade methods return animations that AnimationUtil builds
 * for this control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using SpotlightView.Utility;

namespace SpotlightView.CustomControl.Carousel.CustomControl
{
    /// <summary>
    /// The outlined zone a carousel card shows while a participant is dragged over it.
    /// It starts hidden; the carousel controllers fade it in and out.
    /// </summary>
    public class DropTarget : UserControl
    {
        readonly AnimationUtil animationUtil;
        readonly TranslateTransform translateTransform;
        readonly ScaleTransform scaleTransform;

        public DropTarget()
        {
            this.animationUtil = new AnimationUtil();
            this.translateTransform = new TranslateTransform(0.0, 0.0);
            this.scaleTransform = new ScaleTransform(1.0, 1.0);

            TransformGroup transformGrp = new TransformGroup();
            // A TransformGroup applies its children in order, so the translation happens first and
            // the scale then also scales that offset. For example, tx 10 with sx 2 puts the
            // outline 20 units to the right.
            transformGrp.Children.Add(this.translateTransform);
            transformGrp.Children.Add(this.scaleTransform);
            this.RenderTransform = transformGrp;
            // With hit testing off, the outline takes no mouse or drag input, and that input
            // reaches the elements beneath it.
            this.IsHitTestVisible = false;

            this.Content = new Rectangle
            {
                Stroke = Brushes.White,
                StrokeThickness = 2,
                StrokeDashArray = new DoubleCollection { 3, 2 },
                RadiusX = 6,
                RadiusY = 6,
                Fill = new SolidColorBrush(Color.FromArgb(0x40, 0xFF, 0xFF, 0xFF))
            };
        }

        /// <summary>
        /// Sets translation and scale directly, without animation.
        /// </summary>
        public void InitTransformationsAtPosition(double tx, double ty, double sx, double sy)
        {
            this.translateTransform.X = tx;
            this.translateTransform.Y = ty;
            this.scaleTransform.ScaleX = sx;
            this.scaleTransform.ScaleY = sy;
        }

        public DoubleAnimationUsingKeyFrames GetFadeInAnimation(double duration, double delay)
        {
            return this.animationUtil.GetFadeInAnimation(duration, delay, this);
        }

        public DoubleAnimationUsingKeyFrames GetFadeOutAnimation(double duration, double delay)
        {
            return this.animationUtil.GetFadeOutAnimation(duration, delay, this);
        }
    }
}
