namespace SettingsView
{
    using System.Windows;
    using System.Windows.Controls;
    using Flare.ConfigurationService.Interfaces;
    using Flare.LoginService.Interfaces;
    using Flare.SessionService.Interfaces;
    using Flare.SettingsView;
    using Flare.VideoService.Interfaces;

    /// <summary>
    /// Interaction logic for GeneralSettingsView.xaml: the settings panel of the main window
    /// variant, holding the video page.
    /// </summary>
    public partial class GeneralSettingsView : UserControl
    {
        /// <summary>
        /// Only builds the layout; Setup connects the services.
        /// </summary>
        public GeneralSettingsView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the video settings page.
        /// </summary>
        public VideoSettings SettingsVideoProperty
        {
            get { return this.SettingsVideo; }
        }

        /// <summary>
        /// Connects the pages to the services: the video page lists the cameras and follows the
        /// video settings of the configuration service.
        /// </summary>
        /// <param name="loginService">Login service.</param>
        /// <param name="configurationService">Configuration service.</param>
        /// <param name="sessionService">Session service.</param>
        /// <param name="logger">Logger.</param>
        /// <param name="videoService">Video service.</param>
        public void Setup(ILoginService loginService, IConfigurationService configurationService, ISessionService sessionService, ILogger logger, IVideoService videoService)
        {
            this.SettingsVideo.SetVideoService(videoService);
            configurationService.SettingAdded += (sender, e) => this.Dispatcher.BeginInvoke(new System.Action(() => this.SettingsVideo.UpdateSettings(e.SettingName, e.SettingValue)));
            configurationService.SettingUpdated += (sender, e) => this.Dispatcher.BeginInvoke(new System.Action(() => this.SettingsVideo.UpdateSettings(e.SettingName, e.SettingValue)));
        }

        /// <summary>
        /// Shows or hides the panel.
        /// </summary>
        /// <param name="display">True to show it.</param>
        public void Display(bool display)
        {
            this.Visibility = display ? Visibility.Visible : Visibility.Collapsed;
            if (!display)
            {
                this.SettingsVideo.UnsetVideo();
            }
        }
    }
}
