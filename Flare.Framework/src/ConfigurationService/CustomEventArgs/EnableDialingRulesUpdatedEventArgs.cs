using System;
using SparkManager;

namespace Flare.ConfigurationService.CustomEventArgs
{
    /// <summary>
    /// Carries the new value of the setting that turns dialing rules on or off.
    /// </summary>
    public class EnableDialingRulesUpdatedEventArgs : EventArgs
    {
        public Value SettingValue { get; set; }
    }
}
