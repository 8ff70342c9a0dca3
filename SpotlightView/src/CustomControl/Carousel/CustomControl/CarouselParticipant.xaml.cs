using System.Windows;
using System.Windows.Media.Media3D;
using SpotlightView.CustomControl.Carousel.Controller;
using SpotlightView.CustomControl.Carousel.Util;

#region Using Directives

using System.Windows.Controls;

#endregion

namespace SpotlightView.CustomControl.Carousel.CustomControl
{    
    /// <summary>
    /// This is the view with UI that bind to Participant. When the Caousel is rendered as 2D or 3D mode, this uesr control will be injected
    /// into 3D viewport2Dvisual as carousel item.
    /// 
    /// 
    /// The logic behind the UI:
    /// 1. RadianOnCarouselPath is the most important property, any move on the 2D carousel path, such as rotate animation will change this property value.
    /// 2. When the RadianOnCarouselPath is changed, the ProcessRadianOnCarouselPathChange method will get triggered and it will access the delta between previous value and current value.
    /// 3. Then the view model applies the UI changes.
    /// 4. HiddenZoneOperation depends on RadianOnCarouselPath position.
    /// </summary>
    public partial class CarouselParticipant : UserControl
    {
        /// <summary>
        /// Assigned only in the private constructor. The parameterless constructor leaves it null,
        /// so setting a radian on a card built that way fails inside the setter or the change
        /// handler.
        /// </summary>
        private readonly CarouselMathUtility utility;

        /// <summary>
        /// Create instance of class<c>CarouselParticipant</c>
        /// </summary>
        public CarouselParticipant()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Create instance of class<c>CarouselParticipant</c>
        /// </summary>
        /// <param name="nameScpObj">The un-changeable participant</param>
        /// <param name="path">Carousel path</param>
        /// <param name="model">Viewport2Dvisual containing this user contorl</param>
        /// <param name="containerModel">Carousel view model</param>
        public CarouselParticipant(FrameworkElement nameScpObj,
                                   ICarouselPath path,
                                   Viewport2DVisual3D model,
                                   CarouselModel containerModel)
            :this(nameScpObj, path, model, containerModel, new CarouselMathUtility())
        {
            
        }

        /// <summary>
        /// Create instance of class<c>CarouselParticipant</c>
        /// </summary>
        /// <param name="nameScpObj">The un-changeable participant</param>
        /// <param name="path">Carousel path</param>
        /// <param name="model">Viewport2Dvisual containing this user contorl</param>
        /// <param name="containerModel">Carousel view model</param>
        /// <param name="utility">CarouselMathUtility</param>
        /// <remarks>
        /// User control itself contains logic to process position/radian on carousel path change. Whenever it changed, a bunch
        /// of operations (transform/scale/opacity/hidden zone) will get kick off to make sure update animation is fired acordingly.
        /// </remarks>
        private CarouselParticipant(FrameworkElement nameScpObj, 
                                    ICarouselPath path, 
                                    Viewport2DVisual3D model,
                                    CarouselModel containerModel,
                                    CarouselMathUtility utility)
        {
            InitializeComponent();
            

            this.utility = utility;
            // Assigning the view model also sets DataContext, so XAML bindings resolve against it.
            // The ViewModel getter returns null if DataContext is later replaced with another
            // type.
            ViewModel = new CarouselParticipantModel(this, nameScpObj, path, model, containerModel);
        }

        /// <summary>
        /// Returns the actual ViewModel associates to this object
        /// </summary>
        /// <remarks>
        /// There are two ViewModel for this view:
        /// 1. nameScp, this is a non-changeable object, will never go changes
        /// 2. this participant-model - the default data context to this.
        /// </remarks>
        public CarouselParticipantModel ViewModel
        {
            // The change handler calls ViewModel without a null check, so a radian change on a
            // card whose DataContext is not a CarouselParticipantModel throws.
            get { return DataContext as CarouselParticipantModel; }
            set { DataContext = value; }
        }

        /// <summary>
        /// Becomes default and unique dependency property to control the update workflow of UI object.
        /// </summary>
        /// <remarks>
        /// The animation was fired based on geometric radian positions.
        /// </remarks>
        public static readonly DependencyProperty RadianOnCarouselPathProperty =
            DependencyProperty.Register("RadianOnCarouselPath",
                                        typeof(double),
                                        typeof(CarouselParticipant),
                                        new FrameworkPropertyMetadata(ChangeRadianOnCarouselPathProperty));

        /// <summary>
        /// Get the float type of actual radian on path.
        /// </summary>
        public double RadianOnCarouselPath
        {
            get { return (double)GetValue(RadianOnCarouselPathProperty); }
            set
            {
                // Special setting
                if (double.MaxValue == value)
                {
                    SetValue(RadianOnCarouselPathProperty, value);
                }
                else
                {
                    // Every other value is stored reduced to the smallest positive equivalent
                    // radian. Setting the same angle plus a full turn stores the same value, and
                    // the WPF property system raises no change for an equal value.
                    SetValue(RadianOnCarouselPathProperty, utility.NormalizeToMinimalPositiveRad(value));
                }
            }
        }

        /// <summary>
        /// Notify changing caused by animation.
        /// </summary>
        /// <param name="source">Which 3D ViewPort2DVisual that this user control is bind to.</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private static void ChangeRadianOnCarouselPathProperty(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            (source as CarouselParticipant).ProcessRadianOnCarouselPathChange((double)e.NewValue);
        }

        /// <summary>
        /// Steps to process radian on carousel path changing:
        /// 1. Calculate between new positioin and old position
        /// 2. Applying translation UI change
        /// 3. Applying rotation UI change
        /// 4. Applying scale/opacity UI change
        /// 5. Entering into blocked-invisible zone case handling
        /// </summary>
        /// <param name="newRadianPosition">New radian to be updated on participant UI component.</param>
        private void ProcessRadianOnCarouselPathChange(double newRadianPosition)
        {
            // In the 2D mode, the radian will be reset to default value, that will trigger single time of update
            if(double.MaxValue != newRadianPosition)
            {
                // Normalized again because the handler also fires for values that bypass the CLR
                // setter, such as animations or bindings writing the dependency property directly.
                double normalizedNewRadian = utility.NormalizeToMinimalPositiveRad(newRadianPosition);
                // The delta is taken against the stored field, not e.OldValue, so it measures from
                // the last processed position. A sentinel assignment sets that base to 0 without
                // applying any UI change.
                double normalizedDelta = utility.GetSignedDeltaRad(this.radianOnCarouselPath, normalizedNewRadian);
                
                ViewModel.ApplyTranslation(normalizedNewRadian);
                ViewModel.ApplyRotationAroundSelfCenterAxis(normalizedNewRadian, normalizedDelta);
                ViewModel.ApplyScale(normalizedNewRadian);
                ViewModel.ApplyOpacity(normalizedNewRadian);
                // Runs with the previous radian before the field is updated, because entering or
                // leaving the hidden zone is decided from where the card was plus the signed step
                // it moved.
                ViewModel.ApplyEnterExitHiddenZoneOperation(this.radianOnCarouselPath, normalizedDelta);

                // Must come after all Apply calls, which read the previous position from this
                // field.
                this.radianOnCarouselPath = normalizedNewRadian;
            }
            else
            {
                // A sentinel value applies no translation, rotation, scale or opacity. It only
                // resets the base, so the next real radian is measured as a step from 0.
                radianOnCarouselPath = 0;
            }
        }

        /// <summary>
        /// Starts at double.MaxValue so that before any update the stored radian is the sentinel.
        /// The first real change then passes the sentinel as the previous radian to
        /// GetSignedDeltaRad and ApplyEnterExitHiddenZoneOperation. After a sentinel reset it is 0
        /// instead.
        /// </summary>
        private double radianOnCarouselPath = double.MaxValue;
    }
}
