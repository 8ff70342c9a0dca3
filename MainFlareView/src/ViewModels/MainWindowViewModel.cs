using Flare.Framework.Interfaces;
using Flare.OnexPService.Interfaces;
using Flare.SessionService.Interfaces;
using SpotlightView.ViewModels;

namespace MainFlareView.ViewModels
{
    /// <summary>
    /// The main window's data context: the view model of its spotlight panel, made for the
    /// program's variant, which takes the contacts service from the adapter service.
    /// </summary>
    public class MainWindowViewModel : IMainWindowViewModel
    {
        public MainWindowViewModel(ISessionService sessionService, IFlarePolicy flarePolicy, IAdapterService adapterService)
        {
            SpotlightRootPanel = new SpotlightRootPanelViewModel(sessionService, flarePolicy.ApplicationVariant) { AdapterService = adapterService };
        }

        public SpotlightRootPanelViewModel SpotlightRootPanel { get; private set; }
    }
}
