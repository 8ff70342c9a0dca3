/*
 * Abstract base that leaves the three IServiceManager entry points, Run, Initialize and Reset, to
 * each concrete manager.
 */
using DalteRix.Client.Library.Events;
using Microsoft.Practices.Prism.Events;

namespace FlarePolicy
{
    public abstract class ServiceManager : IServiceManager
    {
       
        public abstract void Run();

        public abstract void Initialize();

        public abstract void Reset();
        
    }
}
