using SpotlightView.CustomControl.Carousel.CustomControl;
using System.Windows.Media.Animation;

namespace SpotlightView.CustomControl.Carousel.Controller
{
    /// <summary>
    /// Manages the fixed slots on the carousel path and relinks the neighbouring slots as
    /// participants are added or removed.
    /// </summary>
    public interface IDefinedPositionOnCarouselPathController
    {
        // -------------------------------------------------------------------------------------------------

        int PositionCount { get; }
        DefinedPositionOnCarouselPath HomePosition { get; }
        DefinedPositionOnCarouselPath NorthMostEastPosition { get; }
        DefinedPositionOnCarouselPath EasternNeighborToNorthMostEastPosition { get; }
        DefinedPositionOnCarouselPath NorthMostWestPosition { get; }
        DefinedPositionOnCarouselPath SouthMostEastPosition { get; }
        DefinedPositionOnCarouselPath SouthMostWestPosition { get; }

        // -------------------------------------------------------------------------------------------------

        double GetRefactoredRadianDistanceToTravel(double startRadPosition, double directionalRadDistance);

        /// <summary>
        /// Gives the closest Defined Position's Rad to the given Rad value.
        /// </summary>
        double GetRadClosestToRad(double rad);

        /// <summary>
        /// Gives the closest Defined Position to the given Rad value.
        /// </summary>
        DefinedPositionOnCarouselPath GetDefinedPositionClosestToRad(double rad);

        /// <summary>
        /// Measures the radians from the start position to the next hop on the way to toPosition.
        /// </summary>
        double GetRelativeRadianDistanceBetweenHops(double startRadPosition, DefinedPositionOnCarouselPath nextHopDefinedPosition, DefinedPositionOnCarouselPath toPosition);

        // -------------------------------------------------------------------------------------------------

        /// <summary>
        /// Gives the next Defined Position on the Counter Clockwise side of the given Rad.
        /// Example) Gives the Far Left of the given Rad.
        /// </summary>
        DefinedPositionOnCarouselPath GetDefinedPositionOnCounterClockwiseSideToRad(double rad);

        /// <summary>
        /// Gives the next Defined Position on the Clockwise side of the given Rad.
        /// Example) Gives the Far Right of the given Rad.
        /// </summary>
        DefinedPositionOnCarouselPath GetDefinedPositionOnClockwiseSideToRad(double rad);

        // -------------------------------------------------------------------------------------------------

        DefinedPositionOnCarouselPath GetAnyUnoccupiedPosition();

        // -------------------------------------------------------------------------------------------------

        void RelinkAllNeighbouringDefinedPositionsStartingNode(CarouselParticipantModel view, DefinedPositionOnCarouselPath newDefinedPosition);

        /// <summary>
        /// Only the clockwise variant takes the Storyboard by ref, so it alone can replace the
        /// caller's storyboard.
        /// </summary>
        void RelinkAddedNeighboursAndSetCounterClockwiseAnimation(CarouselParticipantModel topLeftNode, DefinedPositionOnCarouselPath positionForTopLeftNode, Storyboard storyBoard, double animationDuration);

        void RelinkAddedNeighboursAndSetClockwiseAnimation(CarouselParticipantModel topRightNode, DefinedPositionOnCarouselPath positionForTopRightNode, ref Storyboard storyBoard, double animationDuration);

        void RelinkRemovedNeighboursAndSetCounterClockwiseAnimation(CarouselParticipantModel topLeftNode, DefinedPositionOnCarouselPath positionForTopLeftNode, Storyboard storyBoard, double animationDuration);

        void RelinkRemovedNeighboursAndSetClockwiseAnimation(CarouselParticipantModel topRightNode, DefinedPositionOnCarouselPath positionForTopRightNode, Storyboard storyBoard, double animationDuration);

        void Reset();

        /// <summary>
        /// Places the node in the next free slot.
        /// </summary>
        void ApplyNextAvailableDefinedPositionTo(CarouselParticipantModel node);
    }
}
