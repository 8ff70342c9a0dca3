namespace SpotlightView.CustomControl.Carousel.Enum
{
    /// <summary>
    /// This is an enum for 'what type of animations it is requesting to transition to'.
    /// </summary>
    public enum AnimationRequestType
    {
        /// <summary>
        /// PREVIEW_ADD is followed by either COMMIT_ADD or UNDO_PREVIEW_ADD.
        /// </summary>
        ADD,
        PREVIEW_ADD,
        COMMIT_ADD,
        UNDO_PREVIEW_ADD,

        RESET,

        /// <summary>
        /// NA means no request.
        /// </summary>
        NA
    }
}
