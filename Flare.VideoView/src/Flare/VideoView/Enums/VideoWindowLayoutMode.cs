namespace Flare.VideoView.Enums
{
        /// <summary>
        /// ShowCaseMode is 0 and GridMode is explicitly 4, not 1.
        /// </summary>
        public enum VideoWindowLayoutMode
        {
            ShowCaseMode,        // Show Case layout mode, from 1 to 4 videos
            GridMode = 4,        // Grid layout mode
        };
}
