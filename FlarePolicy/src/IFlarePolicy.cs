/*
 * A named policy with an active flag and a read-only collection of capabilities.
 */
using System.Collections.ObjectModel;

namespace FlarePolicy
{
    public interface IFlarePolicy
    {
        bool IsActive { get; set; }
        string PolicyIdentifier { get;}
        ReadOnlyObservableCollection<Capability> Capabilities { get; }
       

    }
}
