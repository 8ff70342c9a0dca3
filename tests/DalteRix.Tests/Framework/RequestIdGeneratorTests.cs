using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;
using Flare.Framework.Utility;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Framework
{
    /// <summary>
    /// Request ids of the commands share the engine's counter, so they never repeat.
    /// </summary>
    public class RequestIdGeneratorTests
    {
        [Fact]
        public void IdsAreUniqueAcrossThreadsAndAfterTheEnginesOwnIds()
        {
            ConcurrentBag<int> ids = new ConcurrentBag<int>();
            Parallel.For(0, 4000, i => ids.Add(RequestIdGenerator.GetNextRequestId()));
            int engineId = SparkEngine.NextRequestId();

            Assert.Equal(4000, ids.Distinct().Count());
            Assert.True(RequestIdGenerator.GetNextRequestId() > engineId);
            Assert.True(ids.All(id => id < engineId));
        }
    }
}
