// Forwarding file: the code imports Unity 2 and CommonServiceLocator 1 under their old namespaces;
// the served Unity 5 and CommonServiceLocator 2 do the work (Directory.Build.props imports their namespaces).
using System;
using System.Collections.Generic;
using System.Linq;
using CommonServiceLocator;
using Unity;
using Unity.Resolution;

namespace Microsoft.Practices.Unity
{
    public static class UnityContainerExtensions
    {
        public static T Resolve<T>(IUnityContainer container, params ResolverOverride[] overrides)
        {
            return global::Unity.UnityContainerExtensions.Resolve<T>(container, overrides);
        }
    }
}

namespace Microsoft.Practices.ServiceLocation
{
    /// <summary>The service locator over the program's Unity container.</summary>
    public class UnityServiceLocator : ServiceLocatorImplBase
    {
        private readonly IUnityContainer container;

        public UnityServiceLocator(IUnityContainer container)
        {
            this.container = container;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            return this.container.Resolve(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return this.container.ResolveAll(serviceType);
        }
    }
}
