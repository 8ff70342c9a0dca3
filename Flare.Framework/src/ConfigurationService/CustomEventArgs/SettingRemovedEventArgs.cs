using System;

namespace Flare.ConfigurationService.CustomEventArgs
{
    /// <summary>
    /// Carries the name of a setting that was removed.
    /// </summary>
    public class SettingRemovedEventArgs : EventArgs
    {
        public string SettingName { get; set; }
    }
}
