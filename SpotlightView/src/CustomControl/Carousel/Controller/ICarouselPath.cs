using System.Windows.Media.Media3D;

namespace SpotlightView.CustomControl.Carousel.Controller
{
    /// <summary>
    /// A path described in radians, used to place carousel items.
    /// </summary>
    public interface ICarouselPath
    {
        // -------------------------------------------------------------------------------------------------

        /// <summary>
        /// Returns a single point based on the given Radian.
        /// Radian has to be in Positive Radian. Does not accept Negative Radian.
        /// </summary>
        Point3D GetPointAtRadian(double rad);

    }
}
