/*
 * Unity module that registers the immersive view and its settings and statistics types, then
 * resolves the view; resolving it builds the view and runs its injection method, which starts the
 * application.
 */
using System.Windows;
using System.Windows.Controls;
using DalteRix.Modules.Views.Common.Api;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using Flare.SettingsView.ViewModels;
using Flare.SettingsView;
using CommonViews.View;
using CommonViews.ViewModel;

namespace MainFlareView
{
    public class ImmersiveViewModule : IModule
    {
        // For injection
        [Dependency]
        public IUnityContainer Container { get; set; }

        // IModule member
        public void Initialize()
        {
            // Types are registered first because the resolve needs the named mapping.
            RegisterTypes();
            Container.Resolve<ICompositeView>("Immersive");
        }

        private void RegisterTypes()
        {
            // Named singleton: every resolve of "Immersive" returns the same view.
            Container.RegisterType<ICompositeView, ImmersiveView>("Immersive",
                      new ContainerControlledLifetimeManager());

            //Settings
            Container.RegisterType<IAdvancedViewModel, AdvancedViewModel>(
                      new ContainerControlledLifetimeManager());

            Container.RegisterType<ICallStatistics, CallStatistics>(
                      new ContainerControlledLifetimeManager());

            Container.RegisterType<ICallStatisticsViewModel, CallStatisticsViewModel>(
                      new ContainerControlledLifetimeManager());

            // With no lifetime manager, each resolve of these two creates a new instance.
            Container.RegisterType<IVideoStreamStatistic, VideoStreamStatistic>();

            Container.RegisterType<IVideoStreamStatisticViewModel, VideoStreamStatisticViewModel>();

        }
    }
}
