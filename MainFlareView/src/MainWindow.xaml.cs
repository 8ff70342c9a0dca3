using System;
using System.Configuration;
using System.Diagnostics;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using DalteRix.Client.Library.Events;
using DalteRix.Client.Library.Module;
using Flare.AggregatedContactsService.Interfaces;
using Flare.CallHistoryService.Interfaces;
using Flare.ConfigurationService.Constants;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework;
using Flare.Framework.Interfaces;
using Flare.Framework.Utility;
using Flare.InstantMessage.Interfaces;
using Flare.LoginService.CustomEventArgs;
using Flare.LoginService.Enums;
using Flare.LoginService.Interfaces;
using Flare.OnexPService.Interfaces;
using Flare.PresenceService.Interfaces;
using Flare.SessionService.Interfaces;
using Flare.SettingsView;
using Flare.SettingsView.ViewModels;
using Flare.SparkService.CustomEventArgs;
using Flare.SparkService.Enums;
using Flare.SparkService.Interfaces;
using Flare.Views.VideoView.View;
using Flare.VideoService.Interfaces;
using MainFlareView.CustomControl;
using MainFlareView.ViewModels;
using MainFlareView.Views;
using SpotlightView;
using SpotlightView.CustomControl;
using Spotlight = SpotlightView.SpotlightSession;
using CustomControlsMessageBox=CustomControls.FlareMessageBox;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;
using DalteRix.Modules.Management.VersionChecker;
using Constants = Flare.Framework.Constants;

namespace MainFlareView
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IEmailSender
    {
        #region Members

        /// <summary>
        /// Interval of finishStartupTimer: the delay between CompleteInitialization and the tick
        /// that shows the login drop-down or settings window.
        /// </summary>
        const int initializationPause = 750;   // Milliseconds

        private ISessionService sessionService;
        private readonly ICollabService collabService;
        private IAggregatedContactsService contactService;
        private readonly ILoginService loginService;
        private readonly ILogger loggerService;
        private readonly ISparkService sparkService;
        private readonly IConfigurationService configService;
        private readonly IVideoService videoService;
        private ICallHistoryService callHistoryService;
        private IInstantMessageService instantMessageService;
        private IPresenceService presenceService;
        private readonly IAdapterService adapterService;
        private IURIService uriHandler;

        private IUnityContainer container;
        private IEventAggregator eventAggregator;

        /// <summary>
        /// Created but not started in StartInitialization, started by CompleteInitialization and
        /// stopped on its first tick, so it fires once.
        /// </summary>
        private DispatcherTimer finishStartupTimer;

        private IMainWindowViewModel mainWindowViewModel;

        private LogInDropDownViewModel logInDropDownViewModel;
        SpotlightRootPanel SpotlightPanel;

        /// <summary>
        /// Only created when the MainWindowGrid app setting converts to true; it then draws grid
        /// lines on RootCanvas.
        /// </summary>
        private MainWindowGridController gridController = null;

        /// <summary>
        /// Shown in StartInitialization and closed when the spark service reaches Started, or by
        /// ProcessCriticalSparkServiceError after a startup error.
        /// </summary>
        private SplashScreen splashScreen;
        /// <summary>
        /// Created by ShowShutdownMessage and closed by the SparkState.Terminated handler just
        /// before this window closes.
        /// </summary>
        private ShutdownScreen shutdownScreen;

        Flare.Views.VideoView.MediaWindowManager mediaWindowManager;
        VideoSettingsViewModel videoSettingsViewModel;

        private readonly IInstantMessageWindowManager instantMessageWindowManager;
        private VersionChecker versionChecker;
        /// <summary>
        /// Built in StartInitialization and read by the drop-down methods, so those methods rely on
        /// StartInitialization having run first.
        /// </summary>
        private NetworkMonitor networkMonitor = null;
        /// <summary>
        /// True while closing is waiting for a logout; the Login state handler then calls Shutdown
        /// again, and ShowActiveCallMessage clears it when the user cancels.
        /// </summary>
        private bool isShutdownPendingLogoff = false;
        /// <summary>
        /// Set only while the multiple-login message is on screen, so a further notification during
        /// that time is logged and dropped.
        /// </summary>
        private bool isShowMultipleLoginMessageDisplayed = false;

        #endregion

        // The WindowClosing event can be called multiple times by Windows. This keeps track of if we are ready to really
        // close, or if we are still waiting for mandatory activities to occur (like Logout). 
        private bool windowClosingCallbackAlreadyReceived = false;

        /// <summary>
        /// Constructor for the FLARE Window.  
        /// </summary>
        public MainWindow(
            ISessionService sessionService,
            ICollabService collabService,
            IAggregatedContactsService contactService,
            ILoginService flareLoginService,
            ILogger flareLoggerService,
            ISparkService sparkService,
            IConfigurationService configService,
            IMainWindowViewModel model,
            IVideoService videoService,
            IPresenceService presenceService,
            ICallHistoryService callHistory,
            IInstantMessageService instantMessageService,
            IInstantMessageWindowManager instantMessageWindowManager,
            IUnityContainer container,
            IEventAggregator eventAggregator,
            IVolumeControl volumeControl,
            IVoiceMailControl voiceMailControl,
            IAdapterService adapterService,
            IURIService uriHandler)
        {
            // The property stores the model as DataContext; StartInitialization later reads
            // MainWindowViewModel.SpotlightRootPanel through it, so this must happen before that
            // call.
            MainWindowViewModel = model; // This might be better placed at the top of the constructor, but that assumes model has 'no' dependencies !!
            ProcessController.SetRegistryLocation(Constants.RegistryParams.ExperienceRegistryKey);

            // Do the stuff that XAML normally does.

            InitializeComponent();

            this.container = container;
            this.eventAggregator = eventAggregator;

            // Save services for our own use.
            this.sessionService = sessionService;
            this.collabService = collabService;
            this.contactService = contactService;
            this.loginService = flareLoginService;
            this.loggerService = flareLoggerService;
            this.sparkService = sparkService;
            this.configService = configService;
            this.videoService = videoService;
            new VideoErrorHandlerImpl(videoService); // This ISNT redundant, it has a constructor and is used.
            this.presenceService = presenceService;
            this.callHistoryService = callHistory;
            this.instantMessageService = instantMessageService;
            this.adapterService = adapterService;
            this.uriHandler = uriHandler;


            // StartInitialization casts VoiceMailControl.Content back to IVoiceMailControl and
            // uses its Model, so the injected voice-mail control must be a VoiceMailControl or
            // that access fails on null.
            VolumeControl.Content = volumeControl as VolumeControl;
            VoiceMailControl.Content = voiceMailControl as VoiceMailControl;
            this.instantMessageWindowManager = instantMessageWindowManager;

            // Start the ball rolling.

            StartInitialization();
        }

        /// <summary>
        /// Method that intializes the DispatcherTimer that will be used to provide
        /// a delay on intializing the experience.
        /// </summary>
        private void InitializeStartupDelay()
        {
            // A DispatcherTimer raises Tick on this window's UI thread, so the tick handler can
            // touch controls directly.
            finishStartupTimer = new DispatcherTimer();
            finishStartupTimer.Tick += StartupDelayTimerTickEventHandler;
            // Milliseconds component only, e.g. 750 gives a 0.75 second interval.
            finishStartupTimer.Interval = new TimeSpan(0, 0, 0, 0, initializationPause);
        }

        /// <summary>
        /// Even Handler for the PreseceButton's Trigger Display Settings and Show LoginDropDown Event.
        /// </summary>
        private void PresenceButton_OnTriggerDisplaySettingsAndShowLoginDropDown(object sender, EventArgs e)
        {
            // Does nothing while the settings window is already shown.
            if (SettingsWindow.IsVisible != true)
            {
                switch (loginService.CurrentState)
                {
                    // The settings window appears here only once the configuration service reports
                    // Configured; the drop-down is always closed.
                    case LoginState.LoginSettings:
                        {
                            DisplaySettingsWindow(configService.CurrentState == ConfigServiceState.Configured);
                            SetLoginDropDownState(LoginDropDownState.ShowNone);
                            break;
                        }
                    case LoginState.Login:
                        {
                            if (configService.CurrentState == ConfigServiceState.Configured)
                            {
                                DisplaySettingsWindow(true);
                                SetLoginDropDownState(LoginDropDownState.ShowNone);
                            }
                            else
                            {
                                // Any configuration state other than Configured or
                                // NeedsConfiguration leaves both the settings window and the
                                // drop-down as they are.
                                if (configService.CurrentState == ConfigServiceState.NeedsConfiguration)
                                {
                                    DisplaySettingsWindow(false);

                                    // Toggles the drop-down: Hidden opens it, while Visible or
                                    // Collapsed closes it.
                                    LoginDropDownState showHideLogin = (LogInDropDown.Visibility == Visibility.Hidden) ? LoginDropDownState.ShowLogin : LoginDropDownState.ShowNone;
                                    SetLoginDropDownState(showHideLogin);
                                }
                            }

                            // The error flag follows the network monitor in every Login sub-case,
                            // even when the drop-down was closed above.
                            if (networkMonitor.IsSignalingServerDown || networkMonitor.IsNetworkDown)
                            {
                                logInDropDownViewModel.ShowLoginError = true;
                            }
                            else
                            {
                                logInDropDownViewModel.ShowLoginError = false;
                            }


                            break;
                        }
                    case LoginState.LoggedIn:
                        {
                            DisplaySettingsWindow(false);
                            // Acts as a toggle: a visible, closed presence drop-down is opened
                            // with ShowLogout, while an open or hidden one leads to ShowNone,
                            // which sets IsOpen to false.
                            LoginDropDownState showHideLogout = (((PresenceDropDown.Visibility != Visibility.Hidden) &&
                                                                  (PresenceDropDown.Visibility != Visibility.Collapsed) &&
                                                                  (PresenceDropDown.IsOpen == false))) ? LoginDropDownState.ShowLogout : LoginDropDownState.ShowNone;
                            SetLoginDropDownState(showHideLogout);
                            break;
                        }
                    default:
                        // States such as ResumeLogin, LoggingOut and Logout are only logged; the
                        // button press has no effect then.
                        loggerService.Write(TraceEventType.Information, "Unhandled state of: " + loginService.CurrentState + " when releasing the Presence button");
                        break;
                }
            }
        }

        /// <summary>
        /// Initializes events for child controls.
        /// </summary>
        private void InitializeChildEvents()
        {
            PresenceButton.OnTriggerDisplaySettingsAndShowLoginDropDown += PresenceButton_OnTriggerDisplaySettingsAndShowLoginDropDown;
        }

        /// <summary>
        /// Initiate the start of all services and applications. This is called after the constructor has
        /// completed and we are safe to start reference IoC instances (which must be done after Unity has 
        /// been configured) and after the window has been rendered (so we know the final size of things).
        /// </summary>
        private void StartInitialization()
        {
            // One view model backs both the login and presence drop-downs and the presence button,
            // so login errors and actions are shared among them.
            logInDropDownViewModel = new LogInDropDownViewModel(loginService, loggerService, configService);
            logInDropDownViewModel.PresenceViewModel = PresenceButton.ViewModel;

            LogInDropDown.DataContext = logInDropDownViewModel;
            PresenceDropDown.DataContext = logInDropDownViewModel;
            PresenceButton.ViewModel.ConfigService = configService;

            // The monitor receives this window and the drop-down view model; its IsNetworkDown and
            // IsSignalingServerDown flags decide the login drop-down variant.
            networkMonitor = new NetworkMonitor(this, loggerService, loginService, logInDropDownViewModel, sessionService);

            InitializeChildEvents();

            splashScreen = new SplashScreen();
            splashScreen.Show();

            // The timer is only prepared here; CompleteInitialization starts it.
            InitializeStartupDelay();

            // Flare should t be started in versions that we've know are not compatible with FDA
            versionChecker = new VersionChecker(loggerService, configService);
            // The version checker is kept in a field because CompleteInitialization later compares
            // versions and may shut down on expiry.
            versionChecker.CheckOSVersion();

            PresenceButton.ViewModel.PresenceService = presenceService;

            PresenceButton.ViewModel.LoggerService = loggerService;
            PresenceButton.ViewModel.AdapterService = adapterService;

            PresenceButton.ViewModel.LoginDropDownViewModel = logInDropDownViewModel;
            ((IVoiceMailControl)VoiceMailControl.Content).Model.AdapterService = this.adapterService;

            // Handlers are attached before sparkService.Start at the end of this method, so the
            // first status changes, including Started that shows the window, reach them.
            sparkService.StatusChanged += sparkService_StatusChanged;
            loginService.LoginStatusChanged += loginService_LoginStatusChanged;
            loginService.MultipleContactsRegistered += loginService_MultipleContactsRegistered;

            SettingsWindow.Setup(loginService, configService, sessionService, loggerService, videoService);

            // The panel comes from the Unity container but takes its data context from the
            // window's view model, and receives this window as IEmailSender for SendEmailMessage.
            SpotlightPanel = container.Resolve<SpotlightRootPanel>();
            SpotlightPanel.RootPanelDataContext = MainWindowViewModel.SpotlightRootPanel;
            SpotlightPanel.EmailSender = this;

            // Placed in column 0 spanning three columns of GridSpotlight.
            Grid.SetColumn(SpotlightPanel, 0);
            Grid.SetColumnSpan(SpotlightPanel, 3);
            GridSpotlight.Children.Add(SpotlightPanel);

            // join/decline WebCollab invintation are processed in MainWindow
            SpotlightPanel.OnShowWebCollabInviteEvent += ShowWebCollabInviteEventHandler;
            SpotlightPanel.OnHideWebCollabInviteEvent += HideWebCollabInviteEventHandler;

            // The view model raises these actions; the handlers below read the password box, close
            // the drop-down or guard logout against active calls.
            logInDropDownViewModel.LoginAction += LogInDropDownViewModel_LoginAction;
            logInDropDownViewModel.DismissLoginAction += LogInDropDownViewModel_DismissLoginAction;
            logInDropDownViewModel.LogoutAction += LogInDropDownViewModel_LogoutAction;
            logInDropDownViewModel.DismissLogoutAction += LogInDropDownViewModel_DismissLogoutAction;

            // Started last because its status events drive the rest of startup, starting with
            // showing this window.
            sparkService.Start();
        }

        /// <summary>
        /// Called from the login status handler whenever the previous state was Logout; the timer
        /// is started before the version check, so the tick is scheduled even if the version has
        /// expired and Shutdown runs.
        /// </summary>
        private void CompleteInitialization()
        {
            Activate();
            finishStartupTimer.Start();

            // Compare with the latest Version.
            versionChecker.CompareWithLatestVersion();
            if (versionChecker.VersionHasExpired())
            {
                Shutdown();
            }
        }

        /// <summary>
        /// Stopping first makes the timer fire once; without it the login drop-down, contacts
        /// service start and URI subscription would repeat every 750 ms.
        /// </summary>
        void StartupDelayTimerTickEventHandler(object sender, EventArgs e)
        {
            finishStartupTimer.Stop();

            // A missing setting gives null, which Convert.ToBoolean turns into false, so grid
            // lines are off by default.
            if (Convert.ToBoolean(ConfigurationManager.AppSettings["MainWindowGrid"]))
            {
                gridController = new MainWindowGridController(RootCanvas.Width, RootCanvas.Height);
                gridController.ShowGridLines(RootCanvas);
            }

            //
            // Spotlight count down is shown if there's no other sessions are going on
            //
            SpotlightPanel.AddSpotlightInPosition(SpotlightPositionEnum.CountDown, null);

            // During startup we show the login or settings window. 
            if (loginService.CurrentState == LoginState.Login)
            {
                SetLoginDropDownState(LoginDropDownState.ShowLogin);
            }
            else
            {
                DisplaySettingsWindow(true);
            }

            // Starts the contacts service obtained from the service locator rather than the
            // contactService field.
            ServiceLocator.Current.GetInstance<IAggregatedContactsService>().Start();
            // Confirmed call and video links are placed by the call area.
            uriHandler.CallRequestFromURI += SpotlightPanel.RootPanelDataContext.CallRequestFromURIEventHandler;
            // The subscription comes before Start so a call request handled at start is routed to
            // the spotlight root panel's handler.
            uriHandler.Start();
        }

        /// <summary>
        /// Shutdown runs in two passes when logged in: the first starts the logout and returns, and
        /// the Login state handler calls it again once the logout has finished, which then takes
        /// the closing branch.
        /// </summary>
        private void Shutdown()
        {
            // States not listed, such as LoggingOut, leave isShutdownPendingLogoff unchanged.
            switch (loginService.CurrentState)
            {
                // The ResumeLogin and LoggedIn states requires additional action to exit
                case LoginState.ResumeLogin:
                case LoginState.LoggedIn:
                    isShutdownPendingLogoff = true;
                    loginService.StartLogout();
                    break;
                // For the other cases, Flare can be closed
                case LoginState.Logout:
                case LoginState.Login:
                case LoginState.LoginSettings:
                    isShutdownPendingLogoff = false;
                    break;
            }

            // Closing path: show the shutdown screen, stop the URI handler and stop the spark
            // service, whose Terminated status later closes the shutdown screen and this window.
            if (!isShutdownPendingLogoff)
            {
                // No calls, so effectively we shutdown immediately.
                // In this case main window not yet visible. No need to reference it
                if (loginService.CurrentState == LoginState.Logout)
                    ShowShutdownMessage();
                else
                {
                    // Make this window the shutdown screen's owner and set its height
                    ShowShutdownMessage(this);
                    // The main window is hidden so only the shutdown screen, which it owns, stays
                    // visible until Terminated arrives.
                    Visibility = System.Windows.Visibility.Hidden;
                }

                uriHandler.ShutDown();
                sparkService.Stop();
            }
        }

        private void ShowShutdownMessage()
        {
            // Pass null since no owner is set
            ShowShutdownMessage(null);
        }

        /// <summary>
        /// The argument is only tested for null; any non-null value makes this window the owner,
        /// otherwise the screen is centred without an owner.
        /// </summary>
        private void ShowShutdownMessage(Window owner)
        {
            shutdownScreen = new ShutdownScreen();

            if (owner != null)
                shutdownScreen.Owner = this;
            else
                // Since no owner is set, center window on scree
                shutdownScreen.WindowStartupLocation = WindowStartupLocation.CenterScreen;

            shutdownScreen.Show();

        }

        /// <summary>
        /// Asks whether to proceed despite active calls; the wording is for exiting when
        /// isShutdownPendingLogoff is set and for logging out otherwise.
        /// </summary>
        private void ShowActiveCallMessage()
        {
            bool? isOkToProceed;
            CustomControlsMessageBox messageBox;

            messageBox = new CustomControls.FlareMessageBox();
            messageBox.MessageButtonStyle = CustomControls.FlareMessageBoxButtonStyle.OkCancel;

            messageBox.Owner = this;
            messageBox.SubjectText = String.Empty;
            messageBox.SubjectBodyText = String.Empty;
            if (isShutdownPendingLogoff)
            {
                messageBox.MessageBody = MainFlareView.Properties.Resources.Modal_ActiveCall_Message_ExitWithActiveCalls;
                messageBox.MessageOkButtonText = MainFlareView.Properties.Resources.ButtonText_Exit;
            }
            else
            {
                messageBox.MessageBody = MainFlareView.Properties.Resources.Modal_ActiveCall_Message_LogoutWithActiveCalls;
                messageBox.MessageOkButtonText = MainFlareView.Properties.Resources.ButtonText_Logout;
            }

            // ShowDialog blocks until the dialog closes; a null or false result counts as cancel.
            isOkToProceed = messageBox.ShowDialog();
            if (isOkToProceed.HasValue && isOkToProceed.Value)
            {
                // Call this directly instead of calling Shutdown() directly to force a clean logout.
                loginService.StartLogout(true);
            }
            else
            {
                // Clearing the flag tells Window_Closing that the exit was cancelled, and it then
                // resets windowClosingCallbackAlreadyReceived so the next close is not taken as a
                // repeat.
                isShutdownPendingLogoff = false;
                PresenceDropDown.Visibility = System.Windows.Visibility.Hidden;
                // Restores and activates the window so the user is returned to it after declining.
                if (WindowState == WindowState.Minimized)
                {
                    WindowState = WindowState.Normal;
                }
                Activate();
            }
        }

        private void ShowMultipleLoginMessage()
        {
            string messageBoxMessage = string.Empty;
            // The message text depends on whether a session (call) is active at the moment of the
            // notification.
            if (sessionService.HasActiveSession())
            {
                messageBoxMessage = MainFlareView.Properties.Resources.Message_MultipleLoginsWithActiveCalls;
            }
            else
            {
                messageBoxMessage = MainFlareView.Properties.Resources.Message_MultipleLogins;
            }

            if (isShowMultipleLoginMessageDisplayed)
            {
                loggerService.Write(System.Diagnostics.TraceEventType.Information, "Discarding subsequent ShowMultipleLoginMessage notification");
            }
            else
            {
                // Use isShowMultipleLoginMessageDisplayed to avoid calling ShowDialog()
                // twice, particularly in the case where user logged in from one device
                // to which Flare is already registered and user logged in from another
                // device to which Flare is not registered.
                isShowMultipleLoginMessageDisplayed = true;
                CustomControlsMessageBox.DisplayMessage(messageBoxMessage);
                // Cleared after the dialog returns, so a later notification is shown again.
                isShowMultipleLoginMessageDisplayed = false;
            }
        }

        /// <summary>
        /// CommandParameter must be a Window, otherwise the cast throws InvalidCastException.
        /// </summary>
        private void CloseWindowExecutedEventHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // Closes the current window configured as the value of the CommandParameter
            Microsoft.Windows.Shell.SystemCommands.CloseWindow((Window)e.Parameter);
        }

        private void MinimizeWindowExecutedEventHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // Minimizes the current window configured as the value of the CommandParameter
            Microsoft.Windows.Shell.SystemCommands.MinimizeWindow((Window)e.Parameter);
        }

        #region MainWindow Methods

        /// <summary>
        /// Runs when the window is first shown, which happens when the spark service reports
        /// Started, so configuration and video start only after that.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Now that the Main UI thread is active we can start the configuration controller running.

            configService.Start(ServiceLocator.Current.GetInstance<IApplicationSettings>().GetTwoLetterISOLanguageName());    // It's first job is to gather the basic configuration parameters.
            InitializeVideoSubsystem();
            // ModuleName and ModuleType carry the same string, since Type.ToString of a
            // non-generic class returns its full name.
            ExtendedModuleInfo extendedModuleInfo = new ExtendedModuleInfo()
            {
                ModuleInfo = new Microsoft.Practices.Prism.Modularity.ModuleInfo()
                {
                    ModuleName = this.GetType().FullName,
                    ModuleType = this.GetType().ToString()
                }
            };

            eventAggregator.GetEvent<MainWindowLoadedEvent>().Publish(extendedModuleInfo);
        }

        /// <summary>
        /// Close requests end in one of three ways: an immediate process kill, a cancelled close
        /// that starts the shutdown sequence, or a normal close when the spark service is not
        /// running.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            loggerService.Write(TraceEventType.Information, "Received window closing callback");

            // Killing Flare process if we've received WindowClosing callback twice or
            // if current login state is LoginState.ResumeLogin or LoginState.LoggingOut
            if (windowClosingCallbackAlreadyReceived ||
                loginService.CurrentState == LoginState.ResumeLogin ||
                loginService.CurrentState == LoginState.LoggingOut)
            {
                loggerService.Write(TraceEventType.Warning, "Killing flare process. login state=" + loginService.CurrentState);
                Process.GetCurrentProcess().Kill();
            }

            // Marks the first callback so the next one, from the Terminated handler or the user,
            // takes the kill branch above.
            windowClosingCallbackAlreadyReceived = true;

            // If we are not already shutting down, tell the services to what's going on.
            if (sparkService.CurrentState == SparkState.Started || sparkService.CurrentState == SparkState.Connecting || sparkService.CurrentState == SparkState.Connected)
            {
                // The close is cancelled so the window stays alive until logout and spark shutdown
                // finish; in any other spark state the close proceeds.
                e.Cancel = true;

                if (sessionService.HasActiveSession())
                {
                    // Set before the dialog so it shows the exit wording rather than the logout
                    // wording.
                    isShutdownPendingLogoff = true;
                    ShowActiveCallMessage();
                    // The dialog cleared the flag when the user declined, so the first-callback
                    // mark is removed and the window remains usable.
                    if (!isShutdownPendingLogoff)
                    {
                        windowClosingCallbackAlreadyReceived = false;
                    }
                }
                else
                {
                    Shutdown();
                }
            }
        }

        /// <summary>
        /// Do all of the video subsystem's initialization.
        /// </summary>
        private void InitializeVideoSubsystem()
        {
            // Needs SettingsWindow from InitializeComponent, since the video settings view model
            // is attached to its video settings control.
            mediaWindowManager = new Flare.Views.VideoView.MediaWindowManager(videoService, collabService, loggerService, this, sessionService, configService, eventAggregator);
            VideoSettings settingsVideo = this.SettingsWindow.SettingsVideoProperty;
            
            //New VideoSettingsViewModel
            this.videoSettingsViewModel = new VideoSettingsViewModel(settingsVideo, this.videoService, this.loggerService, this.eventAggregator, this.mediaWindowManager);
            settingsVideo.ViewModel = this.videoSettingsViewModel;
        }

        /// <summary>
        /// This is where we grab the various services out of Unity which need to be late bound.
        /// </summary>
        [InjectionMethod]
        public void Reconfigure(IAggregatedContactsService contactService, IInstantMessageService instantMessageService)
        {
            this.instantMessageService = instantMessageService;
            this.contactService = contactService;
        }

        /// <summary>
        /// Event handler for the settings button.
        /// </summary>
        private void settingsButton_Click(object sender, RoutedEventArgs e)
        {
            if (SettingsWindow.IsVisible != true)
            {
                DisplaySettingsWindow(true);

                // When repeatable settings event is received and settings window isn't visible make sure
                // that the login drop down window isn't popped up together with settings window
                if (loginService.CurrentState.Equals(LoginState.LoggedIn) ||
                    loginService.CurrentState.Equals(LoginState.LoginSettings) ||
                    loginService.CurrentState.Equals(LoginState.Login))
                {
                    SetLoginDropDownState(LoginDropDownState.ShowNone);
                }
            }
        }

        #endregion

        #region Events and their event handlers

        void LogInDropDownViewModel_LoginAction(object source)
        {
            // The password is read from the password box when the action fires and handed to the
            // view model.
            logInDropDownViewModel.Login(LogInDropDown.TextBoxPassword.Password);
        }

        void LogInDropDownViewModel_DismissLoginAction(object source)
        {
            SetLoginDropDownState(LoginDropDownState.ShowNone);
        }

        void LogInDropDownViewModel_LogoutAction(object source)
        {
            // With an active call the confirmation dialog shows the logout wording, since
            // isShutdownPendingLogoff is false here, and OK starts the logout.
            if (sessionService.HasActiveSession())
            {
                ShowActiveCallMessage();
            }
            else
            {
                logInDropDownViewModel.Logout();
            }
        }

        void LogInDropDownViewModel_DismissLogoutAction(object source)
        {
            SetLoginDropDownState(LoginDropDownState.ShowNone);
        }

        private void loginService_MultipleContactsRegistered(object source, EventArgs e)
        {
            ShowMultipleLoginMessage();
        }

        /// <summary>
        /// Main driver of the UI after login changes: it adjusts the presence button and progress
        /// grid per state, reacts to a registration error, and finishes startup on the first change
        /// away from Logout.
        /// </summary>
        private void loginService_LoginStatusChanged(object source, LoginStatusEventArgs e)
        {
            // Make sure no one has a problem with us touching UI stuff.
            if (!this.CheckAccess())
            {
                // Re-posts the same handler with the same arguments to the UI thread, so the else
                // branch always runs there.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler<LoginStatusEventArgs>(loginService_LoginStatusChanged),
                    source, e);
            }
            else
            {
                switch (e.CurrentState)
                {
                    case LoginState.Login:
                        // The change from Logout to Login at startup is skipped here; the
                        // drop-down is then shown later by the startup timer tick instead.
                        if (e.PreviousState != LoginState.Logout)
                        {
                            GridInProgress.Visibility = Visibility.Hidden;
                            PresenceButton.Visibility = Visibility.Visible;
                            SetLoginDropDownState(LoginDropDownState.ShowLogin);
                            // Second pass of a pending exit: the logout has completed, so Shutdown
                            // now closes.
                            if (isShutdownPendingLogoff)
                            {
                                Shutdown();
                            }
                        }

                        break;

                    case LoginState.LoggedIn:

                        GridInProgress.Visibility = Visibility.Hidden;

                        //if Logged in then readback the last status from services

                        if (e.PreviousState != LoginState.LoggingOut)
                        {
                            PresenceButton.SetPresenceStateOnLogin(logInDropDownViewModel.Extension);
                        }

                        PresenceButton.Visibility = Visibility.Visible;
                        SetLoginDropDownState(LoginDropDownState.ShowNone);
                        break;

                    // Login and logout progress share GridInProgress; only the text block shown
                    // differs.
                    case LoginState.ResumeLogin:
                        PresenceButton.Visibility = Visibility.Hidden;
                        TextBlockLoginInProgress.Visibility = Visibility.Visible;
                        TextBlockLogoutInProgress.Visibility = Visibility.Hidden;
                        GridInProgress.Visibility = Visibility.Visible;
                        break;

                    case LoginState.LoggingOut:
                        PresenceButton.Visibility = Visibility.Hidden;
                        TextBlockLoginInProgress.Visibility = Visibility.Hidden;
                        TextBlockLogoutInProgress.Visibility = Visibility.Visible;
                        GridInProgress.Visibility = Visibility.Visible;
                        break;

                    case LoginState.LoginSettings:

                        GridInProgress.Visibility = Visibility.Hidden;

                        // As a precaution clear the saved status whenever moving to login settings.  
                        // For normal case the presence would be updated when moving to LoggedIn state.
                        PresenceButton.SetPresenceStateOnLogout();

                        PresenceButton.Visibility = Visibility.Visible;
                        break;

                    default:
                        loggerService.Write(TraceEventType.Information, "Login state change in MainWindow, Was: " + e.PreviousState + ", New: " + e.CurrentState);
                        break;
                }

                if (e.HasError)
                {
                    switch (e.Error)
                    {
                        // Only a device registration error with the multiple-call-not-allowed code
                        // brings up the active-call dialog; other errors are not handled here.
                        case LoginError.DeviceRegError:
                            {
                                if (e.DetailedError == SparkManager.ReturnCode.CCEC_Multiple_Call_Not_Allowed)
                                {
                                    ShowActiveCallMessage();
                                }

                                break;
                            }
                        
                    }
                }

                // Once we are finished initializing, we can start responding to events.

                if (e.PreviousState == LoginState.Logout)
                {
                    CompleteInitialization();
                }
            }
        }

        private void sparkService_StatusChanged(object source, SparkStatusEventArgs e)
        {
            // Make sure no one has a problem with us touching UI stuff.
            if (!this.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler<SparkStatusEventArgs>(sparkService_StatusChanged),
                    source, e);
            }
            else
            {
                // A critical error shows its message and closes the window, so the state switch is
                // skipped.
                bool displayedCriticalErrorMessage = ProcessCriticalSparkServiceError(e);
                if (displayedCriticalErrorMessage)
                {
                    return;
                }

                switch (e.CurrentState)
                {
                    case SparkState.Started:
                        // The splash screen is replaced by this window; showing it raises Loaded,
                        // which starts configuration.
                        splashScreen.Close();
                        this.Show();
                        break;

                    case SparkState.Terminated:
                        loggerService.Write(TraceEventType.Information, "The spark engine has terminated.  Now terminate the Flare UI client.");
                        // The shutdown screen was opened by ShowShutdownMessage before
                        // sparkService.Stop, which leads to this state.
                        shutdownScreen.Close();

                        this.Close();
                        break;

                    case SparkState.InitializingSpark:
                        // No action needed
                        break;

                    case SparkState.InitializingMediaEngine:
                        // No action needed
                        break;

                    case SparkState.Stopping:
                        // No action needed
                        break;

                    default:
                        // No action needed
                        break;


                }
            }
        }
        /// <summary>
        /// Returns true when the error is critical, after showing its message and closing the
        /// window; None and unlisted errors return false and change nothing.
        /// </summary>
        private bool ProcessCriticalSparkServiceError(SparkStatusEventArgs statusEvent)
        {
            // Error code which needs to be reported back to customers should be added to this
            // specifc error case.
            string messageKey = string.Empty;

            switch (statusEvent.Error)
            {
                case SparkServiceError.OneXPFailedPortAlreadyInUse:
                    messageKey = MainFlareView.Properties.Resources.Message_SparkLaunchFailedOneXRunning;
                    break; ;
                case SparkServiceError.TimedOut:
                case SparkServiceError.ClosingDown:
                case SparkServiceError.SparkManagerFailure:
                    messageKey = MainFlareView.Properties.Resources.Message_SparkLaunchFailed;
                    break;
                case SparkServiceError.ConnectionLostWithSpark:
                    messageKey = MainFlareView.Properties.Resources.Message_SparkConnectionLost;
                    break;
                case SparkServiceError.None:
                default:
                    return false;
            }

            // Notify the user that we have hit a critical error and shutdown.
            loggerService.Write(TraceEventType.Critical, "A critical error occurred in SparkService (error='{0}'). Notify user and shutdown Flare.", statusEvent.Error);

            // A previous state of Started, Connecting or Connected means the error came while
            // running; any other previous state is treated as a startup failure.
            if (statusEvent.PreviousState == SparkState.Started || statusEvent.PreviousState == SparkState.Connecting || statusEvent.PreviousState == SparkState.Connected)
            {
                // This is a runtime error, display the notification in modal window
                CustomControlsMessageBox.DisplayMessage(messageKey);
            }
            else
            {
                // For the startup errors the message will be dispalyed in modal dialog
                // with splash screen as a parent
                CustomControlsMessageBox.DisplayMessage(messageKey, splashScreen);
                // The splash is closed after the dialog, which uses it as owner, has been
                // dismissed.
                splashScreen.Close();
            }
            // Close Flare
            Close();

            return true;
        }

        #endregion

        private void DisplaySettingsWindow(bool display)
        {
            SettingsWindow.Display(display);
        }

        #region SetLoginDropDownState
        /// <summary>
        /// Drop-down layouts; the two unavailable variants are only reached through
        /// UpdateStateIfConnectionLost.
        /// </summary>
        public enum LoginDropDownState
        {
            ShowNone,
            ShowLogin,
            ShowLoginNetworkUnavailable,
            ShowLoginServerUnavailable,
            ShowLogout
        };

        /// <summary>
        /// A ShowLogin request is first replaced by a network or server unavailable variant when
        /// the network monitor reports a problem, so callers need not check connectivity.
        /// </summary>
        public void SetLoginDropDownState(LoginDropDownState state)
        {
            state = UpdateStateIfConnectionLost(state);

            switch (state)
            {
                // ShowNone and ShowLogout both slide up and hide the login drop-down; they differ
                // only in whether the presence drop-down opens.
                case LoginDropDownState.ShowNone:
                    LogInDropDown.SlideEffect(LogInDropDown.DropDownSlidingState.Up);
                    LogInDropDown.ButtonLogin.IsDefault = false;
                    LogInDropDown.Visibility = Visibility.Hidden;
                    PresenceDropDown.IsOpen = false;
                    break;
                case LoginDropDownState.ShowLogin:
                    LogInDropDown.SlideEffect(LogInDropDown.DropDownSlidingState.Down);
                    // The password box is cleared each time the login drop-down opens.
                    LogInDropDown.TextBoxPassword.Clear();
                    LogInDropDown.UpdateLogInFieldFocus();  // We always need to set focus, because the default isn't be OOTB !!
                    LogInDropDown.Visibility = Visibility.Visible;
                    PresenceDropDown.IsOpen = false;
                    break;
                case LoginDropDownState.ShowLoginNetworkUnavailable:
                    logInDropDownViewModel.LoginErrorMessage = MainFlareView.Properties.Resources.Message_NetworkUnavailableStatus;
                    logInDropDownViewModel.ShowLoginError = true;
                    // Login is disabled and the error text set, so the drop-down explains why
                    // login cannot proceed.
                    logInDropDownViewModel.IsLoginAllowed = false;
                    LogInDropDown.SlideEffect(LogInDropDown.DropDownSlidingState.Down);
                    LogInDropDown.TextBoxPassword.Clear();
                    LogInDropDown.UpdateLogInFieldFocus();
                    LogInDropDown.Visibility = Visibility.Visible;
                    PresenceDropDown.IsOpen = false;
                    break;
                case LoginDropDownState.ShowLoginServerUnavailable:
                    logInDropDownViewModel.LoginErrorMessage = MainFlareView.Properties.Resources.Message_ServerUnavailableStatus;
                    logInDropDownViewModel.ShowLoginError = true;
                    logInDropDownViewModel.IsLoginAllowed = false;
                    LogInDropDown.SlideEffect(LogInDropDown.DropDownSlidingState.Down);
                    LogInDropDown.TextBoxPassword.Clear();
                    LogInDropDown.UpdateLogInFieldFocus();
                    LogInDropDown.Visibility = Visibility.Visible;
                    PresenceDropDown.IsOpen = false;
                    break;
                case LoginDropDownState.ShowLogout:
                    LogInDropDown.SlideEffect(LogInDropDown.DropDownSlidingState.Up);
                    LogInDropDown.ButtonLogin.IsDefault = false;
                    LogInDropDown.Visibility = Visibility.Hidden;
                    PresenceDropDown.IsOpen = true;
                    break;
            }
        }

        /// <summary>
        /// Only ShowLogin is rewritten and network failure wins: with both network and server down
        /// the result is ShowLoginNetworkUnavailable.
        /// </summary>
        private LoginDropDownState UpdateStateIfConnectionLost(LoginDropDownState stateToSet)
        {
            if (stateToSet == LoginDropDownState.ShowLogin)
            {
                if (networkMonitor.IsNetworkDown)
                {
                    stateToSet = LoginDropDownState.ShowLoginNetworkUnavailable;
                }
                else if (networkMonitor.IsSignalingServerDown)
                {
                    stateToSet = LoginDropDownState.ShowLoginServerUnavailable;
                }
            }

            return stateToSet;
        }
        #endregion


        #region MainWindowViewModel Dependency Hookup

        /// <summary>
        /// The getter reads DataContext each time and caches it in the field; a DataContext of
        /// another type makes the cast throw. The setter writes only DataContext.
        /// </summary>
        public IMainWindowViewModel MainWindowViewModel
        {
            get
            {
                mainWindowViewModel = (IMainWindowViewModel)this.DataContext;
                return mainWindowViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }

        #endregion

        #region Web Collab Api's
        /// <summary>
        /// The Join button passes true to the spotlight panel's callback and any other button
        /// passes false.
        /// </summary>
        public void ShowWebCollabInviteEventHandler(Spotlight slSession, IConferenceParticipant moderator, Action<bool> callback)
        {
            webCollabInvite.ClickHandler = (button)=>callback(button == WebCollaborationInvite.ButtonType.Join);
            webCollabInvite.ShowInviteForParticipant(moderator);
        }

        public void HideWebCollabInviteEventHandler()
        {
            webCollabInvite.Hide();
        }
        #endregion

        #region IEmailSender Members

        /// <summary>
        /// A failure to launch the email client is shown to the user and logged; the exception does
        /// not propagate to the spotlight panel.
        /// </summary>
        public void SendEmailMessage(string address)
        {
            try
            {                
                EmailMessage.Launch(address);
            }
            catch (Exception exception)
            {
                CustomControlsMessageBox.DisplayMessage(MainFlareView.Properties.Resources.Error_UnableToLaunchEmailClient);
                loggerService.Write(TraceEventType.Error, exception, MainFlareView.Properties.Resources.Error_UnableToLaunchEmailClient);
            }
        }

        #endregion
    }
}
