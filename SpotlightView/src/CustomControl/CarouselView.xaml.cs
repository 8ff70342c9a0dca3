/*
 * Gives the carousel its own translate and scale transforms, names them per instance, and hands
 * the carousel's behaviour to a CarouselModel created in the constructor. A host calls
 * SetAnimationNameScopeObject first, so that storyboards begun on that element can find the
 * transforms by name. It then calls InitTransformations to place the control without animation.
 * After that it asks for translation or scale timelines aimed at those names, and every easing key
 * frame in them gets a circle easing. Two bubbling routed events let ancestors hear about status
 * and selection changes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using SpotlightView.Utility;

namespace SpotlightView.CustomControl
{
    /// <summary>
    /// Interaction logic for CarouselView.xaml: the carousel of participant cards inside a
    /// spotlight (a 3D viewport), with the card shown instead when the spotlight is at a side
    /// position. The behaviour lives in its model, CarouselModel.
    /// </summary>
    public partial class CarouselView : UserControl
    {
        /// <summary>
        /// Raised (bubbling) when participants are added to or removed from the carousel.
        /// </summary>
        public static readonly RoutedEvent CarouselStatusChangeEvent = EventManager.RegisterRoutedEvent("CarouselStatusChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CarouselView));

        /// <summary>
        /// Raised (bubbling) when the selection of participants changes.
        /// </summary>
        public static readonly RoutedEvent CarouselSelectionChangeEvent = EventManager.RegisterRoutedEvent("CarouselSelectionChange", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CarouselView));

        /// <summary>
        /// Builds the key-frame timelines that aim at a transform by its registered name, not by
        /// reference.
        /// </summary>
        private readonly AnimationUtil animationUtil;
        private readonly TranslateTransform translateTransform;
        private readonly ScaleTransform scaleTransform;
        /// <summary>
        /// The hash code suffix keeps the names of separate carousels apart when they share one
        /// name scope.
        /// </summary>
        private readonly string translateTransformName;
        private readonly string scaleTransformName;
        /// <summary>
        /// Stays null until SetAnimationNameScopeObject is called.
        /// </summary>
        private FrameworkElement animationNameScopeObj;

        public CarouselView()
        {
            // Must run first, because SecondaryView is a named element that exists only after it.
            this.InitializeComponent();
            this.animationUtil = new AnimationUtil();
            this.translateTransform = new TranslateTransform(0.0, 0.0);
            this.scaleTransform = new ScaleTransform(1.0, 1.0);
            this.translateTransformName = "TT_CarouselViewAnimation" + this.GetHashCode();
            this.scaleTransformName = "Sc_CarouselViewAnimation" + this.GetHashCode();

            // Translate comes before scale, so the scale also multiplies the offset: with X = 100
            // and ScaleX = 0.5 the control ends up 50 units across.
            TransformGroup transformGrp = new TransformGroup();
            transformGrp.Children.Add(this.translateTransform);
            transformGrp.Children.Add(this.scaleTransform);
            this.RenderTransform = transformGrp;

            this.Model = new CarouselModel(this);
            this.SecondaryView.DataContext = this.Model.SideSpotlightCardViewModel;
        }

        /// <summary>
        /// The model that runs the carousel.
        /// </summary>
        public CarouselModel Model { get; private set; }

        /// <summary>
        /// Registers the transform names with the element that starts the storyboards.
        /// </summary>
        public void SetAnimationNameScopeObject(FrameworkElement obj)
        {
            // FindName is checked before each RegisterName because registering a name twice in one
            // scope throws, so calling this again with the same element does no harm.
            this.animationNameScopeObj = obj;
            if (this.animationNameScopeObj.FindName(this.translateTransformName) == null)
            {
                this.animationNameScopeObj.RegisterName(this.translateTransformName, this.translateTransform);
            }
            if (this.animationNameScopeObj.FindName(this.scaleTransformName) == null)
            {
                this.animationNameScopeObj.RegisterName(this.scaleTransformName, this.scaleTransform);
            }
        }

        /// <summary>
        /// Sets the values directly; while a storyboard still holds one of these properties, the
        /// animated value is shown instead.
        /// </summary>
        public void InitTransformations(double tx, double ty, double sx, double sy)
        {
            this.translateTransform.X = tx;
            this.translateTransform.Y = ty;
            this.scaleTransform.ScaleX = sx;
            this.scaleTransform.ScaleY = sy;
        }

        public List<Timeline> GetTranslationAnimation(double xToValue, double yToValue, double duration, double delay, EasingMode easingMode)
        {
            return ApplyEasing(this.animationUtil.GetTranslationAnimation(xToValue, yToValue, duration, delay, this.translateTransformName), easingMode);
        }

        public List<Timeline> GetScaleAnimation(double xToValue, double yToValue, double duration, double delay, EasingMode easingMode)
        {
            return ApplyEasing(this.animationUtil.GetScaleAnimation(xToValue, yToValue, duration, delay, this.scaleTransformName), easingMode);
        }

        /// <summary>
        /// Changes the timelines in place and returns the same list. Only EasingDoubleKeyFrame
        /// frames inside DoubleAnimationUsingKeyFrames timelines get an easing, and each frame gets
        /// its own CircleEase. All other timelines and frames pass through unchanged.
        /// </summary>
        private static List<Timeline> ApplyEasing(List<Timeline> timelines, EasingMode easingMode)
        {
            foreach (Timeline timeline in timelines)
            {
                DoubleAnimationUsingKeyFrames animation = timeline as DoubleAnimationUsingKeyFrames;
                if (animation == null)
                {
                    continue;
                }
                foreach (DoubleKeyFrame keyFrame in animation.KeyFrames)
                {
                    EasingDoubleKeyFrame easingKeyFrame = keyFrame as EasingDoubleKeyFrame;
                    if (easingKeyFrame != null)
                    {
                        easingKeyFrame.EasingFunction = new CircleEase { EasingMode = easingMode };
                    }
                }
            }
            return timelines;
        }
    }
}
