using SpotlightView.ViewModels;

namespace MainFlareView
{
    /// <summary>
    /// The main window's data context; it carries the view model of the spotlight panel.
    /// </summary>
    public interface IMainWindowViewModel
    {
        SpotlightRootPanelViewModel SpotlightRootPanel { get; }
    }
}
