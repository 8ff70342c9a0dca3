namespace SparkManager
{
using System.Xml.Serialization;

    /// <summary>
    /// Defines the picture-in-picture window visibility.
    /// </summary>
    public enum PIPWindowVisibility
    {
        /// <summary>
        /// Undefined is 0; Separate is a third state besides Show and Hide.
        /// </summary>
        Undefined,

        Show,

        Hide,

        Separate
    }

}
