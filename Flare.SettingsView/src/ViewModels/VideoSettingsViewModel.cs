using Flare.Views.VideoView;
using Flare.VideoService.Interfaces;
using Framework.Base;
using Microsoft.Practices.Prism.Events;

namespace Flare.SettingsView.ViewModels
{
    /// <summary>
    /// View model of the video settings page; the main window creates it with the video services.
    /// </summary>
    public class VideoSettingsViewModel : ViewModelBase
    {
        private readonly VideoSettings view;
        private readonly IVideoService videoService;
        private readonly IEventAggregator eventAggregator;
        private readonly MediaWindowManager mediaWindowManager;
        private bool isVideoSettingsEnabled = true;

        /// <summary>
        /// Creates the view model of the given page.
        /// </summary>
        /// <param name="view">The video settings page.</param>
        /// <param name="videoService">Video service.</param>
        /// <param name="logger">Logger.</param>
        /// <param name="eventAggregator">Event aggregator.</param>
        /// <param name="mediaWindowManager">The video windows of the main window.</param>
        public VideoSettingsViewModel(VideoSettings view, IVideoService videoService, ILogger logger, IEventAggregator eventAggregator, MediaWindowManager mediaWindowManager)
        {
            this.view = view;
            this.videoService = videoService;
            this.logger = logger;
            this.eventAggregator = eventAggregator;
            this.mediaWindowManager = mediaWindowManager;
        }

        /// <summary>
        /// Gets or sets whether the video settings may be changed (not while signed out).
        /// </summary>
        public bool IsVideoSettingsEnabled
        {
            get { return this.isVideoSettingsEnabled; }
            set
            {
                this.isVideoSettingsEnabled = value;
                this.NotifyOfPropertyChanged(() => this.IsVideoSettingsEnabled);
            }
        }
    }
}
