using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.Framework.Models
{
    /// <summary>
    /// The engine's media metrics together with the active call they were measured on.
    /// </summary>
    public class ActiveCallMediaMetrics
    {
        public IFlareSession ActiveSession { get; set; }

        public MediaMetricEvent MediaMetricEvent { get; set; }
    }
}
