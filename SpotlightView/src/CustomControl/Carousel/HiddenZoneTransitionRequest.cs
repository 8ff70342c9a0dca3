/*
 * Immutable holder pairing a carousel angle in radians with a signed radian change; both are fixed
 * by the constructor and exposed only through read-only properties, with no validation or
 * normalization.
 */
namespace SpotlightView.CustomControl.Carousel
{
    public class HiddenZoneTransitionRequest
    {
        private readonly double oldRadianPosition;
        private readonly double signedDeltaRadian;

        public HiddenZoneTransitionRequest(double oldRadianPosition, double signedDeltaRadian)
        {
            this.oldRadianPosition = oldRadianPosition;
            this.signedDeltaRadian = signedDeltaRadian;
        }

        public double OldRadianPosition { get { return oldRadianPosition; } }

        public double SignedDeltaRadian { get { return signedDeltaRadian; } }
    }
}
