/*
 * Watches network-link and signaling-service status messages from SparkManager, together with
 * login-state changes, and decides when to show a connectivity error, force a logout, or run a
 * 30-second countdown that retries login automatically. Status messages enter through
 * OnReceivedMessage and update the down flags. They then pass through the Perform*Action methods,
 * whose paired one-shot gates let a down or up transition act once until the opposite transition
 * re-arms it. Login-state handlers open or close those gates to match the current login state. UI
 * work is queued to the application dispatcher at Send priority, and the countdown runs on a
 * DispatcherTimer that ticks once a second.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Flare.Framework.Interfaces;
using Flare.LoginService.Interfaces;
using Flare.LoginService.Enums;
using System.Windows.Threading;
using Flare.SessionService.Interfaces;
using MainFlareView.ViewModels;
using System.Windows;
using SparkManager;
using MainFlareView.Properties;
using CustomControls;
using MainFlareView.Enums;
using Flare.PresenceService.Interfaces;


namespace MainFlareView
{
    internal class NetworkMonitor
    {

        #region members

        /// <summary>
        /// Owner of the presence button and the login drop-down that this monitor updates; it is
        /// also the parent of the connectivity message box.
        /// </summary>
        MainWindow mainWindow;

        ILogger logger;
        ILoginService loginService;

        LogInDropDownViewModel logInDropDownViewModel;
        ISessionService sessionService;
        
        /// <summary>
        /// Taken from mainWindow at construction; both the countdown text and the cancel-auto-login
        /// event go through it.
        /// </summary>
        PresenceButton presenceButton;

        /// <summary>
        /// Seconds left in the countdown, decremented once per tick and set back to 30 by
        /// ResetTimer; login is attempted on the tick that finds it at 0.
        /// </summary>
        int secondsUntilRetry = 30;

        // This is the timer that retries to login automatically.
        DispatcherTimer autoLoginRetryTimer;

        // We need to have some concessions on action taking based on the connectivity state.
        // e.g., after a connectivity is restored, we want to trigger login only once - and not for transient changes in the connectivity later.
        private object networkUpActionLock = new object();
        /// <summary>
        /// Starts false, so a network-up event that arrives before any down event or login-state
        /// change does nothing.
        /// </summary>
        private bool takeActionOnNetworkUp = false;

        private object networkDownActionLock = new object();
        /// <summary>
        /// Starts true so that the first network-down event is acted on.
        /// </summary>
        private bool takeActionOnNetworkDown = true;

        private object sigServerDownActionLock = new object();
        /// <summary>
        /// Gate for PerformSigServerDownAction; starts closed and is opened by the login-state
        /// handlers or by a SIGNALING_SERVICE_AVAILABLE message.
        /// </summary>
        private bool takeActionOnSigServerDown = false;
        
        private object sigServerUpActionLock = new object();
        /// <summary>
        /// Gate for PerformSigServerUpAction; opened when a server-down action runs and closed
        /// again once the up action runs, so each restoration is handled once.
        /// </summary>
        private bool takeActionOnSigServerUp = false;

        // Used to indicate the AUTO-login state
        private object autoLoginEnableLock = new object();
        /// <summary>
        /// Read by StartAutoLoginTimer and on every tick; set true on a successful login and
        /// cleared when the user cancels or connectivity is lost while the state is LoginReady.
        /// </summary>
        private bool isAutoLoginEnabled = false;

        private object loginStatusLock = new object();
        /// <summary>
        /// Last state reported by the login service; stays Undefined until its first
        /// LoginStatusChanged event.
        /// </summary>
        private LoginState loginState = LoginState.Undefined;

        private object networkStatusLock = new object();
        /// <summary>
        /// Last link state from a lan_ethernet_link message; starts false, so the network counts as
        /// up until a message says otherwise.
        /// </summary>
        private Boolean isNetworkDown = false;

        private object signalingServerStatusLock = new object();
        /// <summary>
        /// Set by signaling status messages, where UNAVAILABLE and NOT_CONFIGURED both count as
        /// down; starts false.
        /// </summary>
        private Boolean isSignalingServerDown = false;

        #endregion

        #region properties

        /// <summary>
        /// Each property below wraps one field in its own lock object, using Monitor.Enter with a
        /// lockTaken flag and releasing in finally only if the lock was acquired. The lock covers a
        /// single read or write of that one field.
        /// </summary>
        private bool TakeActionOnNetworkUp
        {
            get
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(networkUpActionLock, ref lockTaken);
                    return takeActionOnNetworkUp;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(networkUpActionLock);
                }
            }
            set
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(networkUpActionLock, ref lockTaken);
                    takeActionOnNetworkUp = value;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(networkUpActionLock);
                }
            }
        }

        private bool TakeActionOnNetworkDown
        {
            get
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(networkDownActionLock, ref lockTaken);
                    return takeActionOnNetworkDown;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(networkDownActionLock);
                }
            }
            set
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(networkDownActionLock, ref lockTaken);
                    takeActionOnNetworkDown = value;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(networkDownActionLock);
                }
            }
        }

        private bool TakeActionOnSigServerDown
        {
            get
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(sigServerDownActionLock, ref lockTaken);
                    return takeActionOnSigServerDown;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(sigServerDownActionLock);
                }
            }
            set
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(sigServerDownActionLock, ref lockTaken);
                    takeActionOnSigServerDown = value;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(sigServerDownActionLock);
                }
            }
        }

        private bool TakeActionOnSigServerUp
        {
            get
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(sigServerUpActionLock, ref lockTaken);
                    return takeActionOnSigServerUp;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(sigServerUpActionLock);
                }
            }
            set
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(sigServerUpActionLock, ref lockTaken);
                    takeActionOnSigServerUp = value;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(sigServerUpActionLock);
                }
            }
        }

        /// <summary>
        /// Internal, so it can also be switched from outside this class; the countdown reads it on
        /// each tick and stops if it has been cleared.
        /// </summary>
        internal bool IsAutoLoginEnabled
        {
            get
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(autoLoginEnableLock, ref lockTaken);
                    return isAutoLoginEnabled;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(autoLoginEnableLock);
                }
            }
            set
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(autoLoginEnableLock, ref lockTaken);
                    isAutoLoginEnabled = value;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(autoLoginEnableLock);
                }
            }
        }

        private LoginState CurrentLoginState
        {
            get
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(loginStatusLock, ref lockTaken);
                    return loginState;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(loginStatusLock);
                }
            }
            set
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(loginStatusLock, ref lockTaken);
                    loginState = value;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(loginStatusLock);
                }
            }
        }

        /// <summary>
        /// Read by StartAutoLoginTimer, the error display and the login-state handlers to choose
        /// between the network and server paths.
        /// </summary>
        internal Boolean IsNetworkDown
        {
            get
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(networkStatusLock, ref lockTaken);
                    return isNetworkDown;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(networkStatusLock);
                }
            }
            set
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(networkStatusLock, ref lockTaken);
                    isNetworkDown = value;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(networkStatusLock);
                }
            }
        }

        internal Boolean IsSignalingServerDown
        {
            get
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(signalingServerStatusLock, ref lockTaken);
                    return isSignalingServerDown;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(signalingServerStatusLock);
                }
            }
            set
            {
                var lockTaken = false;
                try
                {
                    Monitor.Enter(signalingServerStatusLock, ref lockTaken);
                    isSignalingServerDown = value;
                }
                finally
                {
                    if (lockTaken)
                        Monitor.Exit(signalingServerStatusLock);
                }
            }
        }


        #endregion

        /// <summary>
        /// Init subscribes to login and message events, so the monitor reacts from the moment it is
        /// built; mainWindow must already expose its PresenceButton here.
        /// </summary>
        internal NetworkMonitor(MainWindow mainWindow, ILogger logger, 
                                ILoginService loginService, LogInDropDownViewModel logInDropDownViewModel,
                                ISessionService sessionService) 
        {
            
            this.mainWindow = mainWindow;
            this.logger = logger;
            this.loginService = loginService;
            this.logInDropDownViewModel = logInDropDownViewModel;
            this.sessionService = sessionService;
            this.presenceButton = mainWindow.PresenceButton;
                       
            Init();
        }

        private void Init()
        {
            // Setup the AutoLogin Retry timer
            autoLoginRetryTimer = new DispatcherTimer();
            // One-second interval. Each tick counts secondsUntilRetry down by one, so from the
            // start value of 30 the login attempt happens on the 31st tick.
            autoLoginRetryTimer.Interval = new TimeSpan(0, 0, 1);
            autoLoginRetryTimer.Tick += autoLoginRetryTimer_Tick;

            // Login-state changes go to loginService_LoginStatusChanged, which records the state
            // and re-arms the action gates.
            loginService.LoginStatusChanged += loginService_LoginStatusChanged;
            
            // A static event keeps a reference to this instance for as long as the handler stays
            // attached; every SparkManager message arrives at OnReceivedMessage.
            SparkManager.APIInterface.MessageReceived += new SparkManager.APIInterface.MessageReceivedEventManager(OnReceivedMessage);
        }

        /// <summary>
        /// Queued on the dispatcher by the down actions. After the auto-login decision, ResetTimer
        /// stops any countdown before the error is shown.
        /// </summary>
        private void HandleConnectivityLost(string msg)
        {
            logger.Write(TraceEventType.Critical, msg);

            // We want to disable auto login in the login drop down. 
            // Restoration of connectivity will cause the auto login to be re-triggered.
            // On the other hand, if connectivity is not restored when the timer expires, the retryTimer will be stopped.
            if (CurrentLoginState == LoginState.LoginReady)
            {
                // A running countdown means a retry was already under way, so auto-login is left
                // on in that case.
                if(!autoLoginRetryTimer.IsEnabled)
                {
                    IsAutoLoginEnabled = false;
                }
            }
            // The countdown is stopped in every case; HandleConnectivityRestored starts it again
            // later if auto-login is still on.
            ResetTimer();
            DisplayConnectivityError(msg);

        }

        /// <summary>
        /// Queued by the up actions. It clears the drop-down error and re-enables login before
        /// starting the countdown, which StartAutoLoginTimer allows only when auto-login is on, no
        /// login is running or complete, and both links are up.
        /// </summary>
        private void HandleConnectivityRestored()
        {
            ClearConnectivityStatusMsgInDropdown();
            StartAutoLoginTimer();      //Login if AutoLogin is enabled

        }
        /// <summary>
        /// Only messages whose type is lan_ethernet_link, compared case-insensitively, are handled,
        /// and any data other than down counts as the link being up. The flag is set before the
        /// action is called so that the action's checks see the new state.
        /// </summary>
        void HandleNetworkStatusEvent(Object message)
        {
            var networkStatus = (NetworkStatusEvent)message;
            if (networkStatus.type.ToLower().Equals("lan_ethernet_link"))
            {
                if (networkStatus.data.ToLower().Equals("down"))
                {
                    IsNetworkDown = true;
                    PerformNetworkDownAction();
                }
                else
                {
                    IsNetworkDown = false;
                    PerformNetworkUpAction();
                }
            }
        }
                

        /// <summary>
        /// UNAVAILABLE and NOT_CONFIGURED both mean down; any other status value is ignored.
        /// </summary>
        void HandleSignalingServiceStatusEvent(Object message)
        {            
            var signalingStatus = (SignalingServiceStatusEvent)message;
            switch (signalingStatus.status)
            {
                case ServiceAvailabilityStatus.TYPE.SIGNALING_SERVICE_UNAVAILABLE:
                case ServiceAvailabilityStatus.TYPE.SIGNALING_SERVICE_NOT_CONFIGURED:
                    IsSignalingServerDown = true;
                    PerformSigServerDownAction();
                    break;
                case ServiceAvailabilityStatus.TYPE.SIGNALING_SERVICE_AVAILABLE:
                    IsSignalingServerDown = false;
                    // Re-arms the down gate before the up action runs, so the next outage is
                    // reported even if the up gate was closed and the up action does nothing.
                    TakeActionOnSigServerDown = true;
                    PerformSigServerUpAction();
                    break;
            }
        }

        /// <summary>
        /// Called on the tick that reaches 0, after ResetTimer has stopped the timer. If the
        /// drop-down allows login, it logs in with the password the drop-down view model holds;
        /// otherwise it tries to start a fresh 30-second countdown.
        /// </summary>
        void AttemptAutoLogin()
        {
            if (logInDropDownViewModel.IsLoginAllowed)
            {
                logInDropDownViewModel.Login(logInDropDownViewModel.Password);
            }
            else
            {
                //Try later
                StartAutoLoginTimer();
            }
            
        }

        //Start the autologin timer
        private void StartAutoLoginTimer()
        {
            // No countdown starts while a login is running or already done.
            switch (CurrentLoginState)
            {
                case LoginState.LoginInProgress:
                case LoginState.LoggedIn:
                    // No need to try auto login
                    break;
                default:
                    // All four conditions must hold; in particular, a countdown that is already
                    // running is not restarted, so its remaining seconds are kept.
                    if (IsAutoLoginEnabled && !autoLoginRetryTimer.IsEnabled && !IsNetworkDown && !IsSignalingServerDown)
                    {
                        autoLoginRetryTimer.Start();

                        // The cancel handler is attached each time the timer starts and is
                        // detached only by ResetTimer when it stops a running timer, which keeps
                        // one subscription per countdown.
                        presenceButton.OnCancelAutomaticLoginIfEnabled += PresenceButton_OnCancelAutomaticLoginIfEnabled;
                    }
                    break;

            }
        }

        /// <summary>
        /// Per-second tick. If auto-login was turned off mid-countdown, the countdown just stops.
        /// Otherwise the drop-down is hidden and the presence button shows the retry message with
        /// the seconds left. From 30 the button shows 30, 29 and so on down to 1, and the 31st tick
        /// logs in.
        /// </summary>
        void autoLoginRetryTimer_Tick(object sender, EventArgs e)
        {
            if (!IsAutoLoginEnabled)
            {
                ResetTimer();
            }
            else if (secondsUntilRetry == 0)
            {
                ResetTimer();
                AttemptAutoLogin();
            }
            else
            {
                SetLoginDropDownState(MainWindow.LoginDropDownState.ShowNone);
                presenceButton.SetPresenceStateOnNetworkDown((Resources.Message_RetryingIn + secondsUntilRetry.ToString()), true);
                secondsUntilRetry--;
            }

        }

        /// <summary>
        /// Stopping the timer, detaching the cancel handler and restoring the logged-out presence
        /// look all happen only if the timer was running. The counter is reset to 30 in every case,
        /// so the next countdown always starts full.
        /// </summary>
        private void ResetTimer()
        {
            if (autoLoginRetryTimer.IsEnabled)
            {
                autoLoginRetryTimer.Stop();
                presenceButton.OnCancelAutomaticLoginIfEnabled -= PresenceButton_OnCancelAutomaticLoginIfEnabled;
                SetPresenceButtonStateOnLogout();
            }

            secondsUntilRetry = 30;
        }

        /// <summary>
        /// While logged in, the error becomes a message box that may be followed by a logout; in
        /// any other state it is shown in the login drop-down.
        /// </summary>
        void DisplayConnectivityError(String msg)
        {
            switch (CurrentLoginState)
            {
                case LoginState.LoggedIn:
                    DisplayConnectivityErrorPopup(msg);
                    break;
                default:
                    DisplayConnectivityErrorInDropdown();
                    break;
            } 

        }

        /// <summary>
        /// The message box appears only when a session is active. The logout is requested only if
        /// the state is still LoggedIn and a link is still down once that point is reached.
        /// </summary>
        private void DisplayConnectivityErrorPopup(String msg)
        {

            if (sessionService.HasActiveSession())
            {
                FlareMessageBox.DisplayMessage(msg + " " + Resources.Message_ApplicationLogOutNow, mainWindow);
            }

            // If in case App failed to update status bar, log out explicitly
            if (CurrentLoginState == LoginState.LoggedIn && (IsNetworkDown || IsSignalingServerDown))
            {
                loginService.StartLogout(true);
            }
        }

        /// <summary>
        /// Network down takes precedence over server down; when neither is down, only the presence
        /// button is reset.
        /// </summary>
        private void DisplayConnectivityErrorInDropdown()
        {
            if (IsNetworkDown)
            {
                SetLoginDropDownState(MainWindow.LoginDropDownState.ShowLoginNetworkUnavailable);
            }
            else if (IsSignalingServerDown)
            {
                SetLoginDropDownState(MainWindow.LoginDropDownState.ShowLoginServerUnavailable);
            }

            SetPresenceButtonStateOnLogout();
        }

        private void ClearConnectivityStatusMsgInDropdown()
        {
            // Clear out any status msgs in login drop down
            logInDropDownViewModel.ShowLoginError = false;
            // Allowing login again lets AttemptAutoLogin go ahead when the next countdown ends.
            logInDropDownViewModel.IsLoginAllowed = true;
        }

        /// <summary>
        /// Attached only while a countdown runs. Turning auto-login off here also stops later
        /// restorations from starting a new countdown.
        /// </summary>
        void PresenceButton_OnCancelAutomaticLoginIfEnabled(object sender, EventArgs e)
        {
            // User manually clicked login/logout
            IsAutoLoginEnabled = false;
            ResetTimer();
        }

        /// <summary>
        /// Routes each message by its runtime type; messages of any other type are ignored.
        /// </summary>
        void OnReceivedMessage(object message)
        {
            if (message is SignalingServiceStatusEvent)
            {
                HandleSignalingServiceStatusEvent(message);
            }
            if (message is NetworkStatusEvent)
            {
               HandleNetworkStatusEvent(message);
            }
        }        

        /// <summary>
        /// The previous state is captured before it is overwritten, so HandleLoginReadyState can
        /// tell whether a login attempt just ended without logging in. LoginInProgress and other
        /// unlisted states are stored without further action.
        /// </summary>
        void loginService_LoginStatusChanged(object source, Flare.LoginService.CustomEventArgs.LoginStatusEventArgs e)
        {
            LoginState prevState = CurrentLoginState;
            CurrentLoginState = e.CurrentState;

            switch (CurrentLoginState)
            {
                case Flare.LoginService.Enums.LoginState.LoginReady:
                    HandleLoginReadyState(prevState);
                    break;
                case Flare.LoginService.Enums.LoginState.LogoutInProgress:
                    HandleLogoutInProgressState();
                    break;                
                case Flare.LoginService.Enums.LoginState.LoggedIn:
                    HandleLoggedInState();
                    break;
                case Flare.LoginService.Enums.LoginState.LoggedOut:
                    HandleLoggedOutState();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// When both links are up, the down gates and the network-up gate are re-armed for the next
        /// outage.
        /// </summary>
        void HandleLoginReadyState(LoginState previousState)
        {

            if (IsNetworkDown || IsSignalingServerDown)
            {

                if (previousState == LoginState.LoginInProgress)
                {

                    //In case connectivity drops during a login attempt, as soon as the drop-down state is ready, the login should be retried, irrespective of the
                    //toggle status of auto-login button in the drop-down

                    IsAutoLoginEnabled = true;

                    TakeActionOnSigServerDown = true;
                    TakeActionOnSigServerUp = true;
                }

                // Shows the network error once, or failing that the server error once, and closes
                // the gate it used so that repeated LoginReady events stay quiet.
                if (IsNetworkDown && TakeActionOnNetworkDown)
                {
                    DisplayConnectivityError(Resources.Message_NetworkUnavailableStatus);
                    TakeActionOnNetworkDown = false;
                }
                else if (IsSignalingServerDown && TakeActionOnSigServerDown)
                {
                    DisplayConnectivityError(Resources.Message_ServerUnavailableStatus);
                    TakeActionOnSigServerDown = false;
                }

            }
            else
            {
                TakeActionOnNetworkDown = true;
                TakeActionOnNetworkUp = true;
                TakeActionOnSigServerDown = true;
            }
        }

        /// <summary>
        /// After login, auto-login is switched on so that a later outage leads to a retry. The down
        /// gates are opened and the up gates closed. A link that is already down at this moment is
        /// handled at once through its down action.
        /// </summary>
        void HandleLoggedInState()
        {
            IsAutoLoginEnabled = true;
            TakeActionOnNetworkDown = true;
            TakeActionOnSigServerDown = true;
            TakeActionOnSigServerUp = false;
            TakeActionOnNetworkUp = false;

            if (IsNetworkDown)
            {
                //If network goes down after a successful login, connection will be lost (because QMclient starts to use this connection)
                //So here the logout following a network down is triggered on network down (not on network up)
                PerformNetworkDownAction();
            }
            else if (IsSignalingServerDown)
            {
                PerformSigServerDownAction();
            }

        }

        void HandleLogoutInProgressState()
        {
            //If a state is reached whether the network or container is down, any further actions are done via the link-established event.
            TakeActionOnSigServerDown = IsSignalingServerDown;
            TakeActionOnSigServerUp = IsSignalingServerDown;

            TakeActionOnNetworkDown = IsNetworkDown;
            TakeActionOnNetworkUp = IsNetworkDown;
        }

        /// <summary>
        /// With the network down, the network gates and the server-down gate are opened, so
        /// restoration comes through the network-up action. With only the server down, the
        /// server-up and network-down gates open and network-up is closed. With both links up, the
        /// gates stay as they are.
        /// </summary>
        void HandleLoggedOutState()
        {
            if (IsNetworkDown)
            {
                TakeActionOnNetworkDown = true;
                TakeActionOnNetworkUp = true;

                TakeActionOnSigServerUp = false;
                TakeActionOnSigServerDown = true;
            }
            else if(IsSignalingServerDown)
            {
                TakeActionOnSigServerUp = true;
                TakeActionOnNetworkDown = true;
                TakeActionOnNetworkUp = false;
            }
         }

         /// <summary>
         /// Acts once per outage: it closes its own gate, opens the up gate, and queues
         /// HandleConnectivityLost on the dispatcher at Send priority.
         /// </summary>
         void PerformNetworkDownAction()
        {
            if (TakeActionOnNetworkDown)
            {
                TakeActionOnNetworkUp = true;
                TakeActionOnNetworkDown = false;

                Application.Current.Dispatcher.BeginInvoke((Action)(() => HandleConnectivityLost(Resources.Message_NetworkUnavailableStatus)), DispatcherPriority.Send);
            }
        }

        /// <summary>
        /// Acts once per restoration and re-arms the down gate. If the server is still down, the
        /// server error is shown instead of restoring connectivity.
        /// </summary>
        void PerformNetworkUpAction()
        {
            if (TakeActionOnNetworkUp)
            {
                TakeActionOnNetworkDown = true;
                TakeActionOnNetworkUp = false;

                if (IsSignalingServerDown)
                {
                    Application.Current.Dispatcher.BeginInvoke((Action)(() => DisplayConnectivityError(Resources.Message_ServerUnavailableStatus)), DispatcherPriority.Send);
                }                

                else
                {
                    Application.Current.Dispatcher.BeginInvoke((Action)(() => HandleConnectivityRestored()), DispatcherPriority.Send);
                }
            }
        }

        /// <summary>
        /// Flips the server gates even when the network is down, but queues HandleConnectivityLost
        /// only when the network is up; with the network down, nothing is shown for the server.
        /// </summary>
        void PerformSigServerDownAction()
        {
            if (TakeActionOnSigServerDown)
            {
                TakeActionOnSigServerUp = true;
                TakeActionOnSigServerDown = false;

                if (!IsNetworkDown)
                {
                Application.Current.Dispatcher.BeginInvoke((Action)(() => HandleConnectivityLost(Resources.Message_ServerUnavailableStatus)), DispatcherPriority.Send);
                
                }
            }
        }

        /// <summary>
        /// Does not check the network flag itself; HandleConnectivityRestored still cannot start a
        /// countdown while the network is down, because StartAutoLoginTimer checks it.
        /// </summary>
        void PerformSigServerUpAction()
        {
            if (TakeActionOnSigServerUp)
            {
                TakeActionOnSigServerDown = true;
                TakeActionOnSigServerUp = false;
                Application.Current.Dispatcher.BeginInvoke((Action)(() => HandleConnectivityRestored()), DispatcherPriority.Send);
                
            }
        }

        /// <summary>
        /// Queued rather than called directly, so the window is changed on its dispatcher thread at
        /// Send, the highest dispatcher priority.
        /// </summary>
        void SetLoginDropDownState(MainWindow.LoginDropDownState state)
        {
            Application.Current.Dispatcher.BeginInvoke(
               (Action)(() =>
               mainWindow.SetLoginDropDownState(state)),
               DispatcherPriority.Send);
        }

        /// <summary>
        /// Queued the same way; used by ResetTimer and by the drop-down error display.
        /// </summary>
        void SetPresenceButtonStateOnLogout()
        {
            Application.Current.Dispatcher.BeginInvoke(
                (Action)(() =>
                    presenceButton.SetPresenceStateOnLogout()),
                DispatcherPriority.Send);
        }
    }
}
