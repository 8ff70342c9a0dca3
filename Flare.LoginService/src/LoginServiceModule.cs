using DalteRix.Client.Library.Module;
using Flare.LoginService.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace Flare.LoginService
{
    /// <summary>
    /// Registers the login service, one shared instance for the container. The policy module and the
    /// configuration service must be registered before the service is first resolved.
    /// </summary>
    public class LoginServiceModule : ServiceModule
    {
        public LoginServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        protected override void RegisterServices()
        {
            this.Container.RegisterType<ILoginService, LoginService>(new ContainerControlledLifetimeManager());
        }
    }
}
