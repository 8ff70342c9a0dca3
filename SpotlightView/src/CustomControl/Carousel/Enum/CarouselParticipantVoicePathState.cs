/*
 * Enumerates three voice path states for a carousel participant.
 */
namespace SpotlightView.CustomControl.Carousel.Enum
{
    public enum CarouselParticipantVoicePathState
    {
        Connected,
        Disconnected,
        Muted
    }
}
