using System;

namespace Flare.LoginService.CustomEventArgs
{
    /// <summary>
    /// An instant message passed between the adapter service and its users.
    /// </summary>
    public class ProcessesIMEvent : EventArgs
    {
    }
}
