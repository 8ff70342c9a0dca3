namespace SparkManager
{
using System.Xml.Serialization;

    /// <summary>
    /// Defines the picture-in-picture window location.
    /// </summary>
    public enum PIPWindowLocation
    {
        /// <summary>
        /// Undefined is 0, so an unset field gets this value by default.
        /// </summary>
        Undefined,

        BottomRight,

        BottomLeft,

        TopRight,

        TopLeft
    }

}
