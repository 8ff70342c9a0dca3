/*
 * Holds one fixed slot on the carousel path: its angle in radians, its x, y and z coordinates,
 * links to the neighbouring slots on each side, and the participant model that currently sits in
 * it. The coordinates and angle are set once by the constructor. The neighbour links, distance
 * factors and associated model can be changed freely afterwards. ApplyThisPositionToViewModel
 * binds a slot and a participant model in both directions.
 */
using SpotlightView.CustomControl.Carousel.CustomControl;

namespace SpotlightView.CustomControl.Carousel.Controller
{
    public class DefinedPositionOnCarouselPath
    {
        #region private member data structures
        private readonly double x;
        private readonly double y;
        private readonly double z;

        private readonly double radPosition;

        private CarouselParticipantModel associatedViewModel;

        private double _radianDistanceFactorToRight;
        private DefinedPositionOnCarouselPath _TOP;

        private double _radPositionOffsetToTheLeft;
        private DefinedPositionOnCarouselPath _BOTTOM;
        #endregion

        public DefinedPositionOnCarouselPath(double radPos, double xCoord, double yCoord, double zCoord)
        {
            this.x = xCoord;
            this.y = yCoord;
            this.z = zCoord;
            this.radPosition = radPos;

            // Both distance factors start at 1.0, so a slot that is never tuned counts as one unit
            // away from each neighbour.
            this.RadianDistanceFactorToMyLeft = 1.0;
            this.RadianDistanceFactorToMyRight = 1.0;
        }

        public double X
        {
            get
            {
                return this.x;
            }
        }

        public double Y
        {
            get
            {
                return this.y;
            }
        }

        public double Z
        {
            get
            {
                return this.z;
            }
        }

        public double RadPosition
        {
            get
            {
                return this.radPosition;
            }
        }

        public double RadianDistanceFactorToMyRight
        {
            get { return _radianDistanceFactorToRight; }
            set { _radianDistanceFactorToRight = value; }
        }

        /// <summary>
        /// Backed by the _TOP field; it is null until a caller links the slot to its right
        /// neighbour.
        /// </summary>
        public DefinedPositionOnCarouselPath MyRight
        {
            get { return _TOP; }
            set { _TOP = value; }
        }

        public double RadianDistanceFactorToMyLeft
        {
            get { return _radPositionOffsetToTheLeft; }
            set { _radPositionOffsetToTheLeft = value; }
        }

        /// <summary>
        /// Backed by the _BOTTOM field; it is null until a caller links the slot to its left
        /// neighbour.
        /// </summary>
        public DefinedPositionOnCarouselPath MyLeft
        {
            get { return _BOTTOM; }
            set { _BOTTOM = value; }
        }

        public CarouselParticipantModel AssociatedViewModel
        {
            get
            {
                return this.associatedViewModel;
            }
            set
            {
                this.associatedViewModel = value;
            }
        }

        /// <summary>
        /// Writes the link both ways, so the model's PositionDefinition and this slot's
        /// AssociatedViewModel point at each other. Any model previously held by this slot is
        /// overwritten without being unlinked.
        /// </summary>
        public void ApplyThisPositionToViewModel(CarouselParticipantModel viewModel)
        {
            viewModel.PositionDefinition = this;
            this.AssociatedViewModel = viewModel;
        }
    }
}
