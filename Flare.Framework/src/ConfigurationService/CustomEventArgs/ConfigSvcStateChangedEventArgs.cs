using System;
using Flare.ConfigurationService.Constants;

namespace Flare.ConfigurationService.CustomEventArgs
{
    /// <summary>
    /// Carries the configuration service's new state.
    /// </summary>
    public class ConfigSvcStateChangedEventArgs : EventArgs
    {
        public ConfigServiceState State { get; set; }
    }
}
