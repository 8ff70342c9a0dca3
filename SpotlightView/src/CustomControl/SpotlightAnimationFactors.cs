
/*
 * Holds the layout transforms for one spotlight position as WPF transform objects: a panel
 * translation, a spotlight translation and scale, a base translation and scale, and two skews. The
 * public constants form three groups, one each for Main, Right and Left. Each group has 18 values
 * in the same order as the constructor's 18 parameters. Main is nearly identity, with small
 * translations and no scaling or skew. Right and Left mirror each other with opposite skew signs.
 */
using System.Windows.Media;

namespace SpotlightView.CustomControl
{
    public class SpotlightAnimationFactors
    {
        #region --Main SpotlightView Factors--
        /// <summary>
        /// Main uses scale 1 and zero skew angles, so apart from a few units of translation it
        /// draws the spotlight at its natural size and shape.
        /// </summary>
        public const double MAIN_PANEL_TRANSLATE_X                  =   2;
        public const double MAIN_PANEL_TRANSLATE_Y                  =   0;
        
        public const double MAIN_SPOTLIGHT_TRANSLATE_X              =   -5;
        public const double MAIN_SPOTLIGHT_TRANSLATE_Y              =   -5;

        public const double MAIN_SPOTLIGHT_BASE_TRANSLATE_X         =   0;
        public const double MAIN_SPOTLIGHT_BASE_TRANSLATE_Y         =   -5;

        public const double MAIN_SPOTLIGHT_SCALE_X                  =   1;
        public const double MAIN_SPOTLIGHT_SCALE_Y                  =   1;

        public const double MAIN_SPOTLIGHT_BASE_SCALE_X             =   1;
        public const double MAIN_SPOTLIGHT_BASE_SCALE_Y             =   1;

        public const double MAIN_SPOTLIGHT_SKEW_XX                  =   0;
        public const double MAIN_SPOTLIGHT_SKEW_XY                  =   0;
        public const double MAIN_SPOTLIGHT_SKEW_X_ORIGIN_X          =   0;
        public const double MAIN_SPOTLIGHT_SKEW_X_ORIGIN_Y          =   0;

        public const double MAIN_SPOTLIGHT_SKEW_YX                  =   0;
        public const double MAIN_SPOTLIGHT_SKEW_YY                  =   0;
        public const double MAIN_SPOTLIGHT_SKEW_Y_ORIGIN_X          =   0;
        public const double MAIN_SPOTLIGHT_SKEW_Y_ORIGIN_Y          =   0;
        #endregion

        #region --Right SpotlightView Factors--
        /// <summary>
        /// Right moves the panel 90 to the right; Left moves it 90 to the left.
        /// </summary>
        public const double RIGHT_PANEL_TRANSLATE_X                 =   90;
        public const double RIGHT_PANEL_TRANSLATE_Y                 =   0;

        public const double RIGHT_SPOTLIGHT_TRANSLATE_X             =   108;
        public const double RIGHT_SPOTLIGHT_TRANSLATE_Y             =   11;
        
        public const double RIGHT_SPOTLIGHT_BASE_TRANSLATE_X        =   17;
        public const double RIGHT_SPOTLIGHT_BASE_TRANSLATE_Y        =   0;

        /// <summary>
        /// ScaleTransform scales about (0,0). At 0.47 by 0.85, a 200-by-400 element is drawn 94 by
        /// 340.
        /// </summary>
        public const double RIGHT_SPOTLIGHT_SCALE_X                 =   0.47;
        public const double RIGHT_SPOTLIGHT_SCALE_Y                 =   0.85;

        /// <summary>
        /// The base is scaled the same way on both sides, to 0.88 by 0.4, much flatter than the
        /// spotlight above it.
        /// </summary>
        public const double RIGHT_SPOTLIGHT_BASE_SCALE_X            =   0.88;
        public const double RIGHT_SPOTLIGHT_BASE_SCALE_Y            =   0.4;

        /// <summary>
        /// These four values feed one SkewTransform as AngleX in degrees, AngleY, CenterX and
        /// CenterY. X is sheared by tan(30°)·(y − 30), so a point at y = 130 moves about 57.7 to
        /// the right.
        /// </summary>
        public const double RIGHT_SPOTLIGHT_SKEW_XX                 =   30;
        public const double RIGHT_SPOTLIGHT_SKEW_XY                 =   0;
        public const double RIGHT_SPOTLIGHT_SKEW_X_ORIGIN_X         =   190;
        public const double RIGHT_SPOTLIGHT_SKEW_X_ORIGIN_Y         =   30;

        public const double RIGHT_SPOTLIGHT_SKEW_YX                 =   0;
        /// <summary>
        /// The second skew tilts vertically about CenterX 0: y changes by tan(−4°)·x, so a point at
        /// x = 100 rises about 7.0.
        /// </summary>
        public const double RIGHT_SPOTLIGHT_SKEW_YY                 =   -4;
        public const double RIGHT_SPOTLIGHT_SKEW_Y_ORIGIN_X         =   0;
        public const double RIGHT_SPOTLIGHT_SKEW_Y_ORIGIN_Y         =   380;
        #endregion

        #region --Left SpotlightView Factors--
        public const double LEFT_PANEL_TRANSLATE_X                  =   -90;
        public const double LEFT_PANEL_TRANSLATE_Y                  =   0;

        public const double LEFT_SPOTLIGHT_TRANSLATE_X              =   78;
        public const double LEFT_SPOTLIGHT_TRANSLATE_Y              =   0;

        public const double LEFT_SPOTLIGHT_BASE_TRANSLATE_X         =   27;
        public const double LEFT_SPOTLIGHT_BASE_TRANSLATE_Y         =   0;

        public const double LEFT_SPOTLIGHT_SCALE_X                  =   0.48;
        public const double LEFT_SPOTLIGHT_SCALE_Y                  =   0.85;

        public const double LEFT_SPOTLIGHT_BASE_SCALE_X             =   0.88;
        public const double LEFT_SPOTLIGHT_BASE_SCALE_Y             =   0.4;

        /// <summary>
        /// Left uses the negated skew angles of Right (−30 and +4) with the same centers, giving
        /// the mirror-image shear.
        /// </summary>
        public const double LEFT_SPOTLIGHT_SKEW_XX                  =   -30;
        public const double LEFT_SPOTLIGHT_SKEW_XY                  =   0;
        public const double LEFT_SPOTLIGHT_SKEW_X_ORIGIN_X          =   190;
        public const double LEFT_SPOTLIGHT_SKEW_X_ORIGIN_Y          =   30;

        public const double LEFT_SPOTLIGHT_SKEW_YX                  =   0;
        public const double LEFT_SPOTLIGHT_SKEW_YY                  =   4;
        public const double LEFT_SPOTLIGHT_SKEW_Y_ORIGIN_X          =   0;
        public const double LEFT_SPOTLIGHT_SKEW_Y_ORIGIN_Y          =   380;
        #endregion

        #region --Transforms--
        private readonly TranslateTransform panelTranslateTransform;

        private readonly TranslateTransform spotlightTranslateTransform;

        private readonly TranslateTransform spotlightBaseTranslateTransform;

        private readonly ScaleTransform spotlightScaleTransform;

        private readonly ScaleTransform spotlightBaseScaleTransform;
        
        private readonly SkewTransform spotlightSkewTransformX;

        private readonly SkewTransform spotlightSkewTransformY;
        #endregion

        #region --Constructor--
        /// <summary>
        /// Every argument goes straight into a newly built transform; the constructor neither
        /// checks nor adjusts any of them.
        /// </summary>
        public SpotlightAnimationFactors(double panelTx,
                                                    double panelTy,
                                                    double spotlightTx,
                                                    double spotlightTy,
                                                    double spotlightBaseTx,
                                                    double spotlightBaseTy,
                                                    double spotlightScX,
                                                    double spotlightScY,
                                                    double spotlightBaseScX,
                                                    double spotlightBaseScY,
                                                    double spotlightSkXX,
                                                    double spotlightSkXY,
                                                    double spotlightSkXOriginX,
                                                    double spotlightSkXOriginY,
                                                    double spotlightSkYX,
                                                    double spotlightSkYY,
                                                    double spotlightSkYOriginX,
                                                    double spotlightSkYOriginY
                                              )
        {
            panelTranslateTransform                         =           new TranslateTransform(panelTx, panelTy);
            
            spotlightTranslateTransform                     =           new TranslateTransform(spotlightTx,spotlightTy);
            
            spotlightBaseTranslateTransform                 =           new TranslateTransform(spotlightBaseTx, spotlightBaseTy);
            
            spotlightScaleTransform                         =           new ScaleTransform(spotlightScX, spotlightScY);

            spotlightBaseScaleTransform                     =           new ScaleTransform(spotlightBaseScX, spotlightBaseScY);

            // The two skews are kept as separate transforms, one for each axis, each with its own
            // center, rather than merged into one SkewTransform.
            spotlightSkewTransformX                         =           new SkewTransform(spotlightSkXX, spotlightSkXY, spotlightSkXOriginX, spotlightSkXOriginY);

            spotlightSkewTransformY                         =           new SkewTransform(spotlightSkYX, spotlightSkYY, spotlightSkYOriginX, spotlightSkYOriginY);
        }
        #endregion

        #region --Properties--
        /// <summary>
        /// The getter returns the same transform object each time. WPF transforms are mutable
        /// unless frozen, so changing or animating the returned object changes it for every holder
        /// of this instance.
        /// </summary>
        public TranslateTransform PanelTranslate
        {
            get
            {
                return panelTranslateTransform;
            }
        }

        public TranslateTransform SpotlightTranslate
        {
            get
            {
                return spotlightTranslateTransform;
            }
        }

        public TranslateTransform SpotlightBaseTranslate
        {
            get
            {
                return spotlightBaseTranslateTransform;
            }
        }

        public ScaleTransform SpotlighScale
        {
            get
            {
                return spotlightScaleTransform;
            }
        }

        public ScaleTransform SpotlighBaseScale
        {
            get
            {
                return spotlightBaseScaleTransform;
            }
        }

        public SkewTransform SpotlightSkewX
        {
            get
            {
                return spotlightSkewTransformX;
            }
        }

        public SkewTransform SpotlightSkewY
        {
            get
            {
                return spotlightSkewTransformY;
            }
        }
        #endregion
    }
}
