using Microsoft.Practices.Prism.Modularity;

namespace DalteRix.Modules.Common.Base
{
    /// <summary>
    /// A module that only registers services: Initialize registers the module's types in the
    /// container that Unity injects.
    /// </summary>
    public abstract class ServiceModule : IModule
    {
        [Dependency]
        public IUnityContainer Container { get; set; }

        public virtual void Initialize()
        {
            RegisterTypes();
        }

        /// <summary>
        /// Registers the module's services in Container.
        /// </summary>
        public abstract void RegisterTypes();
    }
}
