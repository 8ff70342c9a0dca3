using Microsoft.Practices.Prism.Events;

namespace DalteRix.Client.Library.Events
{
    /// <summary>
    /// Asks for a switch to the policy the payload names.
    /// </summary>
    public class FlarePolicyChangedEvent : CompositePresentationEvent<FlarePolicyInfo>
    {
    }
}
