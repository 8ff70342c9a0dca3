/*
 * Eight carousel status update kinds: participant additions, previews and their undo, removals,
 * and selection changes.
 */
namespace SpotlightView.CustomControl.Carousel.Enum
{
    public enum CarouselStatusUpdateType
    {
        ParticipantAddedByNetwork,
        ParticipantAddedByMerge,
        ParticipantAdded,
        ParticipantPreviewed,
        ParticipantPreviewUndone,
        ParticipantRemoved,
        AllParticipantsRemoved,
        ParticipantSelectionChanged
    }
}
