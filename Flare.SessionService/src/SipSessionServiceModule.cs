namespace Flare.SessionService
{
    using Flare.Framework.Interfaces;
    using DalteRix.Modules.Common.Base;

    using Flare.SessionService.Interfaces;
    using Flare.SessionService.Service;

    using Microsoft.Practices.Unity;

    /// <summary>
    /// Session Service Module which handles the Session services.
    /// </summary>
    public class SipSessionServiceModule : ServiceModule
    {
        /// <summary>
        /// Register Types for session service
        /// </summary>
        public override void RegisterTypes()
        {
            // ContainerControlledLifetimeManager makes each of these a single shared instance for
            // the life of the container.
            this.Container.RegisterType<ISessionProxyManager, SessionProxyManager>(new ContainerControlledLifetimeManager());
            // Every resolve of ISessionService returns that same SessionService instance.
            this.Container.RegisterType<ISessionService, SessionService>(new ContainerControlledLifetimeManager());           
        }
    }
}
