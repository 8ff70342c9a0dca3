using DalteRix.Client.Library.Module;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Flare.VideoService.Interfaces;

namespace Flare.Services.VideoService
{
    /// <summary>
    /// Registers the video service in the container.
    /// </summary>
    public class VideoServiceModule : ServiceModule
    {
        public VideoServiceModule(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
            : base(regionManager, eventAggregator, moduleCatalog)
        {
        }

        protected override void RegisterServices()
        {
            // One shared instance for the life of the container.
            Container.RegisterType<IVideoService, VideoService>(new ContainerControlledLifetimeManager());
        }
    }
}
