using System;

namespace Flare.SessionService.CustomEventArgs
{
    /// <summary>
    /// Carries whether the session service is enabled.
    /// </summary>
    public class ServiceStatusEventArgs : EventArgs
    {
        public ServiceStatusEventArgs(bool isEnabled)
        {
            this.IsEnabled = isEnabled;
        }

        public bool IsEnabled { get; private set; }
    }
}
