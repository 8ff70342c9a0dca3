namespace DalteRix.Client.Modules.Contacts.Constants
{
    /// <summary>
    /// Defines all the static fields which are used for the contact card.
    /// </summary>
    public static class CardConstants
    {
        /// <summary>
        /// phone call icon id
        /// </summary>
        public const string PHONE_CALL = "voiceIcon";

        /// <summary>
        /// email icon id
        /// </summary>
        public const string EMAIL = "emailIcon";

        /// <summary>
        /// Instant Messaging icon id
        /// </summary>
        public const string INSTANT_MSG = "imIcon";

        /// <summary>
        /// Video Call icon id
        /// </summary>
        public const string VIDEO_CALL = "videoIcon";

        /// <summary>
        /// Social icon id
        /// </summary>
        public const string SOCIAL = "socialIcon";

        /// <summary>
        /// Gets the icon presence available.
        /// </summary>
        public const string ICON_PRES_AVAILABLE = "green";

        /// <summary>
        /// Gets the icon presence unavailable.
        /// </summary>
        public const string ICON_PRES_UNAVAILABLE = "red";

        /// <summary>
        /// Gets the icon presence busy.
        /// </summary>
        public const string ICON_PRES_BUSY = "yellow";

        /// <summary>
        /// Gets the icon presence offline.
        /// </summary>
        public const string ICON_PRES_OFFLINE = "circle";

        /// <summary>
        /// Users the cannot present.
        /// </summary>
        public const string ICON_PRES_NOT_APPLICABLE = "cross";

        /// <summary>
        /// Gets the user presence available.
        /// </summary>
        public const string USER_PRES_AVAILABLE = "green";

        /// <summary>
        /// Gets the user presence unavailable.
        /// </summary>
        public const string USER_PRES_UNAVAILABLE = "red";

        /// <summary>
        /// Gets the user presence busy.
        /// </summary>
        public const string USER_PRES_BUSY = "yellow";

        /// <summary>
        /// Gets the user presence offline.
        /// </summary>
        public const string USER_PRES_OFFLINE = "grey";

        /// <summary>
        /// width of contact card in expanded mode
        /// </summary>
        public const double EXPANDED_WIDTH = 176;

        /// <summary>
        /// height of contact card in normal mode
        /// </summary>
        public const double STANDARD_HEIGHT = 40;

        /// <summary>
        /// width of contact card in normal mode
        /// </summary>
        public const double SMALLEST_WIDTH = 119;

        /// <summary>
        /// height of contact card in expanded mode
        /// </summary>
        public const double EXPANDED_HEIGHT = 162;

        #region Animation related constants

        /// <summary>
        /// animation select total duration in ms.
        /// </summary>
        public const double ANIMATION_SELECT_TOTAL_DURATION_IN_MS = 500;

        ////Animation card height related constants

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double ANIMATION_CARD_HEIGHT_START_FACTOR = 0.08;

        /// <summary>
        /// animation card start time value.
        /// </summary>
        public const double ANIMATION_CARD_HEIGHT_START_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * ANIMATION_CARD_HEIGHT_START_FACTOR;

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double ANIMATION_CARD_HEIGHT_END_FACTOR = 0.54;

        /// <summary>
        /// animation card end time value.
        /// </summary>
        public const double ANIMATION_CARD_HEIGHT_END_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * ANIMATION_CARD_HEIGHT_END_FACTOR;


        ////Animation card width related constants

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double ANIMATION_CARD_WIDTH_START_FACTOR = 0.08;

        /// <summary>
        /// animation card start time value.
        /// </summary>
        public const double ANIMATION_CARD_WIDTH_START_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * ANIMATION_CARD_WIDTH_START_FACTOR;

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double ANIMATION_CARD_WIDTH_END_FACTOR = 1;

        /// <summary>
        /// animation card end time value.
        /// </summary>
        public const double ANIMATION_CARD_WIDTH_END_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * ANIMATION_CARD_WIDTH_END_FACTOR;


        ////Expanding Animation 

        /// <summary>
        /// animation Expand Opacity Compressed CardStart Value.
        /// </summary>
        public const double EXPAND_OPACITY_COMPRESSED_CARD_START_VALUE = 0.8;

        /// <summary>
        /// animation Expand Opacity Compressed CardEnd Value.
        /// </summary>
        public const double EXPAND_OPACITY_COMPRESSED_CARD_END_VALUE = 0.4;

        /// <summary>
        /// animation Expand Opacity Expanded Card Start Value.
        /// </summary>
        public const double EXPAND_OPACITY_EXPANDED_CARD_START_VALUE = 0.4;

        /// <summary>
        /// animation Expand Opacity Expanded Card End Value.
        /// </summary>
        public const double EXPAND_OPACITY_EXPANDED_CARD_END_VALUE = 1;

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double EXPAND_ANIMATION_COMPRESSED_CARD_OPACITY_START_FACTOR = 0;

        /// <summary>
        /// animation card start time value.
        /// </summary>
        public const double EXPAND_ANIMATION_COMPRESSED_CARD_OPACITY_START_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * EXPAND_ANIMATION_COMPRESSED_CARD_OPACITY_START_FACTOR;

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double EXPAND_ANIMATION_COMPRESSED_CARD_OPACITY_END_FACTOR = 0.14;

        /// <summary>
        /// animation card end time value.
        /// </summary>
        public const double EXPAND_ANIMATION_COMPRESSED_CARD_OPACITY_END_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * EXPAND_ANIMATION_COMPRESSED_CARD_OPACITY_END_FACTOR;

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double EXPAND_ANIMATION_EXPANDED_CARD_OPACITY_START_FACTOR = 0.14;

        /// <summary>
        /// animation card start time value.
        /// </summary>
        public const double EXPAND_ANIMATION_EXPANDED_CARD_OPACITY_START_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * EXPAND_ANIMATION_EXPANDED_CARD_OPACITY_START_FACTOR;

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double EXPAND_ANIMATION_EXPANDED_CARD_OPACITY_END_FACTOR = 0.8;

        /// <summary>
        /// animation card end time value.
        /// </summary>
        public const double EXPAND_ANIMATION_EXPANDED_CARD_OPACITY_END_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * EXPAND_ANIMATION_EXPANDED_CARD_OPACITY_END_FACTOR;


        ////Collapse Animation 


        /// <summary>
        /// animation Collapse Opacity Compressed CardStart Value.
        /// </summary>
        public const double COLLAPSE_OPACITY_COMPRESSED_CARD_START_VALUE = 0.4;

        /// <summary>
        /// animation Collapse Opacity Compressed CardEnd Value.
        /// </summary>
        public const double COLLAPSE_OPACITY_COMPRESSED_CARD_END_VALUE = 1;

        /// <summary>
        /// animation Collapse Opacity Expanded Card Start Value.
        /// </summary>
        public const double COLLAPSE_OPACITY_EXPANDED_CARD_START_VALUE = 0.8;

        /// <summary>
        /// animation Collapse Opacity Expanded Card End Value.
        /// </summary>
        public const double COLLAPSE_OPACITY_EXPANDED_CARD_END_VALUE = 0.4;

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double COLLAPSE_ANIMATION_COMPRESSED_CARD_OPACITY_START_FACTOR = 0.48;

        /// <summary>
        /// animation card start time value.
        /// </summary>
        public const double COLLAPSE_ANIMATION_COMPRESSED_CARD_OPACITY_START_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * COLLAPSE_ANIMATION_COMPRESSED_CARD_OPACITY_START_FACTOR;

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double COLLAPSE_ANIMATION_COMPRESSED_CARD_OPACITY_END_FACTOR = 0.94;

        /// <summary>
        /// animation card end time value.
        /// </summary>
        public const double COLLAPSE_ANIMATION_COMPRESSED_CARD_OPACITY_END_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * COLLAPSE_ANIMATION_COMPRESSED_CARD_OPACITY_END_FACTOR;

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double COLLAPSE_ANIMATION_EXPANDED_CARD_OPACITY_START_FACTOR = 0;

        /// <summary>
        /// animation card start time value.
        /// </summary>
        public const double COLLAPSE_ANIMATION_EXPANDED_CARD_OPACITY_START_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * COLLAPSE_ANIMATION_EXPANDED_CARD_OPACITY_START_FACTOR;

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double COLLAPSE_ANIMATION_EXPANDED_CARD_OPACITY_END_FACTOR = 0.48;

        /// <summary>
        /// animation card end time value.
        /// </summary>
        public const double COLLAPSE_ANIMATION_EXPANDED_CARD_OPACITY_END_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * COLLAPSE_ANIMATION_EXPANDED_CARD_OPACITY_END_FACTOR;


        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double EXPANDING_ANIMATION_CARD_TRANSITION_FACTOR = 0.14;

        /// <summary>
        /// animation card start time value.
        /// </summary>
        public const double EXPANDING_ANIMATION_CARD_TRANSITION_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * EXPANDING_ANIMATION_CARD_TRANSITION_FACTOR;

        /// <summary>
        /// animation card start factor value.
        /// </summary>
        private const double COLLAPSE_ANIMATION_CARD_TRANSITION_FACTOR = 0.48;

        /// <summary>
        /// animation card start time value.
        /// </summary>
        public const double COLLAPSE_ANIMATION_CARD_TRANSITION_TIME = ANIMATION_SELECT_TOTAL_DURATION_IN_MS * COLLAPSE_ANIMATION_CARD_TRANSITION_FACTOR;

        #endregion

        #region Scroll relative constants

        /// <summary>
        /// This has the same value as SMALLEST_WIDTH (119), but it is a separate literal rather
        /// than a reference to it. Changing the normal card width does not change this bound, so
        /// the two must be kept in step by hand.
        /// </summary>
        public const double MIN_WIDTH_WHILE_SCROLLING = 119;
        /// <summary>
        /// This has the same value as EXPANDED_WIDTH (176), but it is a separate literal. Keep it
        /// at least as large as MIN_WIDTH_WHILE_SCROLLING so the range stays valid: 176 - 119 gives
        /// 57 units of play while scrolling.
        /// </summary>
        public const double MAX_WIDTH_WHILE_SCROLLING = 176;

        #endregion Scroll relative constants

        #region Gradient Color Constants

        /// <summary>
        /// Both gradient stops use WPF's #AARRGGBB form and differ only in the leading alpha byte,
        /// 00 here and FF in the next constant. A gradient between them keeps one colour and only
        /// changes opacity. If the colour channels are edited, change them in both constants, or
        /// the fade will also shift hue.
        /// </summary>
        public const string GRADIENT_STOP_COLOR_1 = "#00ABAFB7";
        /// <summary>
        /// This is the fully opaque end of the gradient. Its colour channels must match
        /// GRADIENT_STOP_COLOR_1 for the blend to stay a pure opacity fade.
        /// </summary>
        public const string GRADIENT_STOP_COLOR_2 = "#FFABAFB7";

        #endregion Gradient Color relative constants

        #region DragDrop Constants

        /// <summary>
        /// The drag bounds come in origin/end pairs along each axis. Each end is its origin plus
        /// 100 (848 to 948, 94 to 194), so the area is a 100 by 100 square. Moving the origin
        /// without moving the end changes its size.
        /// </summary>
        public const int DRAG_X_ORIGIN = 848;
        /// <summary>
        /// This must stay greater than DRAG_X_ORIGIN. If the two are equal or swapped, the
        /// horizontal span is zero or negative.
        /// </summary>
        public const int DRAG_X_END = 948;
        /// <summary>
        /// The vertical origin pairs with DRAG_Y_END in the same way that DRAG_X_ORIGIN pairs with
        /// DRAG_X_END.
        /// </summary>
        public const int DRAG_Y_ORIGIN = 94;
        /// <summary>
        /// This must stay greater than DRAG_Y_ORIGIN. At the current values the height, 194 - 94 =
        /// 100, matches the width.
        /// </summary>
        public const int DRAG_Y_END = 194;

        #endregion DragDrop Constants

    }
}
