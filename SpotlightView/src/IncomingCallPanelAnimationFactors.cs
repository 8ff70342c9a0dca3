using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

using System.Windows.Controls;


namespace SpotlightView
{
    /// <summary>
    /// Holds the translate and scale transforms used to animate the incoming-call panel. Both are
    /// created once and exposed as they are, so animating them changes the instances held here.
    /// </summary>
    public class IncomingCallPanelAnimationFactors
    {
        /// <summary>
        /// This holds the settings required for moving the incoming panel down and then up.
        /// </summary>
        private readonly TranslateTransform callPanelTranslateTransform;
        /// <summary>
        /// This holds the settings required for scaling the incoming call panel.
        /// </summary>
        private readonly ScaleTransform callPanelScaleTransform;

        /// <summary>
        /// The two translate values are offsets in device-independent units. The two scale values
        /// are factors, where 1 means unscaled.
        /// </summary>
        public IncomingCallPanelAnimationFactors(double translateX, double translateY, double scaleX, double scaleY)
        {
            //setup the translate and scale transform required for animation
            callPanelTranslateTransform = new TranslateTransform(translateX, translateY);
            callPanelScaleTransform = new ScaleTransform(scaleX, scaleY);
        }

        public TranslateTransform PanelTranslate
        {
            get { return callPanelTranslateTransform; }
        }
        public ScaleTransform PanelScale
        {
            get { return callPanelScaleTransform; }
        }
    }
}
