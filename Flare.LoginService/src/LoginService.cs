using System;
using System.Diagnostics;
using System.Windows.Threading;
using Flare.ConfigurationService.Constants;
using Flare.ConfigurationService.CustomEventArgs;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Constants;
using Flare.LoginService.CustomEventArgs;
using Flare.LoginService.Enums;
using Flare.LoginService.Interfaces;
using DalteRix.Modules.Common.Events;
using DalteRix.Modules.Common.Events.EventArgs;
using Galdevia.UCA.Logger;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using SparkManager;


namespace Flare.LoginService
{
    /// <summary>
    /// Handles login requests from the UI, e.g. those from LogIn screen.
    /// </summary>
    public class LoginPerformer
    {
        /// <summary>
        /// IEngine
        /// </summary>
        private readonly IEngine engine;
        /// <summary>
        /// private variable for LoginService
        /// </summary>
        private readonly LoginService service;
        private CustomEvent customEvt;

        #region constructor / destructor

        /// <summary>
        /// LoginPerformer Constructor
        /// </summary>
        /// <param name="service"></param>
        internal LoginPerformer(LoginService service)
        {
            this.service = service;
            engine = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>();
            engine.MessageReceived += OnReceivedMessage;
        }

        #endregion

        #region private methods
        /// <summary>
        /// on received message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnReceivedMessage(object sender, ReceivedEventArgs e)
        {
            if (e.msg is SparkManager.LoginStatusEvent)
            {
                var loginStatus = e.msg as SparkManager.LoginStatusEvent;
                // Unlike the other branches, only the registered flag is read here. The return
                // code is computed but not used.
                var returnCode = (ReturnCode)loginStatus.statusCode;
                if (loginStatus.registered)
                {
                    if (service.CurrentState == LoginState.LOGGING_IN)
                    {
                        service.ChangeState(LoginState.LOGGED_IN);
                    }
                }
                else
                {
                    if (service.CurrentState == LoginState.LOGGING_OUT)
                    {
                        // Two separate changes are made so that NOT_LOGGED_IN is published and
                        // reaches the policy module before the state settles at UNINIT, the only
                        // state from which StartLogin proceeds.
                        service.ChangeState(LoginState.NOT_LOGGED_IN);
                        service.ChangeState(LoginState.UNINIT);
                    }
                    else if (service.CurrentState == LoginState.LOGGED_IN)
                    {
                        // The engine lost registration while logged in. The full sequence is
                        // replayed so that subscribers and the policy module see the same steps as
                        // a normal logout. NOT_LOGGED_IN must come before UNINIT, because only
                        // NOT_LOGGED_IN triggers the policy module's logout handling.
                        service.ChangeState(LoginState.LOGGING_OUT);
                        service.ChangeState(LoginState.NOT_LOGGED_IN);
                        service.ChangeState(LoginState.UNINIT);
                    }
                }
            }
            else if (e.msg is LoginResponse)
            {
                var response = e.msg as LoginResponse;
                var returnCode = (ReturnCode)response.statusCode;

                // Replies that arrive outside LOGGING_IN are ignored, e.g. a late reply after a
                // timeout has already reset to UNINIT. A successful reply changes nothing here.
                // LOGGED_IN is only reached through LoginStatusEvent with registered set.
                if (service.CurrentState != LoginState.LOGGING_IN)
                {
                    return;
                }

                if (returnCode != ReturnCode.SUCCESS)
                {
                    service.ChangeState(LoginState.UNINIT, LoginError.LOGIN_INVALID, returnCode);
                }
            }
            else if (e.msg is LogoffResponse)
            {
                var response = e.msg as LogoffResponse;
                var returnCode = (ReturnCode)response.statusCode;
                // A successful logoff reply changes nothing. The move out of LOGGING_OUT comes
                // from the unregistered LoginStatusEvent. A failed reply returns to LOGGED_IN with
                // the error.
                if (service.CurrentState != LoginState.LOGGING_OUT)
                {
                    return;
                }

                if (returnCode != ReturnCode.SUCCESS)
                {
                    service.ChangeState(LoginState.LOGGED_IN, LoginError.LOGOUT_INVALID, returnCode);
                }
            }
            else if (e.msg is RegistrationStateChangeEvent)
            {
                var state = (RegistrationStateChangeEvent)e.msg ;
                
                if (null != state)
                {
                    // FAILED and the multiple-contacts flag are acted on. The active-ID flag is
                    // passed along but not used.
                    service.ProcessRegistrationStateChangeEvent((RegistrationState)state.state, state.MultipleContactsRegistered, state.ActiveID);
                }
            }
            else if (e.msg is LoginCompleteRequest)
            {
                var response = e.msg as LoginCompleteRequest;
                var returnCode = (ReturnCode)response.returnCode;
                if (CertErrorConstants.ErrorTitles.ContainsKey(returnCode) == true)
                {
                    // A failed certificate revocation check does not drop an established session.
                    // Every other listed certificate error resets to UNINIT whatever the current
                    // state is.
                    if (!((service.CurrentState == LoginState.LOGGED_IN) && (returnCode == ReturnCode.AppCertificateRevocationCheckFail)))
                    {
                        service.ChangeState(LoginState.UNINIT, LoginError.LOGIN_INVALID, returnCode);
                    }
                }
                // This check runs even if the certificate check above already changed state. The
                // first change leaves UNINIT, and a repeated UNINIT with an error is still
                // published.
                if (returnCode == ReturnCode.NoMappedAddress)
                {
                    service.ChangeState(LoginState.UNINIT, LoginError.LOGIN_INVALID, returnCode);
                }
            }
        }


        #endregion

        #region internal methods
        /// <summary>
        /// do login
        /// </summary>
        /// <param name="extension"></param>
        /// <param name="password"></param>
        /// <param name="forced"></param>
        internal void DoLogin(string extension, string password, bool forced)
        {
            // The state is set to LOGGING_IN before the request goes out, so that a reply which
            // arrives quickly passes the LOGGING_IN check in OnReceivedMessage.
            service.ChangeState(LoginState.LOGGING_IN);

            engine.RequestLogin(extension, password, forced, 1);
        }

        /// <summary>
        /// do logout
        /// </summary>
        /// <param name="forced"></param>
        internal void DoLogout(bool forced)
        {
            // LOGGING_OUT is set before the engine request so that the unregistered status and the
            // logoff reply are matched to this logout.
            service.ChangeState(LoginState.LOGGING_OUT);
            engine.RequestLogoff(true, forced);
        }
        #endregion
    }

    /// <summary>
    /// Provides operations for general login handling.
    /// </summary>
    public class LoginService : ILoginService
    {
        #region Events

        /// <summary>
        /// Event is fired upon any major changes to the login state, e.g. after login, logout or process termination.
        /// For login errors, a subscriber can determine the reason for failure from LoginStatus.error, 
        /// and if the reason is internal, it can also get detailed error code from LoginStatus.detailedErrorCode
        /// </summary>
        public event EventHandler<LoginStatusEventArgs> LoginStatusChanged;
        /// <summary>
        /// Event is fired for each registration state change.
        /// </summary>
        public event EventHandler RegistrationStateChanged = delegate(object e, EventArgs args) { };
        /// <summary>
        /// Event is fired when the engine reports that the user's contact is registered more than once.
        /// </summary>
        public event EventHandler MultipleContactsRegistered = delegate(object e, EventArgs args) { };

        #endregion

        #region Private fields

        /// <summary>
        /// LoginPerformer property
        /// </summary>
        private readonly LoginPerformer performer;
        /// <summary>
        /// state lock object
        /// </summary>
        private readonly object stateLock = new object();
        private LoginState currentState;
        /// <summary>
        /// IConfigurationService property
        /// </summary>
        private readonly IConfigurationService configService;
        /// <summary>
        /// IEventAggregator property
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// yes to Initialize ; no to not
        /// </summary>
        private bool isInitialized = false;
        /// <summary>
        /// Time out property
        /// </summary>
        private DispatcherTimer loginServiceTimer;
        /// <summary>
        /// Policy Module Property
        /// </summary>
        private readonly IPolicyModule policyModule = ServiceLocator.Current.GetInstance<IPolicyModule>(typeof(IPolicyModule).FullName);
        /// <summary>
        /// require a logout yes or no
        /// </summary>
        private bool isLogoutRequired;
        /// <summary>
        /// Logger
        /// </summary>
        private readonly ILogger logger;
        #endregion

        #region constructor / destructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configService"></param>
        public LoginService(IConfigurationService configService, IEventAggregator eventAggregator, ILogger logger)
        {
            if (configService == null)
            {
                throw new ArgumentNullException("configService");
            }
            if (logger == null)
            {
                throw new ArgumentNullException("logger");
            }

            this.configService = configService;
            this.eventAggregator = eventAggregator;
            this.logger = logger;

            configService.ConfigSvcStateChanged += ConfigStateChanged;

            // The performer subscribes to engine messages in its own constructor. This must run
            // after the fields it calls back into are set.
            performer = new LoginPerformer(this);

            // NONE blocks StartLogin until the configuration service reports DATA_AVAILABLE and
            // the state becomes UNINIT.
            currentState = LoginState.NONE;
            loginServiceTimer = new DispatcherTimer();
            loginServiceTimer.Tick += TimerElapsedEventHandler;
            // The value is in milliseconds, e.g. "30000" gives 30 seconds. If the key is absent,
            // Convert.ToInt32 of null yields 0, so the interval is zero.
            loginServiceTimer.Interval = new TimeSpan(0, 0, 0, 0, Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["LoginServiceTimeout"]));
        }

        #endregion

        # region Public Properties

        /// <summary>
        /// CurrentState property
        /// </summary>
        public LoginState CurrentState
        {
            get
            {
                lock (stateLock)
                {
                    return currentState;
                }
            }
        }

        /// <summary>
        /// IsLoggedIn property
        /// </summary>
        public bool IsLoggedIn
        {
            get
            {
                lock (stateLock)
                {
                    // This nests the same lock inside CurrentState. It is allowed because Monitor
                    // locks are re-entrant.
                    return CurrentState == LoginState.LOGGED_IN;
                }
            }
        }

        /// <summary>
        /// RequireLogout property
        /// </summary>
        public bool RequireLogout
        {
            get { return isLogoutRequired; }
            set { isLogoutRequired = value; }
        }


        #endregion

        #region Public methods
        /// <summary>
        /// Login Service Request
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public void StartLogin(string username, string password)
        {
            // The default is a forced login.
            StartLogin(username, password, true);   // Default to forced login.
        }

        /// <summary>
        /// login Service Request
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="forced"></param>
        public void StartLogin(string username, string password, bool forced)
        {
            // Login proceeds only from UNINIT. Calls made in any other state, including during a
            // login already in progress, do nothing. The field is read without the state lock
            // here.
            if (currentState == LoginState.UNINIT)
            {
               
                configService.HandleCredentialInfo(username, password);
                performer.DoLogin(username, password, forced);
                // The timer starts after the request has been sent, if the login is still pending.
                // When it fires, it resets to UNINIT with a TIMEOUT error unless some state change
                // has stopped it first.
                lock (stateLock)
                {
                    if (currentState == LoginState.LOGGING_IN)
                    {
                        loginServiceTimer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// start logout
        /// </summary>
        public void StartLogout()
        {
            // The default is a non-forced logout.
            StartLogout(false);
        }

        /// <summary>
        /// start logout
        /// </summary>
        /// <param name="forced"></param>
        public void StartLogout(bool forced)
        {
            // A logout is also allowed while a login is still pending. It cancels the login
            // timeout through ChangeState.
            if (currentState == LoginState.LOGGED_IN || currentState == LoginState.LOGGING_IN)
            {
                performer.DoLogout(forced);
            }
        }

        #endregion


        /// <summary>
        /// TimerElapsedEventHandler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        internal void TimerElapsedEventHandler(object sender, EventArgs e)
        {
            ChangeState(LoginState.UNINIT, LoginError.INTERNAL_ERROR, ReturnCode.TIMEOUT);
        }

        #region Internal methods
        internal void ChangeState(LoginState newState)
        {            
            ChangeState(newState, LoginError.NONE, ReturnCode.SUCCESS);
        }

        /// <summary>
        /// Event Handler for Registration state.
        /// </summary>
        ///
        internal void ProcessRegistrationStateChangeEvent(RegistrationState state, bool isMultipleContactsRegistered, bool isActiveId)
        {
            if (RegistrationState.FAILED == state)
            {
                // The handler is initialised with an empty delegate, so this call needs no null
                // check.
                RegistrationStateChanged(this, EventArgs.Empty);
            }

            if (isMultipleContactsRegistered)
            {
                MultipleContactsRegistered(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// change state
        /// </summary>
        /// <param name="newState"></param>
        /// <param name="error"></param>
        /// <param name="detailedError"></param>
        internal void ChangeState(LoginState newState, LoginError error, ReturnCode detailedError)
        {
            lock (stateLock)
            {
                // While RequireLogout is true, every state change is ignored and the stored state
                // does not move. Engine replies, timeouts and config results that arrive in this
                // window are lost.
                if (RequireLogout == true)
                {
                    // SparkManager is being logged out for policy change.
                    return;
                }

                LoginState previousState;

                // Every state change, including a same-state one, stops the login timeout. So any
                // engine reply or config result that reaches this point cancels a pending timeout.
                loginServiceTimer.Stop();
                previousState = currentState;
                currentState = newState;

                // A repeat of the current state with no error is dropped silently. An error is
                // always reported, even when the state is unchanged, e.g. UNINIT to UNINIT on
                // timeout.
                if (error == LoginError.NONE && previousState == newState)
                {
                    return;
                }

                // Subscribers and the policy module run while the state lock is held. The state
                // they see is the one just set.
                NotifyStateChange(currentState, previousState, error, detailedError);

                NotifyFlarePolicyModule(currentState);
            }
        }
        #endregion Internal methods

        #region Private methods

        /// <summary>
        /// config state changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ConfigStateChanged(object sender, ConfigSvcStateChangedEventArgs args)
        {
            ConfigServiceState configSvcState = args.State;

            // Only log in if haven't already.
            //
            if (!isInitialized)
            {
                switch (configSvcState)
                {
                    // The first successful contact enables login, and after that later config
                    // results are ignored. HTTP_FAILED leaves isInitialized false, so a later
                    // DATA_AVAILABLE can still enable login.
                    case ConfigServiceState.DATA_AVAILABLE: // Login for the first time after successfully contacting the Web Service.
                        ChangeState(LoginState.UNINIT);
                        isInitialized = true;
                        break;

                    case ConfigServiceState.HTTP_FAILED:    // Failed to contact the Web Service. Leave the login unavailable so that we can't login without contacting the WS.
                        ChangeState(LoginState.NOT_LOGGED_IN);
                        break;
                }
            }
        }

        /// <summary>
        /// notify on state change
        /// </summary>
        /// <param name="currentState"></param>
        /// <param name="previousState"></param>
        /// <param name="error"></param>
        /// <param name="detailedError"></param>
        private void NotifyStateChange(LoginState currentState, LoginState previousState, LoginError error, ReturnCode detailedError)
        {
            Log("LOGIN_STATE: Login state has changed (currentState='{0}', previousState='{1}', error='{2}', detailedError='{3}')",
                currentState, previousState, error, detailedError);

            if (LoginStatusChanged != null)
            {
                var args = new LoginStatusEventArgs(currentState, previousState, error, detailedError);
                LoginStatusChanged(this, args);

            }
            // No null check is made for eventAggregator, so a null aggregator passed to the
            // constructor fails here on the first change that is published.
            eventAggregator.GetEvent<DalteRix.Modules.Common.Events.LoginStatusEvent>().Publish(new LoginStatusEventArg(previousState,currentState,error,detailedError));
        }

        /// <summary>
        /// notify flare policy module
        /// </summary>
        /// <param name="currentState"></param>
        private void NotifyFlarePolicyModule(LoginState currentState)
        {
            if (currentState == LoginState.NOT_LOGGED_IN)
            {
                // Only NOT_LOGGED_IN reaches the policy module. A direct reset to UNINIT, such as
                // on timeout or error, does not.
                policyModule.HandleLogout();
            }
        }

        /// <summary>
        /// Logging wrapper
        /// </summary>
        /// <param name="format"></param>
        /// <param name="args"></param>
        private void Log(string format, params object[] args)
        {
            Log(TraceEventType.Information, format, args);
        }

        /// <summary>
        /// Logging wrapper
        /// </summary>
        /// <param name="type"></param>
        /// <param name="format"></param>
        /// <param name="args"></param>
        private void Log(TraceEventType type, string format, params object[] args)
        {
            // formatting is performed unconditionally because tracing must be easy to turn-on and off
            string str = string.Format(format, args);

            if (logger != null)
            {
                logger.Write(type, str);
            }
        }
        #endregion  Private methods
    }

}
