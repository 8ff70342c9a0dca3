/*
 * Holds a fixed executable name and port number as compile-time constants.
 */
namespace Flare.SparkService.Constants
{
    public class SparkServiceConstants
    {
        public const string processName = "DalteRixEngine.exe";
        public const int processPort = 6226;
    }
}
