/*
 * Six carousel selection updates: single, multi or all, each selected or unselected.
 */
namespace SpotlightView.CustomControl.Carousel.Enum
{
    public enum CarouselSelectionUpdateType
    {
        SingleSelected,
        SingleUnselected,
        MultiSelected,
        MultiUnselected,
        AllSelected,
        AllUnSelected
    }
}
