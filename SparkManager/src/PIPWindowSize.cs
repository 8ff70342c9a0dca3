namespace SparkManager
{
using System.Xml.Serialization;

    /// <summary>
    /// Defines the picture-in-picture window size.
    /// </summary>
    public enum PIPWindowSize
    {
        /// <summary>
        /// Undefined is 0; sizes follow in ascending order.
        /// </summary>
        Undefined,

        Small,

        Medium,

        Large
    }

}
