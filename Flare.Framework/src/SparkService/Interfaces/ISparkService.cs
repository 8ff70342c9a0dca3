/*
 * Exposes the Spark process lifecycle: Start and Stop, a settable SparkState and Signaling flag,
 * and StatusChanged notifications.
 */
using System;
using Flare.SparkService.Enums;
using Flare.SparkService.CustomEventArgs;

namespace Flare.SparkService.Interfaces
{
    /// <summary>
    /// SparkService Interface
    /// </summary>
    public interface ISparkService
    {
        event EventHandler<SparkStatusEventArgs> StatusChanged;
        bool Signaling { get; set; }
        SparkState CurrentState { get; set; }
        void Start();
        void Stop();
    }

}
