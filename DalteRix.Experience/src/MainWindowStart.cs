using System.Collections.Generic;
using DalteRix.Shell;
using Flare.FlarePolicy;
using Flare.FlarePolicy.Enums;
using Flare.Framework.Interfaces;
using MainFlareView;
using MainFlareView.ViewModels;
using MainFlareView.Views;
using Microsoft.Practices.Prism.Modularity;
using Constants = Flare.Framework.Constants;

namespace DalteRix.Experience
{
    /// <summary>
    /// The second program's start: the shell's bootstrapper builds the container and starts the
    /// policy and service modules of this program's catalogue (App.config); then the other variant's
    /// main window, MainFlareView.MainWindow, is made with what it takes. It starts the engine and
    /// shows itself once the engine has started.
    /// </summary>
    public static class MainWindowStart
    {
        /// <summary>
        /// The shell's container with the variant of this main window and what its constructor takes
        /// that the service modules do not register, but for its two controls (see Run).
        /// </summary>
        public static void ConfigureContainer(Bootstrapper bootstrapper, IEnumerable<ModuleInfo> catalogue)
        {
            bootstrapper.ConfigureContainer(catalogue);
            IUnityContainer container = bootstrapper.Container;
            container.RegisterInstance<IFlarePolicy>(new VariantFlarePolicy(ApplicationVariant.Experience, "Galdevia Flare", Constants.RegistryParams.ExperienceRegistryKey));
            container.RegisterType<IMainWindowViewModel, MainWindowViewModel>(new ContainerControlledLifetimeManager());
            container.RegisterType<IURIService, URIHandler>(new ContainerControlledLifetimeManager());
        }

        public static MainWindow Run()
        {
            Bootstrapper bootstrapper = new Bootstrapper();
            ConfigureContainer(bootstrapper, Bootstrapper.ReadModuleCatalog());
            // The controls are WPF types; they stay out of ConfigureContainer, so that it also runs
            // where WPF does not (the tests under Mono).
            bootstrapper.Container.RegisterType<IVolumeControl, VolumeControl>(new ContainerControlledLifetimeManager());
            bootstrapper.Container.RegisterType<IVoiceMailControl, VoiceMailControl>(new ContainerControlledLifetimeManager());
            bootstrapper.InitializeServiceModules();
            return bootstrapper.Container.Resolve<MainWindow>();
        }
    }
}
