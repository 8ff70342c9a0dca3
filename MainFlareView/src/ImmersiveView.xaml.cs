/*
 * Hosts the full-canvas call area and runs the client's startup and shutdown sequence. Unity calls
 * Initialize after construction; it wires the spotlight panel, subscribes to spark and login
 * status, starts the spark engine and registers the global window commands. The first login-state
 * change out of Loading checks the version and arms a short timer. That timer's tick shows the
 * countdown spotlight, starts contacts and brings up the URI handler. Spark status drives the
 * shell: Connected shows it and Down closes it. Window close and session-end requests are
 * cancelled and routed through Shutdown, which may first wait for a logout, with a 20-second timer
 * that kills the process if the sequence stalls.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Flare.LoginService.Interfaces;
using DalteRix.Modules.Views.Common.Api;
using Flare.PresenceService.Interfaces;
using Flare.LoginService.Enums;
using Flare.LoginService.CustomEventArgs;
using Flare.SparkService.Interfaces;
using Flare.SparkService.Enums;
using Galdevia.UCA.Logger;
using Flare.SparkService.CustomEventArgs;
using Flare.ConfigurationService.Interfaces;
using Flare.VideoService.Interfaces;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;
using System.Diagnostics;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel;
using Flare.CallHistoryService.Interfaces;
using Flare.SessionService.Interfaces;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.Framework.Utility;
using Flare.InstantMessage.Interfaces;
using Microsoft.Practices.ServiceLocation;
using DalteRix.Modules.Views.Common.Utilities;
using DalteRix.Modules.Views.Common.Events;
using DalteRix.Modules.Common.Events;
using DalteRix.Modules.Management.VersionChecker;
using Flare.Views.VideoView;
using Flare.Views.VideoView.View;
using DalteRix.Modules.Views.Common.Commands;
using Flare.OnexPService.Interfaces;
using DalteRix.Modules.WidgetModules.DialogWidget;
using DalteRix.Client.Library.Enumerations;
using DalteRix.Modules.Management.UriConfigurator;
using SpotlightView;
using SpotlightView.CustomControl;
using SpotlightView.ViewModels;
using Flare.Framework.Enums;
using MainFlareView.CustomControl;

namespace MainFlareView
{
    /// <summary>
    /// This control is Immersive View's shell which hosts the whole application.
    /// Immersive View doesn't have Main Menu and dashboard, it just a main view
    /// with UI that occupies whole canvas. It's responsible for the app shutdown procedure
    /// and other view-related functionality.
    /// </summary>
    public partial class ImmersiveView : UserControl, ICompositeView
    {
        /// <summary>
        /// After receiving service events, delay is added to make sure that the View has finished updating its status
        /// </summary>
        private const Int32 initializationPause = 750;
        /// <summary>
        /// Seconds from the first Shutdown or forced logout until ShutdownTimerEventHandler kills
        /// the process, whatever stage the logout or engine stop has reached.
        /// </summary>
        private const Int32 shutdownIntervalInSeconds = 20;
        /// <summary>
        /// Executable name registered with the install path when the URI handler registration does
        /// not match the current install path.
        /// </summary>
        private const string ApplicationExecutableName = "GaldeviaCommunicator.exe";

        /// <summary>
        /// Services handed in by Initialize; none is set before it runs, so every handler below
        /// depends on Unity having called it.
        /// </summary>
        private ISessionService sessionService;
        private ICollabService collabService;
        private IAggregatedContactsService contactService;
        private ILoginService loginService;
        private ILogger loggerService;
        private ISparkService sparkService;
        private IConfigurationService configService;
        private IVideoService videoService;
        private ICallHistoryService callHistoryService;
        private IInstantMessageService instantMessageService;
        private IPresenceService presenceService;
        private IAdapterService adapterService;
        /// <summary>
        /// Raises call requests and log messages; it is started only after the startup delay, and
        /// only if an install path could be read.
        /// </summary>
        private URIHandler uriHandler;
        /// <summary>
        /// The call area, resolved and inserted into GridSpotlight in Initialize; keyboard
        /// shortcuts and web collaboration invites act through it.
        /// </summary>
        private SpotlightRootPanel spotlightPanel;
        /// <summary>
        /// Held here so volume shortcuts step the same kind of model the volume control uses.
        /// </summary>
        private readonly MainFlareView.ViewModels.VolumeViewModel volumeModel = new MainFlareView.ViewModels.VolumeViewModel();
        private IUnityContainer container;
        private IEventAggregator eventAggregator;
        /// <summary>
        /// One-shot 750 ms timer armed by CompleteInitialization and stopped on its first tick.
        /// </summary>
        private DispatcherTimer finishStartupTimer;
        /// <summary>
        /// Created on first need by StartShutdownTimer and never reset, so the kill deadline counts
        /// from the first shutdown request.
        /// </summary>
        private DispatcherTimer shutdownTimer;
        /// <summary>
        /// Built on window load by InitializeVideoSubsystem.
        /// </summary>
        private MediaWindowManager mediaWindowManager;
        /// <summary>
        /// These event handles are fetched from the aggregator again each time they are published;
        /// the fields only hold the last one fetched.
        /// </summary>
        private ActivateShellRequestedEvent activateShellRequestedEvent;
        private ShowShellRequestedEvent showShellRequestedEvent;
        private ShutdownRequestedEvent shutdownRequestedEvent;
        private StartupScreenRequestedEvent startupScreenRequestedEvent;
        private ShutdownScreenRequestedEvent shutdownScreenRequestedEvent;
        private ShellActivatedEvent shellActivatedEvent;
        private ApplicationShuttingDownEvent applicationShuttingDownEvent;
        /// <summary>
        /// Kept as fields for as long as they are registered with the global composite commands.
        /// </summary>
        private DelegateCommand<CancelEventArgs> closeCommand;
        private DelegateCommand<SessionEndingCancelEventArgs> applicationSessionEndingCommand;
        private DelegateCommand<RoutedEventArgs> applicationWindowLoadedCommand;

        /// <summary>
        /// Set while shutdown waits for a logout to reach NotLoggedIn;
        /// LoginStatusChangedEventHandler then calls Shutdown again to finish.
        /// </summary>
        private bool isShutdownPendingLogoff = false;
        /// <summary>
        /// Resolved from the service locator at construction; CompleteInitialization asks it
        /// whether this build has expired.
        /// </summary>
        private readonly VersionChecker versionChecker = ServiceLocator.Current.GetInstance<VersionChecker>();

        // Get Dialog manager
        private readonly IDialogManager dialogManager = ServiceLocator.Current.GetInstance<IDialogManager>();

        // Make a pointer to the shell (MainWindow) which was created at application launch.
        // Note that this will not fail and should always be the view.
        private Window shell = System.Windows.Application.Current.MainWindow;

        /// <summary>
        /// Only builds the XAML tree; services arrive later through Initialize.
        /// </summary>
        public ImmersiveView()
        {
            InitializeComponent();
            
        }

        #region Service Init

        /// <summary>
        /// Initialize Import Services from Unity Container.
        /// </summary>
        [InjectionMethod]
        public void Initialize(ISessionService sessionService,
                               ICollabService collabService,
                               IAggregatedContactsService contactService,
                               ILoginService flareLoginService,
                               ILogger flareLoggerService,
                               ISparkService sparkService,
                               IConfigurationService configService,
                               IVideoService videoService,
                               IPresenceService presenceService,
                               ICallHistoryService callHistory,
                               IInstantMessageService instantMessageService,
                               IUnityContainer container,
                               IEventAggregator eventAggregator,
                               IAdapterService adapterService,
                               URIHandler uriHandler)
        {
            // Order below matters: the spotlight panel is built and hooked up before
            // StartInitialization starts the spark engine, and the global commands are registered
            // last.
            this.instantMessageService = instantMessageService;
            this.contactService = contactService;
            this.container = container;
            this.eventAggregator = eventAggregator;
            this.sessionService = sessionService;
            this.collabService = collabService;
            this.contactService = contactService;
            this.loginService = flareLoginService;
            this.loggerService = flareLoggerService;
            this.sparkService = sparkService;
            this.configService = configService;
            this.videoService = videoService;
            this.uriHandler = uriHandler;
            new VideoErrorHandlerImpl(videoService);
            this.presenceService = presenceService;
            this.callHistoryService = callHistory;
            this.instantMessageService = instantMessageService;
            this.adapterService = adapterService;
            // The call area is the spotlight root panel, set up as MainWindow sets it up; it subscribes to the
            // session service at once, so it is made before the engine starts.
            spotlightPanel = container.Resolve<SpotlightRootPanel>();
            // The view model gets the session service and the policy's application variant, then
            // the adapter and contacts services, before it becomes the panel's data context.
            var rootPanelViewModel = new SpotlightRootPanelViewModel(sessionService, container.Resolve<IFlarePolicy>().ApplicationVariant);
            rootPanelViewModel.AdapterService = adapterService;
            rootPanelViewModel.ContactsService = contactService;
            spotlightPanel.RootPanelDataContext = rootPanelViewModel;
            // Inserted at index 0 so the panel comes before any other GridSpotlight children in
            // drawing order.
            GridSpotlight.Children.Insert(0, spotlightPanel);
            // Confirmed call and video links (URIHandler, started in InitializeUriHandler) are placed by the call area.
            uriHandler.CallRequestFromURI += spotlightPanel.RootPanelDataContext.CallRequestFromURIEventHandler;

            // join/decline WebCollab invitation are processed here, as in MainWindow
            spotlightPanel.OnShowWebCollabInviteEvent += ShowWebCollabInviteEventHandler;
            spotlightPanel.OnHideWebCollabInviteEvent += HideWebCollabInviteEventHandler;

            // The shell publishes the keyboard shortcuts; the call area carries them out.
            eventAggregator.GetEvent<ApplicationKeyboardShortcutEnteredEvent>().Subscribe(KeyboardShortcutEnteredEventHandler, ThreadOption.UIThread, true);
            // The configuration migration step runs before the engine starts and before
            // configService.Start is called on window load.
            var configUpgradeUtility = new UpgradeMigrationConfig();
            configUpgradeUtility.MigrateConfigurationIfApplicable();

            // Starts the engine; from here on, spark and login status events may arrive.
            StartInitialization();
            // Both events are fetched once here; the shutting-down event is published at the start
            // of each Shutdown call.
            shellActivatedEvent = eventAggregator.GetEvent<ShellActivatedEvent>();
            applicationShuttingDownEvent = eventAggregator.GetEvent<ApplicationShuttingDownEvent>();
            // register Application Global Commands
            closeCommand = new DelegateCommand<System.ComponentModel.CancelEventArgs>(HandleApplicationClosingEvent,
                                                                                      CanHandleApplicationClosingEvent);
            // Each can-execute method here returns true, so this view never blocks the composite
            // command.
            GlobalCommands.ApplicationClosingCommand.RegisterCommand(closeCommand);
            applicationSessionEndingCommand = new DelegateCommand<SessionEndingCancelEventArgs>(HandleApplicationSessionEndingEvent,
                                                                                  CanHandleApplicationSessionEndingEvent);
            GlobalCommands.ApplicationSessionEndingCommand.RegisterCommand(applicationSessionEndingCommand);
            applicationWindowLoadedCommand = new DelegateCommand<RoutedEventArgs>(HandleInitializationTasks,
                                                                                  CanHandleInitializationTasks);
            GlobalCommands.ApplicationWindowLoadedCommand.RegisterCommand(applicationWindowLoadedCommand);
        }

        /// <summary>
        /// Only builds the timer; it runs once CompleteInitialization starts it.
        /// </summary>
        private void InitializeStartupDelay()
        {
            this.finishStartupTimer = new DispatcherTimer();
            this.finishStartupTimer.Tick += StartupDelayTimerTickEventHandler;
            // 750 ms, since the arguments are days, hours, minutes, seconds and milliseconds.
            this.finishStartupTimer.Interval = new TimeSpan(0, 0, 0, 0, initializationPause);
        }

        /// <summary>
        /// Shortcuts are set up and both status handlers subscribed before sparkService.Start, so
        /// an early status change reaches a handler.
        /// </summary>
        private void StartInitialization()
        {
            KeyboardShortcutsManager.Initialize();
            InitializeStartupDelay();
            this.sparkService.StatusChanged += SparkServiceStatusChangedEventHandler;
            this.loginService.LoginStatusChanged += LoginStatusChangedEventHandler;
            this.sparkService.Start();
        }

        /// <summary>
        /// Runs on every login-state change whose previous state was Loading.
        /// </summary>
        private void CompleteInitialization()
        {
            // The timer is started before the version check, so on an expired build Shutdown stops
            // it again, unless Shutdown is waiting for a logout.
            this.finishStartupTimer.Start();

            this.versionChecker.ValidateVersion();
            if (this.versionChecker.VersionHasExpired())
            {
                Shutdown();
            }
        }

        /// <summary>
        /// Stopped first so the tick runs once; then the countdown spotlight is placed, the
        /// contacts service is started and the URI handler is brought up, in that order.
        /// </summary>
        private void StartupDelayTimerTickEventHandler(object sender, EventArgs e)
        {
            finishStartupTimer.Stop();
            // Spotlight count down is shown if there's no other sessions are going on
            spotlightPanel.AddSpotlightInPosition(SpotlightPositionEnum.CountDown, null);
            // start AggregatedContactsService component
            ServiceLocator.Current.GetInstance<IAggregatedContactsService>().Start();
            // Finish URI Handler initialization
            InitializeUriHandler();
        }

        /// <summary>
        /// With an install path, the registry handler entries are rewritten if they point
        /// elsewhere, a configuration utility is created, log events are forwarded and the handler
        /// is started; without one, only an error is logged and the handler is not started.
        /// </summary>
        private void InitializeUriHandler()
        {
            string currentInstallPath = GetInstallPath();

            if (currentInstallPath != null)
            {
                bool registeredInstallPathIsCurrent = uriHandler.IsCurrentDalteRixURIHandler(currentInstallPath);
                if (!registeredInstallPathIsCurrent) // if the installpath is wrong, update it
                {
                    uriHandler.SetCurrentDalteRixURIHandler(currentInstallPath, ApplicationExecutableName);
                    uriHandler.SetCurrentDalteRixConfigURIHandler(currentInstallPath, ApplicationExecutableName);
                }
                // Create one instance of Uri Config Utility to register event handler
                UriConfigurationUtility uriConfigurator = new UriConfigurationUtility(configService, loginService, uriHandler, loggerService);

                // subscribe to URI Handler log events
                uriHandler.LogRequestFromURIHandler += HandleLogRequestFromUriHandler;

                // A missing or unparsable setting counts as false, so prompting stays on; for
                // example "True" or "true" suppresses prompting, while "yes" does not.
                bool suppressPromptingForMakeCall;
                if (!Boolean.TryParse(System.Configuration.ConfigurationManager.AppSettings["SuppressPromptingForURIMakeCall"], out suppressPromptingForMakeCall))
                    suppressPromptingForMakeCall = false;

                // start URI Handler
                uriHandler.Start(GetSupportedUriVerbs(), suppressPromptingForMakeCall);
            }
            else
            {
                loggerService.Write(TraceEventType.Error, "The application install path could not be read from the registry key.");
            }
        }

        /// <summary>
        /// Get install path from the registry.
        /// </summary>
        /// <returns>Returns installation path if successful, otherwise it returns null.</returns>
        private String GetInstallPath()
        {
            // Any failure turns into null for InitializeUriHandler to handle, including a null
            // value, which throws on ToString.
            try
            {
                var installPath = Win32Registry.GetLocalMachineData(@"SOFTWARE\Galdevia\Galdevia Communicator\Settings", "InstallPath");
                return installPath.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Each of four app settings adds its verb only when it is present and parses as true. For
        /// example, CallURIVerbSupported=true with VideoURIVerbSupported=false gives a list holding
        /// only Call, and with all four missing the handler gets an empty list.
        /// </summary>
        private IList<URIHandlerVerbType> GetSupportedUriVerbs()
        {
            bool isFeatureEnabled;
            var verbs = new List<URIHandlerVerbType>();

            // add aes://call
            if(Boolean.TryParse(System.Configuration.ConfigurationManager.AppSettings["CallURIVerbSupported"], out isFeatureEnabled) && isFeatureEnabled)
            {
                verbs.Add(URIHandlerVerbType.Call);
                isFeatureEnabled = false;
            }

            // add aes://video
            if (Boolean.TryParse(System.Configuration.ConfigurationManager.AppSettings["VideoURIVerbSupported"], out isFeatureEnabled) && isFeatureEnabled)
            {
                verbs.Add(URIHandlerVerbType.Video);
                isFeatureEnabled = false;
            }

            // add aes://message
            if (Boolean.TryParse(System.Configuration.ConfigurationManager.AppSettings["MessageURIVerbSupported"], out isFeatureEnabled) && isFeatureEnabled)
            {
                verbs.Add(URIHandlerVerbType.Message);
                isFeatureEnabled = false;
            }

            // add aes://config
            if (Boolean.TryParse(System.Configuration.ConfigurationManager.AppSettings["ConfigURIVerbSupported"], out isFeatureEnabled) && isFeatureEnabled)
            {
                verbs.Add(URIHandlerVerbType.Config);
                isFeatureEnabled = false;
            }

            // The list order follows the checks: Call, Video, Message, Config.
            return verbs;
        }

        /// <summary>
        /// Perform shutdown on the main window, close application.
        /// </summary>
        private void Shutdown()
        {
            // Published, and the kill timer requested, on every call, including the second call
            // made after a pending logout ends; the timer is created only once, so the 20 seconds
            // run from the first call.
            applicationShuttingDownEvent.Publish(null);
            StartShutdownTimer();
            // While logging in or resuming a session, the flag is set, logout starts and this call
            // does nothing more, leaving the rest to the NotLoggedIn handler. In Loading,
            // NotLoggedIn or LogoutInProgress the flag is cleared and shutdown goes on now. Any
            // other state leaves the flag as it was.
            switch (loginService.CurrentState)
            {
                case LoginState.LoggingIn:
                case LoginState.ResumingSession:
                    isShutdownPendingLogoff = true;
                    loginService.StartLogout();
                    break;

                case LoginState.Loading:
                case LoginState.NotLoggedIn:
                case LoginState.LogoutInProgress:
                    isShutdownPendingLogoff = false;
                    break;
            }

            // Final stage: show the shutdown screen, stop the URI handler and the startup timer,
            // then stop the engine, whose Down status later hides the screen and closes the shell.
            if (!isShutdownPendingLogoff)
            {
                // While still Loading, the screen gets no owner and is centered on the screen;
                // otherwise the shell owns it.
                if (loginService.CurrentState == LoginState.Loading)
                {
                    // Show shutdown message
                    ShowShutdownMessage();
                }
                else
                {
                    // Show shutdown message with the shell as the owner screen
                    ShowShutdownMessage(shell);
                }
                uriHandler.ShutDown();
                this.finishStartupTimer.Stop();
                this.sparkService.Stop();
            }
        }

        private void ShowShutdownMessage()
        {
            ShowShutdownMessage(null);
        }

        /// <summary>
        /// Publishes a request that another module acts on; with no owner the startup location is
        /// set to the screen center, and otherwise it is left unset here.
        /// </summary>
        private void ShowShutdownMessage(Window owner)
        {
            var properties = new WindowProperties { Show = true, Owner = owner };
            if (owner == null)
            {
                properties.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            // Show shutdown screen to indicate that Flare has accepted the request to shutdown.
            RequestShutdownScreen(properties);
        }

        /// <summary>
        /// True when the user chooses OK on the active-call warning.
        /// </summary>
        private bool ShowExitActiveCallMessage()
        {
            return ShowDialog(Properties.Resources.Modal_ActiveCall_Message_ExitWithActiveCalls);
        }

        /// <summary>
        /// Opens an OK/Cancel confirmation over the main window and logs the choice; it returns
        /// true only when the returned text equals the OK button text, so Cancel or any other
        /// result gives false.
        /// </summary>
        private bool ShowDialog(string messageBody)
        {
            string returnValue = dialogManager.OpenConfirmationDialog(messageBody,
                                new List<string> { DalteRix.Modules.Common.Resources.Properties.Resources.Button_Ok },
                                DalteRix.Modules.Common.Resources.Properties.Resources.Button_Cancel,
                                System.Windows.Application.Current.MainWindow,
                                string.Empty);

            loggerService.Write(TraceEventType.Information, "User selection from dialog={0}", returnValue);
            if (returnValue == DalteRix.Modules.Common.Resources.Properties.Resources.Button_Ok)
            {
                return true;
            }
            return false;
        }

        //This method forces a logout and starts the shutdown timer, so that
        //the process is terminated if the logout does not complete in time
        private void StartForcedLogoutBeforeShuttingDown()
        {
            // The flag makes the later change to NotLoggedIn run Shutdown; the kill timer bounds
            // the wait if the logout never completes.
            this.isShutdownPendingLogoff = true;
            this.loginService.StartLogout(true);
            StartShutdownTimer();
        }

        private void StartShutdownTimer()
        {
            // The guard keeps a single timer, so later calls neither restart it nor add a second
            // one.
            if (this.shutdownTimer == null)
            {
                this.shutdownTimer = new DispatcherTimer();
                this.shutdownTimer.Tick += ShutdownTimerEventHandler;
                this.shutdownTimer.Interval = new TimeSpan(0, 0, 0, shutdownIntervalInSeconds, 0);
                this.shutdownTimer.Start();
            }
        }

        /// <summary>
        /// Fires 20 seconds after the first shutdown request and ends the process at once, logging
        /// the login state it was left in.
        /// </summary>
        private void ShutdownTimerEventHandler(Object sender, EventArgs e)
        {
            this.loggerService.Write(TraceEventType.Warning, "Killing flare process due to timeout. login state=" + this.loginService.CurrentState);
            Process.GetCurrentProcess().Kill();
        }

        private void InitializeVideoSubsystem()
        {
            // Built on window load, after configService.Start, with the shell as its window.
            this.mediaWindowManager = new MediaWindowManager(this.videoService, this.collabService, this.loggerService, this.shell, this.sessionService, this.configService, eventAggregator);
        }

        #endregion

        #region EventHandlers

        private void LoginStatusChangedEventHandler(object source, LoginStatusEventArgs e)
        {
            // Status events may be raised off the UI thread; the call is re-posted to the
            // dispatcher with the same arguments and this one returns, so the body runs only on
            // the UI thread.
            if(!CheckAccess())
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler<LoginStatusEventArgs>(LoginStatusChangedEventHandler), source, e);
                return;
            }
            // Only a move to NotLoggedIn from a state other than Loading can continue a pending
            // shutdown; a move from Loading is handled by CompleteInitialization below.
            switch (e.CurrentState)
            {
                case LoginState.NotLoggedIn:
                    if (e.PreviousState != LoginState.Loading)
                    {
                        //If we are shutting down pending a successful logout - run the shutdown sequence
                        if (isShutdownPendingLogoff)
                        {
                            Shutdown();
                        }
                    }
                    break;
                case LoginState.LogoutInProgress:
                case LoginState.LoggingIn:
                case LoginState.ResumingSession:
                case LoginState.MonitoringLogout:
                    break;
                // Any state not listed is only logged as a warning, with both previous and new
                // states.
                default:
                    this.loggerService.Write(TraceEventType.Warning, "Login state change not handled in ImmersiveView, Was: " + e.PreviousState + ", New: " + e.CurrentState);
                    break;
            }

            // If we have transitioned from Loading, complete initialization.
            if (e.PreviousState == LoginState.Loading)
            {
                // Placed after the switch, so a move out of Loading is first handled or logged
                // above and then finishes startup.
                CompleteInitialization();
            }
        }


        /// <summary>
        /// If SparkService state changes to Connected it will show shell, and
        /// if to Down it will shut the application down, and restart it if
        /// restart flag is set to true.
        /// </summary>
        private void SparkServiceStatusChangedEventHandler(object source, SparkStatusEventArgs e)
        {
            // Same dispatcher re-post as in the login handler.
            if (!CheckAccess())
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler<SparkStatusEventArgs>(SparkServiceStatusChangedEventHandler), source, e);
                return;
            }

            // A critical error takes over: the user is notified, the shell is closed and the state
            // switch below is skipped.
            var isHandled = ProcessCriticalSparkServiceError(e);

            if (isHandled) { return; }

            switch (e.CurrentState)
            {
                // SparkService connected, everything is OK, show the shell (MainWindow)
                case SparkState.Connected:
                    //Lets hide the startup screen once we're connected to Spark engine
                    var properties = new WindowProperties {Show = false};
                    // Hides the startup screen before the shell is shown.
                    RequestStartupScreen(properties);
                    ShowShell();
                    break;
                case SparkState.Down:
                    this.loggerService.Write(TraceEventType.Information, "The spark engine has terminated.  Now terminate the Flare UI client.");

                    // Hide the shutdown screen.
                    var shutdownWindowProperties = new WindowProperties { Show = false };
                    // Hides the shutdown screen that Shutdown showed; if restart is enabled, the
                    // new process is launched from the resource assembly's path before this shell
                    // closes.
                    RequestShutdownScreen(shutdownWindowProperties);
                    
                    if (configService.RestartAppOnExit)
                    {
                        loggerService.Write(TraceEventType.Information, "Restarting Flare...");
                        Process.Start(System.Windows.Application.ResourceAssembly.Location);
                    }

                    CloseShell();
                    break;

                // Starting needs no action, and states not listed fall through untouched.
                case SparkState.Starting:
                    break;
            }
        }

        /// <summary>
        /// Maps the error to a message; any error not listed returns false and leaves normal state
        /// handling to the caller. For example, SparkChildProcessFailed gives the launch-failed
        /// message and SparkQuitUnexpectedly gives the connection-lost one.
        /// </summary>
        private bool ProcessCriticalSparkServiceError(SparkStatusEventArgs e)
        {
            var errorMessage = string.Empty;
            
            switch (e.Error)
            {
                case SparkServiceError.MultipleInstances:
                    errorMessage = Properties.Resources.Message_SparkLaunchFailedOneXRunning;
                    break;
                case SparkServiceError.ManagementServicesChildProcessFailed:   
                case SparkServiceError.SparkChildProcessFailed:   
                case SparkServiceError.SparkQuitUnexpectedlyDuringStartup:
                    errorMessage = Properties.Resources.Message_SparkLaunchFailed;
                    break;
                case SparkServiceError.SparkQuitUnexpectedly:   
                    errorMessage = Properties.Resources.Message_SparkConnectionLost;
                    break;
                default:
                    return false;
            }

            loggerService.Write(TraceEventType.Critical, "A critical error occurred in SparkService (error='{0}'). Notify user and shutdown Flare.", e.Error);

            // After a Connected state an error dialog is opened; otherwise the message goes in a
            // startup-screen request with ShowMessage set.
            if(e.PreviousState == SparkState.Connected)
            {
                dialogManager.OpenErrorDialog(errorMessage, DalteRix.Modules.Common.Resources.Properties.Resources.Button_Ok,
                    FlareIconType.ShutdownError);
            }
            else
            {
                var properties = new WindowProperties { Show = false, ShowMessage = true, Message = errorMessage};
                RequestStartupScreen(properties);
            }
            // The shell closes in both cases, and true tells the caller the status was handled.
            CloseShell();
            return true;
        }

        /// <summary>
        /// The invite's button click becomes the callback's bool: true only for Join, false for any
        /// other button.
        /// </summary>
        public void ShowWebCollabInviteEventHandler(SpotlightSession slSession, IConferenceParticipant moderator, Action<bool> callback)
        {
            webCollabInvite.ClickHandler = (button) => callback(button == WebCollaborationInvite.ButtonType.Join);
            webCollabInvite.ShowInviteForParticipant(moderator);
        }

        public void HideWebCollabInviteEventHandler()
        {
            webCollabInvite.Hide();
        }

        /// <summary>
        /// Hold and mute act on the spotlight in the main position as its icons do; the volume
        /// keys step the volume as the volume control sets it; a dial key is sent as a tone into the main call.
        /// </summary>
        private void KeyboardShortcutEnteredEventHandler(TextInputData input)
        {
            // Looked up once per shortcut; hold, mute and digit keys need it and its network
            // session, but volume keys do not.
            SpotlightSession main = spotlightPanel.GetSpotlightSessionAtPosition(SpotlightPositionEnum.Main);
            switch (input.KeyboardShortcut)
            {
                case ApplicationKeyboardShortcuts.Hold:
                case ApplicationKeyboardShortcuts.Hold2:
                case ApplicationKeyboardShortcuts.Hold3:
                    if (main != null && main.NetworkSession != null)
                    {
                        spotlightPanel.PerformSpotlightUIAction(main.StateMachine.SpotlightController.SpotlightReference, SpotlightActionEnum.HOLD_ACTIVE_SESSION);
                    }
                    break;
                case ApplicationKeyboardShortcuts.Mute:
                case ApplicationKeyboardShortcuts.MuteAlternate:
                    if (main != null && main.NetworkSession != null)
                    {
                        spotlightPanel.PerformSpotlightUIAction(main.StateMachine.SpotlightController.SpotlightReference, SpotlightActionEnum.MUTE_ACTIVE_SESSION);
                    }
                    break;
                case ApplicationKeyboardShortcuts.VolumeUp:
                    // One step up or down per key press.
                    volumeModel.StepVolume(1);
                    break;
                case ApplicationKeyboardShortcuts.VolumeDown:
                    volumeModel.StepVolume(-1);
                    break;
                // None carries plain text input; non-empty text is sent as digits into the main
                // call's network session.
                case ApplicationKeyboardShortcuts.None:
                    if (main != null && main.NetworkSession != null && !string.IsNullOrEmpty(input.Text))
                    {
                        sessionService.RequestPressDigit(main.NetworkSession, input.Text);
                    }
                    break;
            }
        }

        //This method is used to handle aes uri communication with Communicator.
        protected void HandleLogRequestFromUriHandler(object sender, URIHandlerLogEventArgs e)
        {
            // Maps the handler's log level to a trace level; anything other than Warning or Error
            // is logged as Information.
            switch (e.LogType)
            {
                case URIHandlerLogMessageType.Warning:
                    loggerService.Write(TraceEventType.Warning, e.Message);
                    break;
                case URIHandlerLogMessageType.Error:
                    loggerService.Write(TraceEventType.Error, e.Message);
                    break;
                default:
                    loggerService.Write(TraceEventType.Information, e.Message);
                    break;
            }
        }
        #endregion

        #region Event Commands
        /// <summary>
        /// Runs when the global window-loaded command fires. It starts the configuration service
        /// with the two-letter language name, builds the media window manager, then announces this
        /// view as a loaded main module named by its type name.
        /// </summary>
        public void HandleInitializationTasks(RoutedEventArgs e)
        {
            var userName = ServiceLocator.Current.GetInstance <Flare.Framework.Interfaces.IApplicationSettings>().GetTwoLetterISOLanguageName();
            configService.Start(userName);
            InitializeVideoSubsystem();

            #region Publishing Module Loaded Event
            var moduleInfo = new DalteRix.Client.Library.Module.ExtendedModuleInfo()
            {
                ModuleInfo = new Microsoft.Practices.Prism.Modularity.ModuleInfo(
                this.GetType().FullName,
                this.GetType().ToString())
            };
            var mainModuleLoadedEvent = eventAggregator.GetEvent<DalteRix.Client.Library.Events.MainModuleLoadedEvent>();
            mainModuleLoadedEvent.Publish(moduleInfo);
            #endregion

        }

        /// <summary>
        /// Always executable, like the other two can-execute methods here.
        /// </summary>
        private bool CanHandleInitializationTasks(RoutedEventArgs e)
        {
            return true;
        }


        /// <summary>
        /// Acts only while the engine is connected; otherwise the session end is not cancelled and
        /// nothing is done here. With an active call the user confirms: OK forces a logout before
        /// shutdown, and Cancel activates the shell. With no call, Shutdown runs at once.
        /// </summary>
        public void HandleApplicationSessionEndingEvent(SessionEndingCancelEventArgs e)
        {
            if (this.sparkService.CurrentState == SparkState.Connected)
            {
                // Always cancel and shut down properly.
                // If we don't cancel, then the Windows Termination handler (see Program.cs)
                // will catch the CTRL_SHUTDOWN signal and start shutting down the UI
                // itself, likely corrupting the logs.
                e.Cancel = true;

                if (sessionService.HasActiveSession())
                {
                    var continueWithShutdown = ShowExitActiveCallMessage();

                    if (continueWithShutdown) 
                    {
                        this.StartForcedLogoutBeforeShuttingDown(); 
                    }
                    else
                    {
                        ActivateShell();
                    }
                }
                else
                {
                    Shutdown();
                }
            }
        }

        private bool CanHandleApplicationSessionEndingEvent(SessionEndingCancelEventArgs e)
        {
            return true;
        }


        /// <summary>
        /// Same flow as the session-ending handler, except that when the user cancels the
        /// active-call warning nothing more is done.
        /// </summary>
        public void HandleApplicationClosingEvent(CancelEventArgs e)
        {
            this.loggerService.Write(TraceEventType.Information, "Received window closing callback");
            if (this.sparkService.CurrentState == SparkState.Connected)
            {
                // Always cancel and shut down properly.
                // If we don't cancel, then the Windows Termination handler (see Program.cs)
                // will catch the CTRL_CLOSE signal and start shutting down the UI
                // itself, likely corrupting the logs.
                e.Cancel = true;

                if (sessionService.HasActiveSession())
                {
                    var continueWithShutdown = ShowExitActiveCallMessage();

                    if (continueWithShutdown)
                    {
                        this.StartForcedLogoutBeforeShuttingDown();
                    }
                }
                else
                {
                    Shutdown();
                }
            }
        }

        private bool CanHandleApplicationClosingEvent(CancelEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Publishes a request for the shell to be activated.
        /// </summary>
        private void ActivateShell()
        {
            activateShellRequestedEvent = eventAggregator.GetEvent<ActivateShellRequestedEvent>();
            this.activateShellRequestedEvent.Publish(null);
        }


        /// <summary>
        /// Publishes a request for the shell to be shown; SparkServiceStatusChangedEventHandler
        /// calls it on Connected.
        /// </summary>
        private void ShowShell()
        {
            showShellRequestedEvent = eventAggregator.GetEvent<ShowShellRequestedEvent>();
            this.showShellRequestedEvent.Publish(null);
        }

        private void CloseShell()
        {
            // raise closing event, other modules will react to it and close down
            shutdownRequestedEvent = eventAggregator.GetEvent<ShutdownRequestedEvent>();
            this.shutdownRequestedEvent.Publish(null);
        }

        /// <summary>
        /// Publishes a request to show or hide the startup screen, as the properties say.
        /// </summary>
        private void RequestStartupScreen(WindowProperties properties)
        {
            startupScreenRequestedEvent = eventAggregator.GetEvent<StartupScreenRequestedEvent>();
            this.startupScreenRequestedEvent.Publish(properties);
        }

        /// <summary>
        /// Publishes a request to show or hide the shutdown screen, as the properties say.
        /// </summary>
        private void RequestShutdownScreen(WindowProperties properties)
        {
            shutdownScreenRequestedEvent = eventAggregator.GetEvent<ShutdownScreenRequestedEvent>();
            this.shutdownScreenRequestedEvent.Publish(properties);
        }

        #endregion
    }
}
