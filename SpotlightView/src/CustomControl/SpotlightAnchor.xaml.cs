/*
 * Holds one anchor layout's geometry as pairs of active and inactive values, and maps each
 * SpotlightAnchor.SpotlightAnchorStateEnum value to one value of the pair. The constructor copies
 * twenty-one numbers into readonly fields and builds its five translate transforms once, so the
 * getters can be called in any order and never allocate. Every getter uses the same switch: the
 * six timer, hold and mute states, plain and extended, select the active value, and every other
 * state selects the inactive value. Only the text translate getter gives the extended states a
 * third value of their own.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace SpotlightView.CustomControl
{
    /// <summary>
    /// Immutable lookup from anchor state to widths and offsets; the fields are never reassigned
    /// after the constructor runs.
    /// </summary>
    public class SpotlightAnchorAnimationFactors
    {
        #region Private Members

        /// <summary>
        /// Returned by reference from GetCenterTranslate, so every caller gets this same instance,
        /// and changing its X or Y would change what later calls see.
        /// </summary>
        private readonly TranslateTransform activeCenterTransform;
        /// <summary>
        /// Shared in the same way as the active transform, and also returned for any state the
        /// switches do not list.
        /// </summary>
        private readonly TranslateTransform inactiveCenterTransform;


        /// <summary>
        /// Each width below comes in an active and inactive pair; a getter returns one side, so
        /// setting both sides to the same number makes that width the same in every state.
        /// </summary>
        private readonly double activeRootWidth;
        private readonly double inactiveRootWidth;


        private readonly double activeOuterBackgroundWidth;
        private readonly double inactiveOuterBackgroundWidth;


        private readonly double activeInnerBackgroundWidth;
        private readonly double inactiveInnerBackgroundWidth;


        /// <summary>
        /// Holds the width of the active indicator element, chosen by state in the same way as the
        /// other widths.
        /// </summary>
        private readonly double activeActiveIndicatorWidth;
        private readonly double inactiveActiveIndicatorWidth;


        private readonly double activeOuterGradientWidth;
        private readonly double inactiveOuterGradientWidth;


        private readonly double activeInnerGradientWidth;
        private readonly double inactiveInnerGradientWidth;


        /// <summary>
        /// The text offset has three cases instead of two: the plain active states, the extended
        /// active states, and the inactive states.
        /// </summary>
        private readonly TranslateTransform activeTextCenterTransform;
        private readonly TranslateTransform extendedActiveTextCenterTransform;
        private readonly TranslateTransform inactiveTextCenterTransform;

        
        /// <summary>
        /// Text width is split only into active and inactive; the extended states share the active
        /// width.
        /// </summary>
        private readonly double activeTextWidth;
        private readonly double inactiveTextWidth;


        #endregion

        #region Public Members

        //Constants
        public const double MAIN_EXTENDED_TRANSLATE_X = 39;
        /// <summary>
        /// The MAIN set varies between extended and contracted. For example, the root width goes
        /// from 70 to 22.2 and the translate X from 39 to 61.5, while Y stays at 3 in both.
        /// </summary>
        public const double MAIN_EXTENDED_TRANSLATE_Y = 3;
        public const double MAIN_CONTRACTED_TRANSLATE_X = 61.5;
        public const double MAIN_CONTRACTED_TRANSLATE_Y = 3;
        /// <summary>
        /// The extended root and outer background widths are both 70, and the contracted ones are
        /// both 22.2, so these two elements always stay the same width.
        /// </summary>
        public const double MAIN_EXTENDED_ROOT_WIDTH = 70;
        public const double MAIN_CONTRACTED_ROOT_WIDTH = 22.2;
        public const double MAIN_EXTENDED_OUTER_BG_WIDTH = 70;
        public const double MAIN_CONTRACTED_OUTER_BG_WIDTH = 22.2;
        /// <summary>
        /// The inner widths sit 4 below the outer in the extended case (70 - 66) and 4.316 below in
        /// the contracted case (22.2 - 17.884). The indicator and both gradients use these same
        /// inner numbers.
        /// </summary>
        public const double MAIN_EXTENDED_INNER_BG_WIDTH = 66;
        public const double MAIN_CONTRACTED_INNER_BG_WIDTH = 17.884;
        public const double MAIN_EXTENDED_ACTIVE_INDICATOR_WIDTH = 66;
        public const double MAIN_CONTRACTED_ACTIVE_INDICATOR_WIDTH = 17.884;
        public const double MAIN_EXTENDED_OUTER_GRDNT_WIDTH = 66;
        public const double MAIN_CONTRACTED_OUTER_GRDNT_WIDTH = 17.884;
        public const double MAIN_EXTENDED_INNER_GRDNT_WIDTH = 66;
        public const double MAIN_CONTRACTED_INNER_GRDNT_WIDTH = 17.884;
        /// <summary>
        /// The extended and contracted text offsets are both -2.5; only the super-extended offset,
        /// 1.4, differs, and that 3.9 shift is the only text movement in this set.
        /// </summary>
        public const double MAIN_EXTENDED_TEXT_TRANSLATE_X = -2.5;
        public const double MAIN_SUPER_EXTENDED_TEXT_TRANSLATE_X = 1.4;
        public const double MAIN_CONTRACTED_TEXT_TRANSLATE_X = -2.5;
        /// <summary>
        /// A contracted text width of 0 leaves no horizontal room for the text, while the extended
        /// width is 60.
        /// </summary>
        public const double MAIN_EXTENDED_TEXT_WIDTH = 60;
        public const double MAIN_CONTRACTED_TEXT_WIDTH = 0;


        /// <summary>
        /// In the RIGHT set each extended value equals its contracted value, so the translate, root
        /// and every background, indicator and gradient width stay the same whichever side is
        /// chosen.
        /// </summary>
        public const double RIGHT_EXTENDED_TRANSLATE_X = 61.5;
        public const double RIGHT_EXTENDED_TRANSLATE_Y = 3;
        public const double RIGHT_CONTRACTED_TRANSLATE_X = 61.5;
        public const double RIGHT_CONTRACTED_TRANSLATE_Y = 3;
        /// <summary>
        /// The RIGHT root width, 22.2, matches the MAIN contracted root width.
        /// </summary>
        public const double RIGHT_EXTENDED_ROOT_WIDTH = 22.2;
        public const double RIGHT_CONTRACTED_ROOT_WIDTH = 22.2;
        public const double RIGHT_EXTENDED_OUTER_BG_WIDTH = 22.2;
        public const double RIGHT_CONTRACTED_OUTER_BG_WIDTH = 22.2;
        public const double RIGHT_EXTENDED_INNER_BG_WIDTH = 17.884;
        public const double RIGHT_CONTRACTED_INNER_BG_WIDTH = 17.884;
        public const double RIGHT_EXTENDED_ACTIVE_INDICATOR_WIDTH = 17.884;
        public const double RIGHT_CONTRACTED_ACTIVE_INDICATOR_WIDTH = 17.884;
        public const double RIGHT_EXTENDED_OUTER_GRDNT_WIDTH = 17.884;
        public const double RIGHT_CONTRACTED_OUTER_GRDNT_WIDTH = 17.884;
        public const double RIGHT_EXTENDED_INNER_GRDNT_WIDTH = 17.884;
        public const double RIGHT_CONTRACTED_INNER_GRDNT_WIDTH = 17.884;
        /// <summary>
        /// The only RIGHT values that differ are the text offsets, -2.5 against 1.4 for the
        /// super-extended case.
        /// </summary>
        public const double RIGHT_EXTENDED_TEXT_TRANSLATE_X = -2.5;
        public const double RIGHT_SUPER_EXTENDED_TEXT_TRANSLATE_X = 1.4;
        public const double RIGHT_CONTRACTED_TEXT_TRANSLATE_X = -2.5;
        /// <summary>
        /// Both RIGHT text widths are 0, so the text gets no width in either case.
        /// </summary>
        public const double RIGHT_EXTENDED_TEXT_WIDTH = 0;
        public const double RIGHT_CONTRACTED_TEXT_WIDTH = 0;

        /// <summary>
        /// The LEFT set repeats the RIGHT set value for value: translate, widths and text offsets
        /// are all the same numbers.
        /// </summary>
        public const double LEFT_EXTENDED_TRANSLATE_X = 61.5;
        public const double LEFT_EXTENDED_TRANSLATE_Y = 3;
        public const double LEFT_CONTRACTED_TRANSLATE_X = 61.5;
        public const double LEFT_CONTRACTED_TRANSLATE_Y = 3;
        public const double LEFT_EXTENDED_ROOT_WIDTH = 22.2;
        public const double LEFT_CONTRACTED_ROOT_WIDTH = 22.2;
        public const double LEFT_EXTENDED_OUTER_BG_WIDTH = 22.2;
        public const double LEFT_CONTRACTED_OUTER_BG_WIDTH = 22.2;
        public const double LEFT_EXTENDED_INNER_BG_WIDTH = 17.884;
        public const double LEFT_CONTRACTED_INNER_BG_WIDTH = 17.884;
        public const double LEFT_EXTENDED_ACTIVE_INDICATOR_WIDTH = 17.884;
        public const double LEFT_CONTRACTED_ACTIVE_INDICATOR_WIDTH = 17.884;
        public const double LEFT_EXTENDED_OUTER_GRDNT_WIDTH = 17.884;
        public const double LEFT_CONTRACTED_OUTER_GRDNT_WIDTH = 17.884;
        public const double LEFT_EXTENDED_INNER_GRDNT_WIDTH = 17.884;
        public const double LEFT_CONTRACTED_INNER_GRDNT_WIDTH = 17.884;
        /// <summary>
        /// As in the other sets, the text offset is the only LEFT value with three distinct cases.
        /// </summary>
        public const double LEFT_EXTENDED_TEXT_TRANSLATE_X = -2.5;
        public const double LEFT_SUPER_EXTENDED_TEXT_TRANSLATE_X = 1.4;
        public const double LEFT_CONTRACTED_TEXT_TRANSLATE_X = -2.5;
        /// <summary>
        /// The LEFT text stays at width 0 in both cases, the same as in the RIGHT set.
        /// </summary>
        public const double LEFT_EXTENDED_TEXT_WIDTH = 0;
        public const double LEFT_CONTRACTED_TEXT_WIDTH = 0;
        #endregion

        /// <summary>
        /// The parameters come in active-then-inactive order for each element, so swapping two
        /// arguments swaps which state gets that value. No argument is checked, so negative or NaN
        /// widths are stored as given.
        /// </summary>
        public SpotlightAnchorAnimationFactors(double activeCntrTx, double activeCntrTy, double inactiveCntrTx, double inactiveCntrTy,
            double activeRoot, double inactiveRoot,
            double activeOuterBackground, double inactiveOuterBackground,
            double activeInnerBackground, double inactiveInnerBackground,
            double activeActiveIndicator, double inactiveActiveIndicator,
            double activeOuterGradient, double inactiveOuterGradient,
            double activeInnerGradient, double inactiveInnerGradient,
            double activeTextCntrTx, double extendedActiveTextCntrTx, double inactiveTextCntrTx, double activeText, double inactiveText)
        {
            // The center transforms take both X and Y from the arguments, unlike the text
            // transforms, which fix Y at zero.
            activeCenterTransform = new TranslateTransform(activeCntrTx, activeCntrTy);
            inactiveCenterTransform = new TranslateTransform(inactiveCntrTx, inactiveCntrTy);

            // Plain widths are copied as doubles; each pair sets what its getter returns for
            // active and for inactive states.
            activeRootWidth = activeRoot;
            inactiveRootWidth = inactiveRoot;
            activeOuterBackgroundWidth = activeOuterBackground;
            inactiveOuterBackgroundWidth = inactiveOuterBackground;
            activeInnerBackgroundWidth = activeInnerBackground;
            inactiveInnerBackgroundWidth = inactiveInnerBackground;
            activeActiveIndicatorWidth = activeActiveIndicator;
            inactiveActiveIndicatorWidth = inactiveActiveIndicator;
            activeOuterGradientWidth = activeOuterGradient;
            inactiveOuterGradientWidth = inactiveOuterGradient;
            activeInnerGradientWidth = activeInnerGradient;
            inactiveInnerGradientWidth = inactiveInnerGradient;

            // Text transforms only move horizontally; the literal 00 is simply zero.
            activeTextCenterTransform = new TranslateTransform(activeTextCntrTx, 00);
            // This transform is returned only for the three extended states.
            extendedActiveTextCenterTransform = new TranslateTransform(extendedActiveTextCntrTx, 0);
            inactiveTextCenterTransform = new TranslateTransform(inactiveTextCntrTx, 0);
            // Text widths are stored without bounds, so a width of 0 passed here reaches callers
            // unchanged.
            activeTextWidth = activeText;
            inactiveTextWidth = inactiveText;
        }

        /// <summary>
        /// Returns one of two stored transform instances, never a new object, so callers that
        /// change the result change it for every later call.
        /// </summary>
        public TranslateTransform GetCenterTranslate(SpotlightAnchor.SpotlightAnchorStateEnum anchorState)
        {
            // The explicit READY_FOR_TIMER_STATE and PLUS_STATE cases return the same value as
            // default. Any state missing from the list, including an integer cast to the enum,
            // falls back to the inactive transform.
            switch (anchorState)
            {
                case SpotlightAnchor.SpotlightAnchorStateEnum.TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.HOLD_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.MUTE_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE:
                    // For example, with the MAIN center X values, 39 and 61.5, passed as active
                    // and inactive, HOLD_STATE gets X 39 and PLUS_STATE gets X 61.5.
                    return activeCenterTransform;
                case SpotlightAnchor.SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.PLUS_STATE:
                    return inactiveCenterTransform;
                default:
                    return inactiveCenterTransform;
            }
        }

        /// <summary>
        /// Uses the same active and inactive split as the center transform, so the root width and
        /// position switch together for any given state.
        /// </summary>
        public double GetRootWidth(SpotlightAnchor.SpotlightAnchorStateEnum anchorState)
        {
            switch (anchorState)
            {
                case SpotlightAnchor.SpotlightAnchorStateEnum.TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.HOLD_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.MUTE_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE:
                    // With the MAIN widths passed as active and inactive, MUTE_STATE gives 70 and
                    // READY_FOR_TIMER_STATE gives 22.2.
                    return activeRootWidth;
                case SpotlightAnchor.SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.PLUS_STATE:
                    return inactiveRootWidth;
                default:
                    return inactiveRootWidth;
            }
        }

        /// <summary>
        /// Follows the same split, so with matching arguments the outer background keeps the root
        /// width in every state.
        /// </summary>
        public double GetOuterBackgroundWidth(SpotlightAnchor.SpotlightAnchorStateEnum anchorState)
        {
            switch (anchorState)
            {
                case SpotlightAnchor.SpotlightAnchorStateEnum.TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.HOLD_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.MUTE_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE:
                    return activeOuterBackgroundWidth;
                case SpotlightAnchor.SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.PLUS_STATE:
                    return inactiveOuterBackgroundWidth;
                default:
                    return inactiveOuterBackgroundWidth;
            }
        }

        /// <summary>
        /// With the MAIN pair 66 and 17.884, every active state gives 66 and every other state
        /// gives 17.884.
        /// </summary>
        public double GetInnerBackgroundWidth(SpotlightAnchor.SpotlightAnchorStateEnum anchorState)
        {
            switch (anchorState)
            {
                case SpotlightAnchor.SpotlightAnchorStateEnum.TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.HOLD_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.MUTE_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE:
                    return activeInnerBackgroundWidth;
                case SpotlightAnchor.SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.PLUS_STATE:
                    return inactiveInnerBackgroundWidth;
                default:
                    return inactiveInnerBackgroundWidth;
            }
        }

        /// <summary>
        /// The indicator width switches on exactly the same states as the other widths.
        /// </summary>
        public double GetActiveIndicatorWidth(SpotlightAnchor.SpotlightAnchorStateEnum anchorState)
        {
            switch (anchorState)
            {
                case SpotlightAnchor.SpotlightAnchorStateEnum.TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.HOLD_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.MUTE_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE:
                    return activeActiveIndicatorWidth;
                case SpotlightAnchor.SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.PLUS_STATE:
                    return inactiveActiveIndicatorWidth;
                default:
                    return inactiveActiveIndicatorWidth;
            }
        }

        /// <summary>
        /// Follows the same active and inactive mapping; any state not listed gets the inactive
        /// gradient width.
        /// </summary>
        public double GetOuterGradientWidth(SpotlightAnchor.SpotlightAnchorStateEnum anchorState)
        {
            switch (anchorState)
            {
                case SpotlightAnchor.SpotlightAnchorStateEnum.TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.HOLD_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.MUTE_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE:
                    return activeOuterGradientWidth;
                case SpotlightAnchor.SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.PLUS_STATE:
                    return inactiveOuterGradientWidth;
                default:
                    return inactiveOuterGradientWidth;
            }
        }

        /// <summary>
        /// Follows the same mapping as the outer gradient, so the two gradients change together for
        /// any given state.
        /// </summary>
        public double GetInnerGradientWidth(SpotlightAnchor.SpotlightAnchorStateEnum anchorState)
        {
            switch (anchorState)
            {
                case SpotlightAnchor.SpotlightAnchorStateEnum.TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.HOLD_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.MUTE_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE:
                    return activeInnerGradientWidth;
                case SpotlightAnchor.SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.PLUS_STATE:
                    return inactiveInnerGradientWidth;
                default:
                    return inactiveInnerGradientWidth;
            }
        }

        /// <summary>
        /// The only getter with three outcomes: plain active states, extended active states and
        /// inactive states each get their own transform.
        /// </summary>
        public TranslateTransform GetTextCenterTranslate(SpotlightAnchor.SpotlightAnchorStateEnum anchorState)
        {
            switch (anchorState)
            {
                case SpotlightAnchor.SpotlightAnchorStateEnum.TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.HOLD_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.MUTE_STATE:
                    return activeTextCenterTransform;
                // With the MAIN offsets, EXTENDED_TIMER_STATE moves the text to X 1.4, while
                // TIMER_STATE keeps it at -2.5.
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE:
                    return extendedActiveTextCenterTransform;
                case SpotlightAnchor.SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.PLUS_STATE:
                    return inactiveTextCenterTransform;
                // Undefined or unlisted states use the inactive text offset, the same fallback as
                // every other getter.
                default:
                    return inactiveTextCenterTransform;
            }
        }

        /// <summary>
        /// Does not split out the extended states, so for example EXTENDED_HOLD_TIMER_STATE gets
        /// the same width as HOLD_STATE.
        /// </summary>
        public double GetTextWidth(SpotlightAnchor.SpotlightAnchorStateEnum anchorState)
        {
            switch (anchorState)
            {
                case SpotlightAnchor.SpotlightAnchorStateEnum.TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.HOLD_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_HOLD_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.MUTE_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.EXTENDED_MUTE_TIMER_STATE:
                    return activeTextWidth;
                case SpotlightAnchor.SpotlightAnchorStateEnum.READY_FOR_TIMER_STATE:
                case SpotlightAnchor.SpotlightAnchorStateEnum.PLUS_STATE:
                    return inactiveTextWidth;
                // With the MAIN pair 60 and 0, PLUS_STATE and any unlisted state return 0.
                default:
                    return inactiveTextWidth;
            }
        }
    }
}
