/*
 * Gives a user control a render transform made of a translation followed by a scale, and builds
 * animations for those transforms and for the control's opacity through an AnimationUtil helper.
 * The constructor creates both transforms at zero. SetAnimationNameScopeObject registers them
 * under per-instance names in a scope object the caller supplies. InitTransformations sets their
 * starting values, and the Get...Animation methods return timelines built from those names or from
 * the control itself.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SpotlightView.Utility;

namespace SpotlightView.CustomControl.View
{
    /// <summary>
    /// Interaction logic for VerticalStackLabels.xaml
    /// </summary>
    public partial class VerticalStackLabels : System.Windows.Controls.UserControl
    {
        readonly AnimationUtil animationUtil;
        FrameworkElement animationNameScopeObj;
        TranslateTransform translateTransform;
        ScaleTransform scaleTransform;
        TransformGroup transformGrp;
        readonly string translateTransformName;
        readonly string scaleTransformName;

        public VerticalStackLabels()
            : this(new AnimationUtil())
        {

        }

        public VerticalStackLabels(AnimationUtil util)
        {
            InitializeComponent();
            animationUtil = util;
            translateTransform = new TranslateTransform(0.0, 0.0);
            // A scale of 0,0 shrinks the control to nothing on screen, so it stays invisible until
            // InitTransformations or a scale animation gives it a nonzero scale.
            scaleTransform = new ScaleTransform(0.0, 0.0);

            // Each name ends with the instance's hash code, so several of these controls can
            // register their transforms in one name scope without clashing, as long as their hash
            // codes differ.
            this.translateTransformName = "TT_VerticalStackLabelAnimation" + this.GetHashCode();
            this.scaleTransformName = "Sc_VerticalStackLabelAnimation" + this.GetHashCode();

            transformGrp = new TransformGroup();
            // The group applies its children in order, so the translation is applied first and the
            // scale then scales the offset too: with X=10 and ScaleX=2 the control moves 20 units.
            transformGrp.Children.Add(translateTransform);
            transformGrp.Children.Add(scaleTransform);
            this.RenderTransform = transformGrp;
        }

        public void SetAnimationNameScopeObject(FrameworkElement obj)
        {
            animationNameScopeObj = obj;
            // RegisterName throws if the name is already registered in that scope, so the FindName
            // checks let this method be called again with the same scope object.
            if (animationNameScopeObj.FindName(this.translateTransformName) == null)
            {
                animationNameScopeObj.RegisterName(this.translateTransformName, this.translateTransform);
            }
            if (animationNameScopeObj.FindName(this.scaleTransformName) == null)
            {
                animationNameScopeObj.RegisterName(this.scaleTransformName, this.scaleTransform);
            }
        }

        public void InitTransformations(double Tx, double Ty, double Sx, double Sy)
        {
            this.translateTransform.X = Tx;
            this.translateTransform.Y = Ty;
            this.scaleTransform.ScaleX = Sx;
            this.scaleTransform.ScaleY = Sy;
        }

        public List<Timeline> GetTranslationAnimation(double xToValue, double yToValue, double duration, double delay)
        {
            // Only the registered name is passed, so these timelines depend on
            // SetAnimationNameScopeObject having registered it in the scope where they run.
            return animationUtil.GetTranslationAnimation(xToValue, yToValue, duration, delay, translateTransformName);
        }

        public List<Timeline> GetScaleAnimation(double xToValue, double yToValue, double duration, double delay)
        {
            return animationUtil.GetScaleAnimation(xToValue, yToValue, duration, delay, scaleTransformName);
        }

        public DoubleAnimationUsingKeyFrames GetFadeInAnimation(double duration, double delay)
        {
            // The fades take the control itself rather than a registered name, so they need no
            // name scope.
            return animationUtil.GetFadeInAnimation(duration, delay,this);
        }

        public DoubleAnimationUsingKeyFrames GetFadeOutAnimation(double duration, double delay)
        {
            return animationUtil.GetFadeOutAnimation(duration, delay, this);
        }
    }
}
