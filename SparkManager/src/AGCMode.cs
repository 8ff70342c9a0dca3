/*
 * Enumerates the AGCMode choices; None, the first value, is the default.
 */
namespace SparkManager
{
using System.Xml.Serialization;

    public enum AGCMode
    {
        None,

        PowerBased,

        AmplitudeBased
    }

}
