using DalteRix.Modules.Common.Events.EventArgs;
using Microsoft.Practices.Prism.Events;

namespace DalteRix.Modules.Views.Compact.Fan.Common.Events
{
    /// <summary>
    /// Published when the fan opens or closes.
    /// </summary>
    public class FanActivationEvent : CompositePresentationEvent<FanActivationData>
    {
    }
}
