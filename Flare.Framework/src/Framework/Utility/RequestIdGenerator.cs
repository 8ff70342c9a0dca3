using SparkManager;

namespace Flare.Framework.Utility
{
    /// <summary>
    /// Ids for requests that commands send to the engine. They come from the engine's own counter,
    /// so they never collide with the ids the engine gives requests sent without one.
    /// </summary>
    public static class RequestIdGenerator
    {
        public static int GetNextRequestId()
        {
            return SparkEngine.NextRequestId();
        }
    }
}
