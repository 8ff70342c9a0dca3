using System;
using SparkManager;

namespace Flare.ConfigurationService.CustomEventArgs
{
    /// <summary>
    /// Carries the name and new value of a setting that changed.
    /// </summary>
    public class SettingUpdatedEventArgs : EventArgs
    {
        public string SettingName { get; set; }

        public Value SettingValue { get; set; }
    }
}
