namespace CommonViews.Constants
{
    /// <summary>
    /// Data format names of the drag-and-drop payloads between contacts, history, roster and
    /// spotlight.
    /// </summary>
    public static class DragConstants
    {
        /// <summary>
        /// A drop target finds data only under the exact name it was stored with. Renaming one
        /// breaks every side that reads or writes it.
        /// </summary>
        public const string DragParticipantDataFormatName = "CommonViews.DragParticipant";
        public const string DragParticipantGroupDataFormatName = "CommonViews.DragParticipantGroup";
        /// <summary>
        /// Carries the far-end address as a string. It is set beside DragParticipant only when the
        /// address is not empty.
        /// </summary>
        public const string DragParticipantAddressDataFormatName = "CommonViews.DragParticipantAddress";
        public const string DragCarouselParticipantDataFormatName = "CommonViews.DragCarouselParticipant";
        public const string DragCarouselParticipantGroupDataFormatName = "CommonViews.DragCarouselParticipantGroup";
        public const string DragConferenceParticipantDataFormatName = "CommonViews.DragConferenceParticipant";
        public const string DragConferenceParticipantGroupDataFormatName = "CommonViews.DragConferenceParticipantGroup";
        public const string DragAllConferenceParticipantDataFormatName = "CommonViews.DragAllConferenceParticipant";
        public const string DragAllConferenceParticipantGroupDataFormatName = "CommonViews.DragAllConferenceParticipantGroup";
        public const string DragCallParticipantDataFormatName = "CommonViews.DragCallParticipant";
        public const string DragCMConfParticipantDataFormatName = "CommonViews.DragCMConfParticipant";
        public const string DragNoOpDataFormatName = "CommonViews.DragNoOp";
    }
}
