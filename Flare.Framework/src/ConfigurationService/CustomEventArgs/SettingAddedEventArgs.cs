using System;
using SparkManager;

namespace Flare.ConfigurationService.CustomEventArgs
{
    /// <summary> 
    /// Instances of this class are passed as the second parameter (i.e. "event arguments") 
    /// to the handlers of this event.
    /// </summary>
    public class SettingAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields start null, and the setters accept anything. Handlers should not assume the
        /// publisher filled in either the name or the value.
        /// </summary>
        private string settingName;
        private Value settingValue;

        public string SettingName
        {
            get { return settingName; }
            set { settingName = value; }
        }

        public Value SettingValue
        {
            get { return settingValue; }
            set { settingValue = value; }
        }

    }
}
