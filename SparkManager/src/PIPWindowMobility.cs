namespace SparkManager
{
using System.Xml.Serialization;

    /// <summary>
    /// Defines the picture-in-picture window mobility.
    /// </summary>
    public enum PIPWindowMobility
    {
        /// <summary>
        /// Undefined is 0 and is the default for an unset value.
        /// </summary>
        Undefined,

        SnapToCorners,

        DragDrop
    }

}
