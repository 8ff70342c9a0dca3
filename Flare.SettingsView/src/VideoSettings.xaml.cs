namespace Flare.SettingsView
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Flare.SettingsView.ViewModels;
    using Flare.VideoService.Interfaces;
    using SparkManager;

    /// <summary>
    /// Interaction logic for VideoSettings.xaml: video on/off ("UserEnableVideo") and the
    /// preferred camera ("VideoPreferredCamera").
    /// </summary>
    public partial class VideoSettings : UserControl
    {
        private const string UserEnableVideo = "UserEnableVideo";
        private const string VideoPreferredCamera = "VideoPreferredCamera";

        /// <summary>
        /// The values stored as the restore point, by setting name.
        /// </summary>
        private readonly Dictionary<string, string> storedEntries = new Dictionary<string, string>();
        private IVideoService videoService;
        private VideoSettingsViewModel viewModel;

        /// <summary>
        /// Default constructor
        /// </summary>
        public VideoSettings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the view model; its IsVideoSettingsEnabled locks the page.
        /// </summary>
        public VideoSettingsViewModel ViewModel
        {
            get
            {
                return this.viewModel;
            }

            set
            {
                this.viewModel = value;
                this.DataContext = value;
                this.SetBinding(IsEnabledProperty, "IsVideoSettingsEnabled");
            }
        }

        /// <summary>
        /// Gets whether an entry differs from the restore point.
        /// </summary>
        public bool ParamsChanged
        {
            get { return this.VideoParamsChanged.Count > 0; }
        }

        /// <summary>
        /// Gets the entries that differ from the restore point (the camera in use until the server
        /// names one); the camera is given by name.
        /// </summary>
        public Dictionary<string, string> VideoParamsChanged
        {
            get
            {
                var changed = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> entry in this.CurrentEntries())
                {
                    string stored;
                    // A setting not yet received from the server has no restore point to differ from.
                    if (entry.Value != null && this.storedEntries.TryGetValue(entry.Key, out stored) && stored != entry.Value)
                    {
                        changed.Add(entry.Key, entry.Value);
                    }
                }

                return changed;
            }
        }

        /// <summary>
        /// Takes the video service and lists its cameras; gives the page a view model if it has none.
        /// </summary>
        /// <param name="videoService">The video service.</param>
        public void SetVideoService(IVideoService videoService)
        {
            this.videoService = videoService;
            if (this.ViewModel == null)
            {
                // The settings dialog locks the page through this view model; the main window
                // variant puts its own in place later.
                this.ViewModel = new VideoSettingsViewModel(this, videoService, null, null, null);
            }

            this.storedEntries[VideoPreferredCamera] = this.videoService.SelectedCameraName;
            this.videoService.CameraListChanged += (sender, e) => this.Dispatcher.BeginInvoke(new Action(this.FillCameraList));
            this.FillCameraList();
        }

        /// <summary>
        /// Shows a video setting received from the server and makes it the restore point.
        /// </summary>
        /// <param name="settingName">Name of the setting.</param>
        /// <param name="settingValue">Its value.</param>
        public void UpdateSettings(string settingName, Value settingValue)
        {
            if (settingName == UserEnableVideo)
            {
                this.storedEntries[settingName] = settingValue.boolValue ? "true" : "false";
            }
            else if (settingName == VideoPreferredCamera)
            {
                this.storedEntries[settingName] = settingValue.stringValue;
            }
            else
            {
                return;
            }

            this.ShowEntry(settingName, this.storedEntries[settingName]);
        }

        /// <summary>
        /// Makes the values now shown the restore point.
        /// </summary>
        public void StoreCurrentVideoSettings()
        {
            foreach (KeyValuePair<string, string> entry in this.CurrentEntries())
            {
                this.storedEntries[entry.Key] = entry.Value;
            }
        }

        /// <summary>
        /// Shows the restore point again.
        /// </summary>
        public void RestorePreviousEntries()
        {
            foreach (KeyValuePair<string, string> entry in this.storedEntries)
            {
                this.ShowEntry(entry.Key, entry.Value);
            }
        }

        /// <summary>
        /// Called when the settings close or the page leaves: the page's notes are taken down.
        /// </summary>
        public void UnsetVideo()
        {
            this.TextBlockWarningMessageVideo.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The entries as the page now shows them.
        /// </summary>
        private Dictionary<string, string> CurrentEntries()
        {
            return new Dictionary<string, string>
            {
                { UserEnableVideo, this.CheckBoxEnableVideo.IsChecked == true ? "true" : "false" },
                { VideoPreferredCamera, this.ComboBoxCamera.SelectedItem as string }
            };
        }

        private void ShowEntry(string settingName, string text)
        {
            if (settingName == UserEnableVideo)
            {
                this.CheckBoxEnableVideo.IsChecked = text == "true";
            }
            else
            {
                this.ComboBoxCamera.SelectedItem = text;
            }
        }

        /// <summary>
        /// Lists the cameras of the video service, keeping the chosen one selected.
        /// </summary>
        private void FillCameraList()
        {
            object selected = this.ComboBoxCamera.SelectedItem ?? this.videoService.SelectedCameraName;
            this.ComboBoxCamera.Items.Clear();
            foreach (string camera in this.videoService.AvailableCameras)
            {
                this.ComboBoxCamera.Items.Add(camera);
            }

            this.ComboBoxCamera.SelectedItem = selected;
            this.TextBlockNoCamera.Visibility = this.ComboBoxCamera.Items.Count == 0 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
