/*
 * Hosts a draggable settings dialog: a list box switches among eleven page controls, OK commits
 * the edits made on those pages and Cancel rolls them back. Once Unity calls Initialize,
 * configuration service events push stored values into each page and view model. Login events lock
 * or unlock editing, and session events cancel open edits when a call or conference starts. On OK,
 * ProcessSaveSettings validates each page, gathers changed key-value pairs into one dictionary and
 * hands it to the configuration service in a single call, while audio and search directory data go
 * through their own calls. The shared serverInfoDisabled flag decides whether per-page warning
 * text is shown or removed, and the error text block's visibility decides whether the dialog
 * closes after a save.
 */
namespace SettingsView
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using DalteRix.Modules.Management.VersionChecker;
    using DalteRix.Modules.Views.Common.Events;
    using DalteRix.Modules.WidgetModules.DialogWidget;
    using Galdevia.UCA.Logger;
    using CustomControls;
    using Flare.ConfigurationService.Constants;
    using Flare.ConfigurationService.CustomEventArgs;
    using Flare.ConfigurationService.Interfaces;
    using Flare.Framework.Events;
    using Flare.LoginService.CustomEventArgs;
    using Flare.LoginService.Enums;
    using Flare.LoginService.Interfaces;
    using Flare.SessionService.CustomEventArgs;
    using Flare.SessionService.Enums;
    using Flare.SessionService.Interfaces;
    using Flare.SettingsView;
    using Flare.SettingsView.Properties;
    using Flare.SettingsView.ViewModels;
    using Flare.VideoService.Interfaces;
    using FlarePolicy;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Unity;
    using SettingsResources = Flare.SettingsView.Properties.Resources;
    using SparkManager;
    using Microsoft.Practices.ServiceLocation;
    #endregion

    /// <summary>
    /// Interaction logic for Immersivesettings.xaml
    /// </summary>
    public partial class ImmersiveSettings : DialogBase
    {
        #region Fields (13)
        /// <summary>
        /// Login service. 
        /// </summary>
        private ILoginService loginService;
        /// <summary>
        /// Configuration service
        /// </summary>
        private IConfigurationService configurationService;
        /// <summary>
        /// Session service
        /// </summary>
        private ISessionService sessionService;
        /// <summary>
        /// Video Service
        /// </summary>
        private IVideoService videoService;
        /// <summary>
        /// Logger for this class
        /// </summary>
        private ILogger logger;
        /// <summary>
        /// Event aggregator instance. 
        /// </summary>
        private IEventAggregator eventAggregator;
        /// <summary>
        /// Server Info Disabled Flag
        /// </summary>
        private bool serverInfoDisabled;
        /// <summary>
        /// Variable for the Immersive Settings ViewModel
        /// </summary>
        private ImmersiveSettingsViewModel immersiveSettingsViewModel = new ImmersiveSettingsViewModel();
        /// <summary>
        /// Variable for the Enterprise Search Settings ViewModel
        /// </summary>
        private EnterpriseSearchViewModel enterpriseSearchViewModel = new EnterpriseSearchViewModel();
        /// <summary>
        /// Variable for the Advanced View Model.
        /// </summary>
        private AdvancedViewModel advancedViewModel = ServiceLocator.Current.GetInstance<IAdvancedViewModel>() as AdvancedViewModel;
        /// <summary>
        /// signin changePasswordEvent's Subscription Token
        /// </summary>
        private SubscriptionToken changePasswordSubscriptionToken;
        /// <summary>
        /// Immersive settings requested event
        /// </summary>
        private ImmersiveSettingsRequestedEvent immersiveSettingsRequestedEvent;

        /// <summary>
        /// VersionChecker used to check the version expiry
        /// </summary>
        private readonly VersionChecker versionChecker = ServiceLocator.Current.GetInstance<VersionChecker>();

        /// <summary>
        /// CapabilityUpdated Event subscription token
        /// </summary>
        private SubscriptionToken capabilityUpdatedToken;
        /// <summary>
        /// Variable for the Server Settings ViewModel
        /// </summary>
        private IServerSettingsViewModel serverViewModel = new ServerSettingsViewModel();
        /// <summary>
        /// Settings Page View Model
        /// </summary>
        private WindowViewModel windowViewModel = ServiceLocator.Current.GetInstance<WindowViewModel>();
        #endregion Fields

        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        public ImmersiveSettings()
        {
            // InitializeComponent has to run first because the named XAML elements used below,
            // ListBoxSettings and the Settings pages, do not exist until it does. The field
            // initializers have already run by this point and resolve the advanced, window and
            // version checker instances from ServiceLocator.Current, so the locator must be set up
            // before this control is constructed.
            this.InitializeComponent();

            // User can't select the current seleceted item in the normal way.
            this.ListBoxSettings.SelectedIndex = 0;

            // Bind data context
            this.DataContext = this.immersiveSettingsViewModel;
            // The root DataContext is inherited by every child, so each page that binds to its own
            // view model gets an explicit DataContext that overrides the inherited
            // ImmersiveSettingsViewModel. advancedViewModel comes from an as cast, so it is null
            // if the registered IAdvancedViewModel is not an AdvancedViewModel, and the Advanced
            // page then gets a null DataContext.
            this.SettingsEnterpriseSearch.DataContext = this.enterpriseSearchViewModel;
            this.SettingsAdvanced.DataContext = this.advancedViewModel;
            this.SettingsServer.DataContext = this.serverViewModel;
            this.SettingsWindow.DataContext = this.windowViewModel;
        }
        #endregion Constructor

        #region Initialize
        /// <summary>
        /// initialize method for unity injetion.
        /// </summary>
        /// <param name="loginService">Login service</param>
        /// <param name="configurationService">Configuration service.</param>
        /// <param name="sessionService">Session service.</param>
        /// <param name="logger">Logger</param>
        /// <param name="videoService">Video Service</param>
        /// <param name="eventAggregator"> pub sub service.</param>
        [InjectionMethod]
        public void Initialize(ILoginService loginService, IConfigurationService configurationService, ISessionService sessionService, ILogger logger, IVideoService videoService, IEventAggregator eventAggregator)
        {
            // Unity calls this injection method after the constructor, so none of these services
            // exist during construction. Every handler below relies on them being set here, and
            // each event subscription that follows can invoke its handler as soon as it is
            // attached. The list box items are also only added further down in this method,
            // through CreateSettingPageList.
            this.videoService = videoService;
            this.loginService = loginService;
            this.configurationService = configurationService;
            this.sessionService = sessionService;
            this.logger = logger;
            this.eventAggregator = eventAggregator;

            // Add LoginStatusChanged event handler
            this.loginService.LoginStatusChanged += this.LoginStatusChangedEventHandler;

            // Add Configuration event handler
            this.configurationService.SettingAdded += this.SettingsAddedEventHandler;
            this.configurationService.SettingRemoved += this.SettingsRemovedEventHandler;
            this.configurationService.SettingUpdated += this.SettingsUpdatedEventHandler;

            // Add Login Status Event Handler
            this.sessionService.SessionStateChanged += new EventHandler<SessionStatusEventArgs>(this.SessionStateChangedEventHandler);

            //// Settings Video view.
            this.SettingsVideo.SetVideoService(this.videoService);

            // Populate list box with settings pages
            this.CreateSettingPageList();

            // Passing the configservice to viewmodel
            serverViewModel.ConfigService = configurationService;

            // get pub sub event instance.
            this.immersiveSettingsRequestedEvent = eventAggregator.GetEvent<ImmersiveSettingsRequestedEvent>();
            // This subscription uses Prism's default thread option, so PasswordChangedEventHandler
            // runs on the publisher's thread, while the CapabilityUpdatedEvent subscription below
            // asks for the UI thread. The immersive settings requested event fetched just above is
            // kept so that ApplyCancel can publish false on it.
            this.changePasswordSubscriptionToken = eventAggregator.GetEvent<PasswordChangedEvent>().Subscribe(this.PasswordChangedEventHandler);

            // Apply the window settings
            this.configurationService.HandleNewParams(this.windowViewModel.WindowParams);

            // subscribe to CapabilityUpdatedEvent
            this.capabilityUpdatedToken = eventAggregator.GetEvent<CapabilityUpdatedEvent>().Subscribe(this.CapabilityUpdatedEventHandler, ThreadOption.UIThread);
        }
        #endregion Initialize

        #region Class Properties
        /// <summary>
        /// Gets or sets the immersive settings' viewmodel instance.
        /// </summary>
        public ImmersiveSettingsViewModel ImmersiveSettingsViewModel
        {
            // SetupSettingPages, ApplyCancel, ProcessSaveSettings and the enable and disable
            // methods all reach LocalizationViewModel through this property, so a replacement
            // assigned through the setter is the instance they act on.
            get
            {
                return this.immersiveSettingsViewModel;
            }

            set
            {
                // Reassigning the DataContext together with the field keeps the dialog's bindings
                // on the same instance the code-behind uses; setting only the field would leave
                // the XAML bound to the old view model.
                this.immersiveSettingsViewModel = value;
                this.DataContext = this.immersiveSettingsViewModel;
            }
        }

        /// <summary>
        /// A reference to the video settings control.
        /// </summary>
        public VideoSettings SettingsVideoProperty
        {
            // Exposes the XAML-named video page to code outside this class; there is no setter, so
            // the control instance itself cannot be replaced from outside.
            get
            {
                return this.SettingsVideo;
            }
        }
        #endregion Class Properties

        #region Methods
        /// <summary>
        /// This method populates the list box with the setting pages
        /// </summary>
        private void CreateSettingPageList()
        {
            // Items are added in a fixed order, and that order is what the numeric indices mean
            // elsewhere: 0 Server, 1 Dialing Rules, 2 Enterprise Search, 3 Preferences, 4 Audio, 5
            // Video, 6 Conference, 7 Language, 8 Window, 9 About, 10 Advanced. Inserting or
            // reordering items here shifts which page ListBoxSettings_SelectionChanged shows and
            // which warning SetupSettingPages picks.
            var serverSettings = new ListBoxItem
            {
                Content = SettingsResources.Label_General_Server,
                ToolTip = SettingsResources.Label_General_Server,
                Name = "ListBoxItemServer"
            };
            ListBoxSettings.Items.Add(serverSettings);

            var dialingRulesPage = new ListBoxItem
            {
                Content = SettingsResources.Label_General_DialingRules,
                ToolTip = SettingsResources.Label_General_DialingRules,
                Name = "ListBoxItemDialingRules"
            };
            ListBoxSettings.Items.Add(dialingRulesPage);

            var enterpriseSearch = new ListBoxItem
            {
                Content = SettingsResources.Label_General_EnterpriseSearch,
                ToolTip = SettingsResources.Label_General_EnterpriseSearch,
                Name = "ListBoxItemEnterpriseSearch"
            };
            this.ListBoxSettings.Items.Add(enterpriseSearch);

            var windowsIntegrationPage = new ListBoxItem
            {
                Content = SettingsResources.Label_General_Preferences,
                ToolTip = SettingsResources.Label_General_Preferences,
                Name = "ListBoxItemDesktopIntegraton"
            };
            ListBoxSettings.Items.Add(windowsIntegrationPage);

            var audioSettingsPage = new ListBoxItem
            {
                Content = SettingsResources.Label_General_Audio,
                ToolTip = SettingsResources.Label_General_Audio,
                Name = "ListBoxItemAudioSettings"
            };
            ListBoxSettings.Items.Add(audioSettingsPage);

            var videoSettingsPage = new ListBoxItem
            {
                Content = SettingsResources.Label_General_Video,
                ToolTip = SettingsResources.Label_General_Video,
                Name = "ListBoxItemVideoSettings"
            };
            ListBoxSettings.Items.Add(videoSettingsPage);

            var conferenceSettingsPage = new ListBoxItem
            {
                Content = SettingsResources.Label_General_Conference,
                ToolTip = SettingsResources.Label_General_Conference,
                Name = "ListBoxItemConferenceSettings"
            };
            ListBoxSettings.Items.Add(conferenceSettingsPage);

            var localizationSettings = new ListBoxItem
            {
                Content = SettingsResources.Label_General_Language,
                ToolTip = SettingsResources.Label_General_Language,
                Name = "ListBoxItemLanguageSettings"
            };
            ListBoxSettings.Items.Add(localizationSettings);

            var windowSettingsPage = new ListBoxItem
            {
                Content = SettingsResources.Label_Window,
                Name = "ListBoxItemWindowSettings"
            };
            // The window page is the only item created without a ToolTip.
            ListBoxSettings.Items.Add(windowSettingsPage);

            var aboutPage = new ListBoxItem
            {
                Content = SettingsResources.Label_General_About,
                ToolTip = SettingsResources.Label_General_About,
                Name = "ListBoxItemAboutSettings"
            };
            ListBoxSettings.Items.Add(aboutPage);

            var advancedSettingsPage = new ListBoxItem
            {
                Content = SettingsResources.Label_General_Advanced,
                ToolTip = SettingsResources.Label_General_Advanced,
                Name = "ListBoxItemAdvancedSettings"
            };
            // Advanced is added last, at index 10, which matches the final case of the selection
            // switch.
            ListBoxSettings.Items.Add(advancedSettingsPage);
        }

        /// <summary>
        /// Setup the immersive setting pages.
        /// </summary>
        public void SetupSettingPages()
        {
            // This runs each time the dialog is displayed. It changes no page visibility and only
            // re-evaluates the warning for the page that stayed selected. For example, with index
            // 5 selected and serverInfoDisabled true, the video warning is shown; with index 1, 2,
            // 4, 8 or 10 selected, the else branch clears the warnings instead.
            this.logger.Write(TraceEventType.Information, "Current selected setting page is index {0}", this.ListBoxSettings.SelectedIndex);

            // server
            if (this.ListBoxSettings.SelectedIndex == 0)
            {
                this.DisplayWarningMessage("Server Settings");
            }

            // windows integration
            else if (this.ListBoxSettings.SelectedIndex == 3)
            {
                this.DisplayWarningMessage("Preferences");
            }

            // video settings
            else if (this.ListBoxSettings.SelectedIndex == 5)
            {
                this.DisplayWarningMessage("Video Settings");
            }

            // conferencing
            else if (this.ListBoxSettings.SelectedIndex == 6)
            {
                this.DisplayWarningMessage("Conference Settings");
            }

            // localization
            else if (this.ListBoxSettings.SelectedIndex == 7)
            {
                // The language page's visibility is driven through its view model rather than the
                // control, so InitToVisible is called here before its warning is considered.
                this.ImmersiveSettingsViewModel.LocalizationViewModel.InitToVisible();
                this.DisplayWarningMessage("Language Settings");
            }

            // about
            else if (this.ListBoxSettings.SelectedIndex == 9)
            {
                this.DisplayWarningMessage("About");
            }

            // In all other cases, remove all warning messages
            else
            {
                // RemoveWarningMessage does nothing unless serverInfoDisabled is true, so this
                // branch has no visible effect while settings are enabled.
                this.RemoveWarningMessage("Server Settings");
                this.RemoveWarningMessage("Preferences");
                this.RemoveWarningMessage("Conference Settings");
                this.RemoveWarningMessage("Video Settings");
                this.RemoveWarningMessage("Language Settings");
            }
        }

        /// <summary>
        /// If display parameter is true, immersive setting screen will be displayed.
        /// Otherwise, it is hidden.
        /// </summary>
        /// <param name="display">flag to indicate whether to display 
        /// the setting screen.</param>
        public void Display(bool display)
        {
            // Visible sets Panel.ZIndex to 1 and hidden sets it to 1000; the values only matter
            // relative to siblings in the containing panel.
            if (display)
            {
                this.Visibility = Visibility.Visible;
                this.SetValue(Panel.ZIndexProperty, 1);
                // The warnings are refreshed after the dialog becomes visible because a login
                // change may have altered serverInfoDisabled while it was hidden.
                this.SetupSettingPages();
            }
            else
            {
                // Hidden, unlike Collapsed, keeps the control's layout space in its parent.
                // UnsetVideo is then called on the video page, as ApplyCancel and a successful
                // save also do.
                this.Visibility = Visibility.Hidden;
                this.SetValue(Panel.ZIndexProperty, 1000);

                // Trigger Unsetting in the control.
                this.SettingsVideo.UnsetVideo();
            }
        }

        /// <summary>
        /// This method will apply the cancel action
        /// </summary>
        private void ApplyCancel()
        {
            // Each page rolls back to the entries it holds as previous. For video and conference,
            // that baseline is refreshed on a successful OK through StoreCurrentVideoSettings and
            // StorePreviousConferenceSettings, so Cancel discards only edits made since the last
            // save.
            this.serverViewModel.RestorePreviousEntries();
            this.SettingsDialingRules.RestorePreviousEntries();
            this.SettingsDesktopInteg.RestorePreviousEntries();
            this.SettingsAudio.RestorePreviousEntries();
            this.SettingsVideo.RestorePreviousEntries();
            this.SettingsConference.RestorePreviousEntries();
            this.ImmersiveSettingsViewModel.LocalizationViewModel.RestorePreviousEntries();
            this.enterpriseSearchViewModel.RestorePreviousSettings();
            // Clearing the error text matters beyond looks: ProcessSaveSettings uses the error
            // block's visibility to decide whether to close, so stale text left from a failed OK
            // would block the next attempt.
            this.SettingsVideo.UnsetVideo();
            this.RemoveErrorMessage();
            // ApplyCancel changes no visibility of this control itself; apart from restoring the
            // pages, its only outward effect is publishing false on the immersive settings
            // requested event.
            this.immersiveSettingsRequestedEvent.Publish(false);
            this.windowViewModel.RestorePreviousEntry();
            this.windowViewModel.RestoreAgentModePreviousEntry();
        }

        /// <summary>
        /// Method called when item is selected in the list box of available setting pages
        /// </summary>
        /// <param name="sender">The object that triggered this event</param>
        /// <param name="e">The routed event</param>
        private void ListBoxSettings_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event that bubbles, so combo boxes or list boxes inside
            // the pages also raise it here. Comparing OriginalSource with ListBoxSettings ignores
            // those and reacts only when the settings page itself changes.
            if (e.OriginalSource == ListBoxSettings)
            {
                // Set all of the setting pages to hidden
                this.SettingsServer.Visibility = Visibility.Collapsed;
                this.SettingsDialingRules.Visibility = Visibility.Collapsed;
                this.SettingsEnterpriseSearch.Visibility = Visibility.Collapsed;
                this.SettingsDesktopInteg.Visibility = Visibility.Collapsed;
                this.SettingsAudio.Visibility = Visibility.Collapsed;
                this.SettingsVideo.Visibility = Visibility.Collapsed;
                this.SettingsConference.Visibility = Visibility.Collapsed;
                this.ImmersiveSettingsViewModel.LocalizationViewModel.LocalizationSettingsViewVisibility = Visibility.Collapsed;
                this.SettingsWindow.Visibility = Visibility.Collapsed;
                this.SettingsAbout.Visibility = Visibility.Collapsed;
                this.SettingsAdvanced.Visibility = Visibility.Collapsed;

                // Every warning is cleared after every page has been collapsed, so at most one
                // page and its warning are visible after the switch. An index outside 0 to 10,
                // such as -1 when nothing is selected, matches no case and leaves every page
                // collapsed.
                this.RemoveWarningMessage("Server Settings");
                this.RemoveWarningMessage("Preferences");
                this.RemoveWarningMessage("Conference Settings");
                this.RemoveWarningMessage("Language Settings");
                this.RemoveWarningMessage("Video Settings");

                // Determine which setting page was selected and set it to Visible
                switch (this.ListBoxSettings.SelectedIndex)
                {
                    // For example, selecting the first item makes the server page visible. Its
                    // warning then appears only if serverInfoDisabled is true, because
                    // DisplayWarningMessage checks that flag.
                    case 0:
                        this.SettingsServer.Visibility = Visibility.Visible;
                        this.DisplayWarningMessage("Server Settings");
                        // Measure with an unbounded size followed by Arrange at the desired size
                        // forces a layout pass at once. The RenderSize, ActualHeight and
                        // ActualWidth written to the log then describe the page just made visible,
                        // not the zero size a collapsed element reports. Every case below uses the
                        // same pattern.
                        this.SettingsServer.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        this.SettingsServer.Arrange(new Rect(new Point(0, 0), this.SettingsServer.DesiredSize));
                        this.logger.Write(TraceEventType.Information, "Setting Server {0}The rendered size is: {1}{2}The actual height is: {3}{4}The actual width is: {5}", Environment.NewLine, this.SettingsServer.RenderSize, Environment.NewLine, this.SettingsServer.ActualHeight, Environment.NewLine, this.SettingsServer.ActualWidth);
                        break;
                    case 1:
                        this.SettingsDialingRules.Visibility = Visibility.Visible;
                        this.SettingsDialingRules.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        this.SettingsDialingRules.Arrange(new Rect(new Point(0, 0), this.SettingsDialingRules.DesiredSize));
                        this.logger.Write(TraceEventType.Information, "Dialing rules {0}The rendered size is: {1}{2}The actual height is: {3}{4}The actual width is: {5}", Environment.NewLine, this.SettingsDialingRules.RenderSize, Environment.NewLine, this.SettingsDialingRules.ActualHeight, Environment.NewLine, this.SettingsDialingRules.ActualWidth);
                        break;
                    case 2:
                        this.SettingsEnterpriseSearch.Visibility = Visibility.Visible;
                        this.SettingsEnterpriseSearch.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        this.SettingsEnterpriseSearch.Arrange(new Rect(new Point(0, 0), this.SettingsEnterpriseSearch.DesiredSize));
                        this.logger.Write(TraceEventType.Information, "EnterpriseSearch {0}The rendered size is: {1}{2}The actual height is: {3}{4}The actual width is: {5}", Environment.NewLine, this.SettingsEnterpriseSearch.RenderSize, Environment.NewLine, this.SettingsEnterpriseSearch.ActualHeight, Environment.NewLine, this.SettingsEnterpriseSearch.ActualWidth);
                        break;
                    case 3:
                        this.SettingsDesktopInteg.Visibility = Visibility.Visible;
                        this.DisplayWarningMessage("Preferences");
                        this.SettingsDesktopInteg.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        this.SettingsDesktopInteg.Arrange(new Rect(new Point(0, 0), this.SettingsDesktopInteg.DesiredSize));
                        this.logger.Write(TraceEventType.Information, "Settings Desktop Integ {0}The rendered size is: {1}{2}The actual height is: {3}{4}The actual width is: {5}", Environment.NewLine, this.SettingsDesktopInteg.RenderSize, Environment.NewLine, this.SettingsDesktopInteg.ActualHeight, Environment.NewLine, this.SettingsDesktopInteg.ActualWidth);
                        break;
                    case 4:
                        this.SettingsAudio.Visibility = Visibility.Visible;
                        this.SettingsAudio.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        this.SettingsAudio.Arrange(new Rect(new Point(0, 0), this.SettingsAudio.DesiredSize));
                        this.logger.Write(TraceEventType.Information, "Audio Page {0}The rendered size is: {1}{2}The actual height is: {3}{4}The actual width is: {5}", Environment.NewLine, this.SettingsAudio.RenderSize, Environment.NewLine, this.SettingsAudio.ActualHeight, Environment.NewLine, this.SettingsAudio.ActualWidth);
                        break;
                    case 5:
                        this.SettingsVideo.Visibility = Visibility.Visible;
                        this.DisplayWarningMessage("Video Settings");
                        this.SettingsVideo.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        this.SettingsVideo.Arrange(new Rect(new Point(0, 0), this.SettingsVideo.DesiredSize));
                        this.logger.Write(TraceEventType.Information, "Settings Video {0}The rendered size is: {1}{2}The actual height is: {3}{4}The actual width is: {5}", Environment.NewLine, this.SettingsVideo.RenderSize, Environment.NewLine, this.SettingsVideo.ActualHeight, Environment.NewLine, this.SettingsVideo.ActualWidth);
                        break;

                    case 6:
                        this.SettingsConference.Visibility = Visibility.Visible;
                        this.DisplayWarningMessage("Conference Settings");
                        this.SettingsConference.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        this.SettingsConference.Arrange(new Rect(new Point(0, 0), this.SettingsConference.DesiredSize));
                        this.logger.Write(TraceEventType.Information, "Settings Conference {0}The rendered size is: {1}{2}The actual height is: {3}{4}The actual width is: {5}", Environment.NewLine, this.SettingsConference.RenderSize, Environment.NewLine, this.SettingsConference.ActualHeight, Environment.NewLine, this.SettingsConference.ActualWidth);
                        break;

                    case 7:
                        // The language page is shown through LocalizationSettingsViewVisibility on
                        // the view model, while its SettingsLocalization control is still measured
                        // directly for the log.
                        this.ImmersiveSettingsViewModel.LocalizationViewModel.LocalizationSettingsViewVisibility = Visibility.Visible;
                        this.DisplayWarningMessage("Language Settings");
                        this.SettingsLocalization.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        this.SettingsLocalization.Arrange(new Rect(new Point(0, 0), this.SettingsLocalization.DesiredSize));
                        this.logger.Write(TraceEventType.Information, "Localization Page {0}The rendered size is: {1}{2}The actual height is: {3}{4}The actual width is: {5}", Environment.NewLine, this.SettingsLocalization.RenderSize, Environment.NewLine, this.SettingsLocalization.ActualHeight, Environment.NewLine, this.SettingsLocalization.ActualWidth);
                        break;

                    case 8:
                        this.SettingsWindow.Visibility = Visibility.Visible;
                        this.SettingsWindow.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        this.SettingsWindow.Arrange(new Rect(new Point(0, 0), this.SettingsWindow.DesiredSize));
                        this.logger.Write(TraceEventType.Information, "Support page {0}The rendered size is: {1}{2}The actual height is: {3}{4}The actual width is: {5}", Environment.NewLine, this.SettingsWindow.RenderSize, Environment.NewLine, this.SettingsWindow.ActualHeight, Environment.NewLine, this.SettingsWindow.ActualWidth);
                        break;

                    // About is shown without a DisplayWarningMessage call, although
                    // SetupSettingPages calls it for index 9; the About case there sets nothing,
                    // so both paths behave the same.
                    case 9:
                        this.SettingsAbout.Visibility = Visibility.Visible;
                        this.SettingsAbout.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        this.SettingsAbout.Arrange(new Rect(new Point(0, 0), this.SettingsAbout.DesiredSize));
                        this.logger.Write(TraceEventType.Information, "About page {0}The rendered size is: {1}{2}The actual height is: {3}{4}The actual width is: {5}", Environment.NewLine, this.SettingsAbout.RenderSize, Environment.NewLine, this.SettingsAbout.ActualHeight, Environment.NewLine, this.SettingsAbout.ActualWidth);
                        break;

                    case 10:
                        this.SettingsAdvanced.Visibility = Visibility.Visible;
                        this.SettingsAdvanced.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
                        this.SettingsAdvanced.Arrange(new Rect(new Point(0, 0), this.SettingsAdvanced.DesiredSize));
                        this.logger.Write(TraceEventType.Information, "Support page {0}The rendered size is: {1}{2}The actual height is: {3}{4}The actual width is: {5}", Environment.NewLine, this.SettingsAdvanced.RenderSize, Environment.NewLine, this.SettingsAdvanced.ActualHeight, Environment.NewLine, this.SettingsAdvanced.ActualWidth);
                        break;
                }
            }
        }

        /// <summary>
        /// event handler for click event of OK button
        /// whenever the ok button clicked, the new settings will be saved.
        /// </summary>
        /// <param name="sender">The OK button</param>
        /// <param name="e">The RoutedEventArgs</param>
        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            // OK only starts the save; whether the dialog closes is decided at the end of
            // ProcessSaveSettings. Unlike Cancel, this path does not publish on the immersive
            // settings requested event.
            this.ProcessSaveSettings();
        }

        /// <summary>
        /// Process and save settings
        /// </summary>
        private void ProcessSaveSettings()
        {
            // Before validating, remove any error messages already present
            this.RemoveErrorMessage();
            // paramsChanged collects key-value pairs from the pages so that they reach the
            // configuration service in one HandleNewParams call at the end. For example, server
            // changes with one key plus dialing rule changes with two keys give three entries sent
            // together. Audio and the search directory list go through separate calls instead.
            Dictionary<string, string> paramsChanged = new Dictionary<string, string>();

            // Check for changes to the server settings just when user is logged in.
            if (this.loginService.CurrentState == LoginState.SignedIn || this.loginService.CurrentState == LoginState.NetworkLost)
            {
                // Server settings are compared and saved only while the login state is SignedIn or
                // NetworkLost. In any other state, edits on the server page are not saved here,
                // and they stay in the view model until Cancel restores them.
                Dictionary<string, string> changedServerParams = this.serverViewModel.ChangedSettings();
                if (changedServerParams.Count > 0)
                {
                    // A failed validation shows its message but does not stop processing. The
                    // remaining pages are still checked and saved, and the visible error later
                    // keeps the dialog open.
                    if (this.serverViewModel.ValidateEntries())
                    {
                        // Besides appending the server keys to the batch, the address typed in the
                        // text box is written straight into OnexPServerClientConfig before the
                        // batch is sent.
                        this.configurationService.OnexPServerClientConfig.IpoIpAddress = this.SettingsServer.TextBoxServerIP.Text;
                        this.AppendSettings(paramsChanged, changedServerParams);
                    }
                    else
                    {
                        // DisplayErrorMessage overwrites the text, so if the dialing rules also
                        // fail below, only their message remains visible.
                        this.DisplayErrorMessage(this.serverViewModel.ErrorMessage);
                    }
                }
            }

            // Handle the dialing rules settings.
            if (this.SettingsDialingRules.ParamsChanged)
            {
                // ParamsChanged is cleared only after a successful validation, so an invalid page
                // stays marked as changed and is checked again on the next OK.
                if (this.SettingsDialingRules.ValidateEntries())
                {
                    this.AppendSettings(paramsChanged, this.SettingsDialingRules.DialingRulesParams);
                    this.SettingsDialingRules.ParamsChanged = false;
                }
                else
                {
                    this.DisplayErrorMessage(this.SettingsDialingRules.ErrorMessage);
                }
            }

            // Handle the search directory params
            if (this.enterpriseSearchViewModel.SaveSettings())
            {
                // SaveSettings and SaveSettingsParams are separate checks. The first sends the
                // search directory list through its own configuration call, and the second adds
                // plain key-value params to the batch; either, both or neither may apply on a
                // given save.
                this.configurationService.HandleNewSearchDirectoryParams(this.enterpriseSearchViewModel.SavedSearchDirectorySettings);
            }

            if (this.enterpriseSearchViewModel.SaveSettingsParams())
            {
                this.AppendSettings(paramsChanged, this.enterpriseSearchViewModel.SavedSearchDirectoryParams);
            }

            // Handle the desktop integration settings
            if (this.SettingsDesktopInteg.ParamsChanged)
            {
                if (this.SettingsDesktopInteg.ValidateEntries())
                {
                    // ContactsDisplayNameOrder is also stored in the user settings and saved there
                    // at once, whatever happens to the rest of the batch. ContactParams is updated
                    // immediately only while logged out. While logged in, LoginStatusChangedEvent
                    // copies the saved value into ContactParams on sign-out.
                    if (this.SettingsDesktopInteg.DesktopIntegParams.ContainsKey("ContactsDisplayNameOrder"))
                    {
                        Flare.SettingsView.Properties.Settings.Default.ContactsDisplayNameOrder = this.SettingsDesktopInteg.ContactsDisplayNameOrder;
                        Flare.SettingsView.Properties.Settings.Default.Save();

                        if (!this.loginService.IsLoggedIn)
                        {
                            ContactParams.DisplayNameOrder = this.SettingsDesktopInteg.ContactsDisplayNameOrder;
                        }
                    }

                    // Unlike the server and dialing rules pages, a failed validation here shows no
                    // error. Its changes are skipped, ParamsChanged stays set, and the dialog can
                    // still close.
                    this.AppendSettings(paramsChanged, this.SettingsDesktopInteg.DesktopIntegParams);
                    this.SettingsDesktopInteg.ParamsChanged = false;
                }
            }

            // Handle the audio settings
            if (this.SettingsAudio.ParamsChanged)
            {
                if (this.SettingsAudio.ValidateEntries())
                {
                    // Audio params bypass the batch and go to HandleNewAudioParams right away. A
                    // failed validation again shows no message and leaves ParamsChanged set.
                    this.configurationService.HandleNewAudioParams(this.SettingsAudio.AudioParams);
                    this.SettingsAudio.ParamsChanged = false;
                }
            }

            // Handle the video settings
            if (this.SettingsVideo.ParamsChanged)
            {
                // Video changes are appended without a validation step. A chosen preferred camera
                // is also applied to the video service immediately, in addition to being sent as a
                // setting.
                this.AppendSettings(paramsChanged, this.SettingsVideo.VideoParamsChanged);

                if (this.SettingsVideo.VideoParamsChanged.ContainsKey("VideoPreferredCamera"))
                {
                    this.videoService.SetActiveCamera(this.SettingsVideo.VideoParamsChanged["VideoPreferredCamera"]);
                }

                // StoreCurrentVideoSettings records the new values as the baseline that
                // RestorePreviousEntries returns to on a later Cancel.
                this.SettingsVideo.StoreCurrentVideoSettings();
            }

            // Handle conference settings
            if (this.SettingsConference.ParamsChanged)
            {
                // Trimming runs first so that storing the baseline and appending the params both
                // happen after the URI has been trimmed.
                this.SettingsConference.TrimConferenceURI();
                this.SettingsConference.StorePreviousConferenceSettings();
                this.AppendSettings(paramsChanged, this.SettingsConference.ConferenceParams);
                this.SettingsConference.ParamsChanged = false;
            }

            // Handle localization settings
            bool localizationChanged = false;
            // The language change is applied only if no error is visible at this point. An invalid
            // server or dialing rules entry earlier therefore blocks it, even though other valid
            // pages were saved. localizationChanged later decides whether the restart notice is
            // shown.
            if (this.ImmersiveSettingsViewModel.LocalizationViewModel.ParametersChanged())
            {
                if (this.TextBlockErrorMessage.Visibility != Visibility.Visible)
                {
                    this.ImmersiveSettingsViewModel.LocalizationViewModel.ProcessLocalizationChange();
                    localizationChanged = true;
                }
            }

            // The window view model saves its own state first, and then its WindowParams join the
            // batch. Initialize also sends the same WindowParams once at startup.
            if (this.windowViewModel.ParamsChanged)
            {
                this.windowViewModel.SaveSettings();
                this.AppendSettings(paramsChanged, this.windowViewModel.WindowParams);
            }

            // Handle all of the changes
            if (paramsChanged.Count > 0)
            {
                // No call is made for an empty dictionary; otherwise every page's changes go in
                // one call. This call happens even when an error is visible, so valid pages are
                // saved while the dialog stays open.
                this.configurationService.HandleNewParams(paramsChanged);
            }

            // The error block's visibility is the only success test. Any DisplayErrorMessage call
            // above keeps the dialog open with its message. Otherwise the dialog collapses, video
            // is unset and, if the language changed, the restart dialog is shown.
            if (this.TextBlockErrorMessage.Visibility != Visibility.Visible)
            {
                // Collapsed, unlike the Hidden used by Display(false), removes the dialog from
                // layout; this path does not change Panel.ZIndex.
                this.Visibility = Visibility.Collapsed;
                this.SettingsVideo.UnsetVideo();

                if (localizationChanged)
                {
                    this.ImmersiveSettingsViewModel.ShowRestartNotificationDialog(string.Format(SettingsResources.Dialog_NeedToRestartConfirmation_AttentionText));
                }
            }
        }

        /// <summary>
        /// event handler for click event of Cancel button
        /// whenever the cancel button clicked, the new settings will be discarded.
        /// </summary>
        /// <param name="sender">The Cancel button</param>
        /// <param name="e">The RoutedEventArgs</param>
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel rolls back every page and clears the error, but it changes no visibility
            // here; see ApplyCancel.
            this.ApplyCancel();
        }

        /// <summary>
        /// create an eventhandler for window mouse down event
        /// </summary>
        /// <param name="sender">Sender object for this event</param>
        /// <param name="e">The MouseButtonEventArgs</param>
        private void ImmersiveSettingsMouseLeftButtonDownEventHandler(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the whole window with the mouse; WPF allows it only while the left
            // button is down, which holds inside this MouseLeftButtonDown handler.
            this.DragMove();
        }

        /// <summary>
        /// Disables the given list of settings. This is done to disallow the user to change certain 
        /// settings when she is connected to a conference or IDCC.
        /// </summary>
        private void DisableSettings()
        {
            //// Server Page
            this.SettingsServer.TextBoxServerIP.IsReadOnly = true;
            this.SettingsServer.TextBoxServerPort.IsReadOnly = true;
            this.SettingsServer.TextBoxDomain.IsReadOnly = true;
            this.SettingsServer.TextBoxPresenceServerIP.IsReadOnly = true;
            this.SettingsServer.CheckBoxTCP.IsEnabled = false;
            this.SettingsServer.CheckBoxTLS.IsEnabled = false;

            // Each server field is made both read-only and disabled, and its label disabled as
            // well, so the page rejects input and also looks inactive. EnableSettings reverses
            // each of these assignments.
            this.SettingsServer.TextBoxServerIP.IsEnabled = false;
            this.SettingsServer.TextBoxServerPort.IsEnabled = false;
            this.SettingsServer.TextBoxDomain.IsEnabled = false;
            this.SettingsServer.TextBoxPresenceServerIP.IsEnabled = false;

            this.SettingsServer.TextBlockServerIP.IsEnabled = false;
            this.SettingsServer.TextBlockServerPort.IsEnabled = false;
            this.SettingsServer.TextBlockTransportType.IsEnabled = false;
            this.SettingsServer.TextBlockTLS.IsEnabled = false;
            this.SettingsServer.TextBlockTCP.IsEnabled = false;
            this.SettingsServer.TextBlockPortNote.IsEnabled = false;
            this.SettingsServer.TextBlockDomain.IsEnabled = false;
            this.SettingsServer.TextBlockPresenceServerIP.IsEnabled = false;

            this.SettingsServer.CheckBoxTCP.IsEnabled = false;
            this.SettingsServer.CheckBoxTLS.IsEnabled = false;

            //// Conference page
            this.SettingsConference.TextBlockConferenceFactoryURI.IsEnabled = false;
            // The conference factory URI is locked the same way as the server fields: the label is
            // disabled, and the text box is disabled and read-only.
            this.SettingsConference.TextBoxConferenceFactoryURI.IsEnabled = false;
            this.SettingsConference.TextBoxConferenceFactoryURI.IsReadOnly = true;

            //// Video Settings
            this.serverInfoDisabled = true;
            // With serverInfoDisabled now true, DisplayWarningMessage and RemoveWarningMessage
            // start acting. DisableSettings itself shows no warning; the warning appears when a
            // page is next selected or the dialog is next displayed. Video and language are locked
            // through view model flags rather than control properties.
            this.SettingsVideo.ViewModel.IsVideoSettingsEnabled = false;
            this.ImmersiveSettingsViewModel.LocalizationViewModel.IsLocalizationSettingsEnabled = false;
        }

        /// <summary>
        /// Enables disabled settings
        /// </summary>
        private void EnableSettings()
        {
            // The warnings are removed before serverInfoDisabled is cleared below, because
            // RemoveWarningMessage does nothing once the flag is false. Moving these calls after
            // that line would leave warning text visible on the re-enabled pages.
            this.RemoveWarningMessage("Server Settings");
            this.RemoveWarningMessage("Preferences");
            this.RemoveWarningMessage("Conference Settings");
            this.RemoveWarningMessage("Video Settings");
            this.RemoveWarningMessage("Language Settings");

            //// Server Page
            this.SettingsServer.TextBoxServerIP.IsReadOnly = false;
            this.SettingsServer.TextBoxServerPort.IsReadOnly = false;
            this.SettingsServer.TextBoxDomain.IsReadOnly = false;
            this.SettingsServer.TextBoxPresenceServerIP.IsReadOnly = false;
            this.SettingsServer.CheckBoxTCP.IsEnabled = true;
            this.SettingsServer.CheckBoxTLS.IsEnabled = true;

            this.SettingsServer.TextBoxServerIP.IsEnabled = true;
            this.SettingsServer.TextBoxServerPort.IsEnabled = true;
            this.SettingsServer.TextBoxDomain.IsEnabled = true;
            this.SettingsServer.TextBoxPresenceServerIP.IsEnabled = true;

            this.SettingsServer.TextBlockServerIP.IsEnabled = true;
            this.SettingsServer.TextBlockServerPort.IsEnabled = true;
            this.SettingsServer.TextBlockTransportType.IsEnabled = true;
            this.SettingsServer.TextBlockTLS.IsEnabled = true;
            this.SettingsServer.TextBlockTCP.IsEnabled = true;
            this.SettingsServer.TextBlockPortNote.IsEnabled = true;
            this.SettingsServer.TextBlockDomain.IsEnabled = true;
            this.SettingsServer.TextBlockPresenceServerIP.IsEnabled = true;

            this.SettingsServer.CheckBoxTCP.IsEnabled = true;
            this.SettingsServer.CheckBoxTLS.IsEnabled = true;

            //// Conference page
            this.SettingsConference.TextBlockConferenceFactoryURI.IsEnabled = true;
            this.SettingsConference.TextBoxConferenceFactoryURI.IsEnabled = true;
            this.SettingsConference.TextBoxConferenceFactoryURI.IsReadOnly = false;
            this.serverInfoDisabled = false;

            //// Video Settings
            this.SettingsVideo.ViewModel.IsVideoSettingsEnabled = true;
            this.ImmersiveSettingsViewModel.LocalizationViewModel.IsLocalizationSettingsEnabled = true;
            // Every sign-in hides the change password button. Only a later CapabilityUpdatedEvent
            // carrying true, through ShowChangePasswordOption, can show it again.
            this.serverViewModel.IsChangePasswordButtonVisible = false;
        }

        /// <summary>
        /// Displays Warning message when settings are cannot be modified
        /// </summary>
        /// <param name="pageName">Name of the settings page.</param>
        private void DisplayWarningMessage(string pageName)
        {
            // Warnings appear only while settings are disabled. Dialing Rules, Audio Settings and
            // About are accepted but have no warning control, and any other name matches no case
            // and has no effect.
            if (this.serverInfoDisabled)
            {
                switch (pageName)
                {
                    case "Server Settings":
                        this.SettingsServer.TextBlockWarningMessage.Visibility = Visibility.Visible;
                        break;

                    case "Dialing Rules":
                        break;

                    case "Preferences":
                        this.SettingsDesktopInteg.TextBlockWarningMessagePref.Visibility = Visibility.Visible;
                        break;

                    case "Audio Settings":
                        break;

                    case "Video Settings":
                        this.SettingsVideo.TextBlockWarningMessageVideo.Visibility = Visibility.Visible;
                        break;

                    case "Conference Settings":
                        this.SettingsConference.TextBlockWarningMessageConf.Visibility = Visibility.Visible;
                        break;

                    case "Language Settings":
                        this.SettingsLocalization.TextBlockWarningMessageLocalization.Visibility = Visibility.Visible;
                        break;

                    case "About":
                        break;
                }
            }
        }

        /// <summary>
        /// Removes warning messages
        /// </summary>
        /// <param name="pageName">Name of the settings page.</param>
        private void RemoveWarningMessage(string pageName)
        {
            // Mirrors DisplayWarningMessage but sets Collapsed. Because of the flag check, a
            // removal made after serverInfoDisabled turns false has no effect, which is why
            // EnableSettings removes the warnings first.
            if (this.serverInfoDisabled)
            {
                switch (pageName)
                {
                    case "Server Settings":
                        this.SettingsServer.TextBlockWarningMessage.Visibility = Visibility.Collapsed;
                        break;

                    case "Dialing Rules":
                        break;

                    case "Preferences":
                        this.SettingsDesktopInteg.TextBlockWarningMessagePref.Visibility = Visibility.Collapsed;
                        break;

                    case "Audio Settings":
                        break;

                    case "Video Settings":
                        this.SettingsVideo.TextBlockWarningMessageVideo.Visibility = Visibility.Collapsed;
                        break;

                    case "Conference Settings":
                        this.SettingsConference.TextBlockWarningMessageConf.Visibility = Visibility.Collapsed;
                        break;
                    
                    case "Language Settings":
                        this.SettingsLocalization.TextBlockWarningMessageLocalization.Visibility = Visibility.Collapsed;
                        break;

                    case "About":
                        break;
                }
            }
        }

        /// <summary>
        /// Displays error message when needed.
        /// </summary>
        /// <param name="errorMsg">the error message</param>
        private void DisplayErrorMessage(string errorMsg)
        {
            // The new message replaces any earlier one, and the Visible state set here is what
            // ProcessSaveSettings reads to keep the dialog open.
            this.TextBlockErrorMessage.Text = errorMsg;
            this.TextBlockErrorMessage.Visibility = Visibility.Visible; 
        }

        /// <summary>
        /// Removes the error message if it was set previously.
        /// </summary>
        private void RemoveErrorMessage()
        {
            // This runs at the start of every save and on every cancel, so an earlier failure
            // cannot by itself block the next attempt.
            this.TextBlockErrorMessage.Text = string.Empty;
            this.TextBlockErrorMessage.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Appends the new settings to existing settings collection for sending as a batch.
        /// </summary>
        /// <param name="settings">The base settings.</param>
        /// <param name="newSettings">The new settings which need to be appended.</param>
        private void AppendSettings(Dictionary<string, string> settings, Dictionary<string, string> newSettings)
        {
            // Entries are added, not overwritten. Dictionary.Add throws ArgumentException when the
            // key is already present, so two sources contributing the same key in one save raise
            // an exception out of ProcessSaveSettings before HandleNewParams is reached. A null
            // newSettings throws when enumerated.
            foreach (KeyValuePair<string, string> keyValuePair in newSettings)
            {
                settings.Add(keyValuePair.Key, keyValuePair.Value);
            }
        }

        /// <summary>
        /// Closes the immersive settings control and displays all the
        /// changes made.
        /// </summary>
        /// <param name="payLoad">Null parameter</param>
        private void PasswordChangedEventHandler(object payLoad)
        {
            // The payload is ignored. A password change runs the full save path, so any other
            // pending edits are saved, or their error is shown, in the same step. Then the confirm
            // panel is hidden and the settings list re-enabled.
            this.ProcessSaveSettings();
            this.immersiveSettingsViewModel.IsPasswordChangeConfirmButtonPanelVisible = false;
            this.immersiveSettingsViewModel.IsSettingsListEnabled = true;
        }
        #endregion Methods

        #region EventHandlers
        private delegate void ServerInfoDelegate();

        private delegate void AudioInfoDelegate();

        /// <summary>
        /// This event handler will be called when the login satus changed
        /// </summary>
        /// <param name="source">Sender object.</param>
        /// <param name="e">Login status event arguments.</param>
        private void LoginStatusChangedEventHandler(object source, LoginStatusEventArgs e)
        {
            // CheckAccess tells whether the calling thread owns this control's dispatcher. When it
            // does not, the work is queued with BeginInvoke at Normal priority, so this method
            // returns before the enable or disable has run.
            this.logger.Write(TraceEventType.Information, "Current State is: {0}", e.CurrentState);

            // Check whether we need to invoke
            if (!this.CheckAccess())
            {
                this.logger.Write(TraceEventType.Information, "LoginStatusChangedEvent to be invoked via dispatcher.");
                // The lambda captures e, so the queued call processes the same event arguments
                // that arrived here, even though it runs later on the UI thread.
                this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        this.logger.Write(TraceEventType.Information, "LoginStatusChangedEvent successfully invoked by dispatcher.");
                        this.LoginStatusChangedEvent(e);
                    }), System.Windows.Threading.DispatcherPriority.Normal, null);
            }
            else
            {
                this.logger.Write(TraceEventType.Information, "LoginStatusChangedEvent called directly.");
                this.LoginStatusChangedEvent(e);
            }
        }

        /// <summary>
        /// This method will process the loginstatuschange event
        /// </summary>
        /// <param name="e">Event information to send to registered event handlers.</param>
        private void LoginStatusChangedEvent(LoginStatusEventArgs e)
        {
            // Only SignedIn and SignedOut change anything. Other states, such as NetworkLost, keep
            // whichever enabled state the last of those two left behind.
            switch (e.CurrentState)
            {
                // Signin
                case LoginState.SignedIn:
                    this.EnableSettings();
                    break;

                // Signout
                case LoginState.SignedOut:
                    // On sign-out, ContactParams takes the saved user preference, which picks up a
                    // display order chosen in ProcessSaveSettings while the user was logged in.
                    // DisableSettings then sets serverInfoDisabled.
                    ContactParams.DisplayNameOrder = Settings.Default.ContactsDisplayNameOrder;
                    this.DisableSettings();
                    break;
            }
        }

        /// <summary>
        /// This method call when the service session status event trigger
        /// </summary>
        /// <param name="sender">EventHandler delegate sender</param>
        /// <param name="e">LoginStatus Event Handler argument</param>
        private void SessionStateChangedEventHandler(object sender, SessionStatusEventArgs e)
        {
            // Session events with an error are ignored. When a conference is initiated or a call
            // begins while the dialog is visible, unsaved edits are rolled back through
            // ApplyCancel; a dialog that is hidden or collapsed is left alone.
            if (!e.HasError)
            {
                switch (e.CurrentState)
                {
                    case SessionState.ConferenceInitiated:
                    case SessionState.InCall:
                        // Check and revert setting if the setting view is open.
                        if (Visibility.Visible == this.Visibility)
                        {
                            this.ApplyCancel();
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// the change password capability always come after the add capability.
        /// This event will be called when the capability is added.
        /// </summary>
        /// <param name="value">If the value is true, show change password override status</param>
        private void CapabilityUpdatedEventHandler(bool value)
        {
            // A false value does nothing, so this handler can show the change password button but
            // never hides it; EnableSettings is what hides it.
            if (value)
            {
                this.ShowChangePasswordOption();
            }
        }


        /// <summary>
        /// Show Change password option according to the policy.
        /// </summary>
        private void ShowChangePasswordOption()
        {
            // The capability manager is resolved on every call. For example, with
            // CapabilityDesktopAsams granted and CapabilityForceLinkAggregation not granted, the
            // button is shown. If the first is not granted, or both are granted, the button keeps
            // its current state.
            var flareCapabilityManager = ServiceLocator.Current.GetInstance<IFlareCapabilityManager>();
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.CapabilityDesktopAsams) &&
                !flareCapabilityManager.CanDo(FlareCapabilityIdentifier.CapabilityForceLinkAggregation))
            {
                this.serverViewModel.IsChangePasswordButtonVisible = true;
            }
        }

        /// <summary>
        /// This event is trigger whenever settings are added.
        /// </summary>
        /// <param name="sender">Event handler delegate sender</param>
        /// <param name="args">SettingAdded Event handler argument</param>
        private void SettingsAddedEventHandler(object sender, SettingAddedEventArgs args)
        {
            // Three keys get dedicated handling that reads fresh data from the configuration
            // service rather than from settingValue. Every other key is passed to the pages, and
            // only when its value is non-null.
            string settingKey = args.SettingName;
            Value settingValue = args.SettingValue;

            // Handle audio settings data
            if (settingKey.Equals("AudioSettings"))
            {
                // Process the configuration params
                IAudioSettings configSettings = this.configurationService.AudioSettings;
                this.SettingsAudio.UpdateSettings(configSettings);
            }

            // Handle search directory data
            else if (settingKey.Equals("SearchDirectorySettings"))
            {
                // The search directory list is read from
                // configurationService.SearchDirectorySettings through a different LoadSettings
                // overload from the key-value one used below.
                this.enterpriseSearchViewModel.LoadSettings(this.configurationService.SearchDirectorySettings);
            }

            // Handle version data.
            else if (settingKey.Equals("RegistryData"))
            {
                IVersionData versionData = this.configurationService.VersionData;
                // When the version has expired, the About page is not updated at all. The advanced
                // view model still receives the version info, and the values are still logged.
                if (!this.versionChecker.VersionHasExpired())
                {
                    if (this.versionChecker.VersionExpirationEnforced())
                    {
                        this.SettingsAbout.UpdateSettings(
                            versionData.FlareDisplayName,
                            versionData.FlareVersionNumber,
                            versionData.FlareBuildNumber,
                            versionData.VersionExpirationTime);
                        this.logger.Write(TraceEventType.Information, "Expiry Date: " + versionData.VersionExpirationTime);
                    }
                    else
                    {
                        // When expiry is not enforced, About receives default(DateTime) as the
                        // expiration time and the log writes Never.
                        this.SettingsAbout.UpdateSettings(
                            versionData.FlareDisplayName,
                            versionData.FlareVersionNumber,
                            versionData.FlareBuildNumber,
                            default(DateTime));
                        this.logger.Write(TraceEventType.Information, "Expiry Date: Never");
                    }
                }

                this.advancedViewModel.SetVersionInfo(versionData.FlareDisplayName, versionData.FlareVersionNumber, versionData.FlareBuildNumber);
                this.logger.Write(TraceEventType.Information, "Flare Version: " + versionData.FlareVersionNumber);
                this.logger.Write(TraceEventType.Information, "Flare Build: " + versionData.FlareBuildNumber);
                this.logger.Write(TraceEventType.Information, "Engine Version: " + versionData.EngineVersionNumber);
            }
            else
            {
                // Null values are skipped. A non-null value is passed to each listed page with its
                // key, not just to the page that owns it. Audio is absent from this list; it gets
                // data only through the AudioSettings key above.
                if (settingValue != null)
                {
                    // Server Settings
                    this.serverViewModel.UpdateSettings(settingKey, settingValue);

                    // Dialing Rules
                    this.SettingsDialingRules.UpdateSettings(settingKey, settingValue);

                    // Preferences
                    this.SettingsDesktopInteg.UpdateSettings(settingKey, settingValue);

                    // Video Settings
                    this.SettingsVideo.UpdateSettings(settingKey, settingValue);

                    // Conference Settings
                    this.SettingsConference.UpdateSettings(settingKey, settingValue);

                    // Enterprise Search
                    this.enterpriseSearchViewModel.LoadSettings(settingKey, settingValue);
                }
            }
        }

        /// <summary>
        /// This event is trigger whenever settings are removed.
        /// </summary>
        /// <param name="sender">Event handler delegate sender</param>
        /// <param name="args">SettingRemoved Event Handler Argument</param>
        private void SettingsRemovedEventHandler(object sender, SettingRemovedEventArgs args)
        {
            string settingKey = args.SettingName;
            // A removal carries no value, so a new Value with an empty stringValue is passed under
            // the removed key. Only the server, dialing rules, preferences and conference pages
            // receive removals; video and enterprise search keep their last value.
            Value settingValue = new Value();
            settingValue.stringValue = string.Empty;

            // Server Settings
            this.serverViewModel.UpdateSettings(settingKey, settingValue);

            // Dialing Rules
            this.SettingsDialingRules.UpdateSettings(settingKey, settingValue);

            // Preferences
            this.SettingsDesktopInteg.UpdateSettings(settingKey, settingValue);

            // Conference Settings
            this.SettingsConference.UpdateSettings(settingKey, settingValue);
        }

        /// <summary>
        /// This event is trigger whenever settings are updated.
        /// </summary>
        /// <param name="sender">Event handler delegate sender</param>
        /// <param name="args">SettingUpdated Event handler argument</param>
        private void SettingsUpdatedEventHandler(object sender, SettingUpdatedEventArgs args)
        {
            string settingKey = args.SettingName;
            Value settingValue = args.SettingValue;

            // This is the same fan-out as the generic branch of SettingsAddedEventHandler, without
            // the audio, search directory and version keys. An update to AudioSettings or
            // RegistryData therefore reaches only these page handlers.
            if (settingValue != null)
            {
                // Server Settings
                this.serverViewModel.UpdateSettings(settingKey, settingValue);

                // Dialing Rules
                this.SettingsDialingRules.UpdateSettings(settingKey, settingValue);

                // Preferences
                this.SettingsDesktopInteg.UpdateSettings(settingKey, settingValue);

                // Conference Settings
                this.SettingsConference.UpdateSettings(settingKey, settingValue);

                // Video Settings
                this.SettingsVideo.UpdateSettings(settingKey, settingValue);

                // Enterprise Search
                this.enterpriseSearchViewModel.LoadSettings(settingKey, settingValue);
            }
        }
        #endregion

    }
}
