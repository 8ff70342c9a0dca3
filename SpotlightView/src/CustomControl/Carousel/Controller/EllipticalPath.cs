using System;
using System.Windows.Media.Media3D;

namespace SpotlightView.CustomControl.Carousel.Controller
{
    /// <summary>
    /// Points lie on a tilted plane: x follows the semi-major axis, y the semi-minor axis, and z =
    /// -ZFactor * y.
    /// </summary>
    public class EllipticalPath : ICarouselPath
    {
        public const double DEFAULT_ELLIPSE_CENTER_X = 0;
        public const double DEFAULT_ELLIPSE_CENTER_Y = 0;
        public const double DEFAULT_ELLIPSE_CENTER_Z = 0;
        public const double DEFAULT_ELLIPSE_SEMIMAJOR_AXIS = 140.94;
        public const double DEFAULT_ELLIPSE_SEMIMINOR_AXIS = 35;
        public const double DEFAULT_ELLIPSE_Z_FACTOR = 0.7;
        private readonly double ELLIPSE_CENTER_X;
        private readonly double ELLIPSE_CENTER_Y;
        private readonly double ELLIPSE_CENTER_Z;
        private readonly double ELLIPSE_SEMIMAJOR_AXIS;
        private readonly double ELLIPSE_SEMIMINOR_AXIS;
        private readonly double ELLIPSE_Z_FACTOR;
        private readonly Vector3D ELLIPSE_NORMAL;

        /// <summary>
        /// The normal is computed once here, so every input must be set before GetNormalToEllipse
        /// runs.
        /// </summary>
        public EllipticalPath(double centerX, double centerY, double centerZ, double semiMajorAxis, double semiMinorAxis, double zFactor)
        {
            ELLIPSE_CENTER_X = centerX;
            ELLIPSE_CENTER_Y = centerY;
            ELLIPSE_CENTER_Z = centerZ;
            ELLIPSE_SEMIMAJOR_AXIS = semiMajorAxis;
            ELLIPSE_SEMIMINOR_AXIS = semiMinorAxis;
            ELLIPSE_Z_FACTOR = zFactor;

            ELLIPSE_NORMAL = GetNormalToEllipse();
        }

        /// <summary>
        /// The center X coordinate of the ellipse
        /// </summary>
        public double CenterX
        {
            get { return ELLIPSE_CENTER_X; }
        }

        /// <summary>
        /// The center Y coordinate of the ellipse
        /// </summary>
        public double CenterY
        {
            get { return ELLIPSE_CENTER_Y; }
        }

        /// <summary>
        /// The center Z coordinate of the ellipse
        /// </summary>
        public double CenterZ
        {
            get { return ELLIPSE_CENTER_Z; }
        }

        /// <summary>
        /// The semi major axis of the ellipse
        /// </summary>
        public double SemiMajorAxis
        {
            get { return ELLIPSE_SEMIMAJOR_AXIS; }
        }

        /// <summary>
        /// The semi minor axis of the ellipse
        /// </summary>
        public double SemiMinorAxis
        {
            get { return ELLIPSE_SEMIMINOR_AXIS; }
        }

        /// <summary>
        /// The factor by which the elevation of the ellipse should be adjusted (from a purely vertical ellipse to one where the minor axis is hidden to give perspective)
        /// </summary>
        public double ZFactor
        {
            get { return ELLIPSE_Z_FACTOR; }
        }

        /// <summary>
        /// Returns the position on an elliptical path at a given angle
        /// </summary>
        /// <returns>Position on elliptical path at given angle</returns>
        public Point3D GetPointAtRadian(double rad)
        {
            // The center is not added, so points are relative to the origin. Example with the
            // defaults at PI/2: (0, 35, -24.5).
            return new Point3D(SemiMajorAxis * Math.Cos(rad), SemiMinorAxis * Math.Sin(rad), SemiMinorAxis * Math.Sin(rad) * -ZFactor);
        }

        /// <summary>
        /// Project the x,y coordinate onto the ellipse, given that the ellipse is in a 3D viewport
        /// </summary>
        /// <param name="x">The x-value to project onto the ellipse</param>
        /// <param name="y">The y-value to project onto the ellipse</param>
        /// <returns>The value of z for the provided x and y coordinates</returns>
        public double GetZForXYIn3DViewport(double x, double y)
        {
            // Any angle on the path yields a point on the same plane, so this fixed angle only
            // supplies the plane's offset.
            Point3D ellipsePoint = GetPointAtRadian(System.Math.PI * 33 / 20);
            // Solves the plane equation n·(p - q) = 0 for z, where q is the point at (x, y, z).
            // This needs ELLIPSE_NORMAL.Z to be non-zero.
            return ((ELLIPSE_NORMAL.X * ellipsePoint.X) + (ELLIPSE_NORMAL.Y * ellipsePoint.Y) + (ELLIPSE_NORMAL.Z * ellipsePoint.Z) - (ELLIPSE_NORMAL.X * x) - (ELLIPSE_NORMAL.Y * y)) / ELLIPSE_NORMAL.Z;
        }

        /// <summary>
        /// Computes the normal vector to the ellipse.  The normal is a 3D unit vector pointing outward from the surface of the ellipse
        /// </summary>
        /// <returns>The normal vector to the ellipse.</returns>
        private Vector3D GetNormalToEllipse()
        {
            // These two angles give non-parallel vectors, so their cross product is the plane
            // normal. With a zero center and the defaults, the normal is proportional to (0, 0.7,
            // 1).
            Point3D cartesianPoint1 = GetPointAtRadian(System.Math.PI * 3 / 2);
            Point3D cartesianPoint2 = GetPointAtRadian(System.Math.PI * 69 / 40);

            Vector3D normal = Vector3D.CrossProduct(new Vector3D(cartesianPoint1.X - ELLIPSE_CENTER_X, cartesianPoint1.Y - ELLIPSE_CENTER_Y, cartesianPoint1.Z - ELLIPSE_CENTER_Z),
                                                    new Vector3D(cartesianPoint2.X - ELLIPSE_CENTER_X, cartesianPoint2.Y - ELLIPSE_CENTER_Y, cartesianPoint2.Z - ELLIPSE_CENTER_Z));
            // If both axes are zero the cross product is zero, and normalizing it yields NaN
            // components.
            normal.Normalize();
            return normal;
        }
    }
}
