/*
 * Runs a login/logout drop-down and a presence menu, turning login-service and presence-model
 * events into bindable flags for a view. The constructor checks its three services, subscribes to
 * configuration and login-status events, and picks a starting state. Each login status change goes
 * through SetState, which sets the allowed, cancel, progress and error flags for either the login
 * group or the logout group. The commands only raise events for the host. The public Login and
 * Logout methods act only when the login service is in the matching state. Choosing a presence
 * menu item sends a state to the attached IPresenceButtonViewModel, and changes on its presence
 * data model move the selection back without sending anything.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DalteRix.Client.Library.Enumerations;
using Flare.ConfigurationService.CustomEventArgs;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Core;
using Flare.Framework.Interfaces;
using Flare.LoginService.CustomEventArgs;
using Flare.LoginService.Enums;
using Flare.LoginService.Interfaces;
using Flare.PresenceService.CustomEventArgs;
using Framework.Base;
using MainFlareView.Enums;
using MainFlareView.Properties;
using SparkManager;

namespace MainFlareView.ViewModels
{
    /// <summary>
    /// Holds two separate groups of flags, one for the login panel and one for the logout panel,
    /// plus the presence menu collection and its selection.
    /// </summary>
    public class LogInDropDownViewModel : ViewModelBase
    {
        #region Events

        /// <summary>
        /// Each event passes only the view model as the source, so handlers read any data they need
        /// from its properties.
        /// </summary>
        public delegate void LoginEventHandler(object source);
        public delegate void DismissLoginEventHandler(object source);
        public delegate void LogoutEventHandler(object source);
        public delegate void DismissLogoutEventHandler(object source);

        /// <summary>
        /// Raised by LoginCommand. Raising it does not call Login; a login starts only through the
        /// public Login method with a password.
        /// </summary>
        public event LoginEventHandler LoginAction;
        /// <summary>
        /// Raised by CancelLoginCommand only when inState is not LoggingIn.
        /// </summary>
        public event DismissLoginEventHandler DismissLoginAction;
        /// <summary>
        /// Raised by LogoutCommand after any presence message update. Raising it does not call
        /// Logout.
        /// </summary>
        public event LogoutEventHandler LogoutAction;
        /// <summary>
        /// Raised by CancelLogoutCommand only when inState is not LoggingOut.
        /// </summary>
        public event DismissLogoutEventHandler DismissLogoutAction;

        #endregion

        #region Services

        private ILoginService loginService;
        private ILogger loggerService;
        private IConfigurationService configService;

        #endregion

        #region Constructor

        /// <summary>
        /// Throws ArgumentNullException naming the first missing service, before any subscription
        /// is made. The extension is not read from configuration here, so loginExtension stays
        /// empty until SipUserAccount is added or updated.
        /// </summary>
        public LogInDropDownViewModel(ILoginService loginService, ILogger logger,IConfigurationService configurationService)
        {
            if (null == loginService)
            {
                throw new ArgumentNullException("loginService");
            }

            if (null == logger)
            {
                throw new ArgumentNullException("logger");
            }

            if (null == configurationService)
            {
                throw new ArgumentNullException("configurationService");
            }

            this.loginService = loginService;
            loggerService = logger;
            configService = configurationService;
            // Both configuration handlers only refresh the cached loginExtension; neither changes
            // the Extension field directly.
            configService.SettingUpdated += this.SettingUpdated;
            configService.SettingAdded += this.SettingAdded;

            // login service event
            loginService.LoginStatusChanged += loginService_LoginStatusChanged;

            // Allow login only once the login service is ready
            if (loginService.CurrentState == LoginState.Ready)
            {
                // Entering LoginReady copies loginExtension into an empty Extension. At this point
                // both are empty, so nothing visible changes apart from the login flags.
                SetState(LogInDropDownState.LoginReady);
            }
            else
            {
                loggerService.Write(TraceEventType.Information, "Waiting for login service ready state before allowing login.");
                // Idle changes no flags, so isLoginAllowed keeps its false default until the
                // service reports Ready through LoginStatusChanged.
                SetState(LogInDropDownState.Idle);
            }

            // Create the list of presence menu items.
            IEnumerable<PresenceMenuItemViewModel> items = from state in Enum.GetValues(typeof (PresenceMenuItemState)).OfType<PresenceMenuItemState>()
                                                           select new PresenceMenuItemViewModel { PresenceState = state, IsChecked = false };
            // Enum.GetValues yields every PresenceMenuItemState in ascending order of the
            // underlying values, so the unfiltered menu offers every state, each unchecked.
            PresenceMenuItems = new ObservableCollection<PresenceMenuItemViewModel>(items);


        }
       

        #endregion


        #region public Methods

        /// <summary>
        /// Rebuilds the menu with only the states whose matching Show flag is set. For example,
        /// with only ShowAvailableState and ShowBusyState true, the menu holds two new unchecked
        /// items. An enum member outside the six tested here is never kept. selectedMenuItem is not
        /// changed here.
        /// </summary>
        public void FilterDropDown(PresenceCapabilitiesChangedEventArgs e)
        {
            // Create the list of presence menu items.
            IEnumerable<PresenceMenuItemViewModel> items = from state in Enum.GetValues(typeof(PresenceMenuItemState)).OfType<PresenceMenuItemState>()
                                                           where (state == PresenceMenuItemState.Available && e.PresenceCapabilites.ShowAvailableState
                                                              || state == PresenceMenuItemState.Busy && e.PresenceCapabilites.ShowBusyState
                                                              || state == PresenceMenuItemState.Offline && e.PresenceCapabilites.ShowOfflineState
                                                              || state == PresenceMenuItemState.Unavailable && e.PresenceCapabilites.ShowUnavailableState
                                                              || state == PresenceMenuItemState.OutOfOffice && e.PresenceCapabilites.ShowOutOfOfficeState
                                                              || state == PresenceMenuItemState.Automatic && e.PresenceCapabilites.ShowAutomaticState)

                                                           select new PresenceMenuItemViewModel { PresenceState = state, IsChecked = false };

            // The setter raises a PresenceMenuItems change for each assignment, so bindings see
            // null first and then the new collection.
            PresenceMenuItems = null;
            PresenceMenuItems = new ObservableCollection<PresenceMenuItemViewModel>(items);
        }

        /// <summary>
        /// The check is on the login service's own state, not on inState. The drop-down flags
        /// change later, when the service raises LoginStatusChanged, not in this method.
        /// </summary>
        public void Login(string password)
        {
            if (loginService.CurrentState == LoginState.Ready)
            {
                // Grab the password and extension, trim any leading/trailing whitespace
                Password = password;
                // Trims only Extension. The password is passed to StartLogin exactly as given.
                TrimInput();

                // Start login
                loginService.StartLogin(Extension, Password);
            }
            else
            {
                // No login is started and no state or flag changes; the attempt is only logged.
                loggerService.Write(TraceEventType.Error, "Login attempted when the login service is not ready.");
            }
        }

        /// <summary>
        /// Returns true when StartLogout was called. Returns false in any other service state, for
        /// example while still LoggingIn, and then only logs the attempt.
        /// </summary>
        public bool Logout()
        {
            // Logout
            if (loginService.CurrentState == LoginState.LoggedIn)
            {
                loginService.StartLogout();
                return true;
            }
            else
            {
                loggerService.Write(TraceEventType.Error, "Logout attempted when we're not logged in");
                return false;
            }
        }
        #endregion

        #region Private Methods


        #region login service event handlers

        /// <summary>
        /// On error, the branch switches on PreviousState, the step that failed; on success it
        /// switches on CurrentState, the step just reached. For example, an error reported while
        /// LoggingIn gives LoginError with a message, and one reported while LoggingOut gives
        /// LogoutFailed.
        /// </summary>
        private void loginService_LoginStatusChanged(object source, LoginStatusEventArgs e)
        {
            // Check for error
            if (e.HasError)
            {
                // Only a failure during a login or logout step changes the drop-down; an error
                // from any other previous state is only logged.
                switch (e.PreviousState)
                {
                    case LoginState.LoggingIn:
                        SetState(LogInDropDownState.LoginError);

                        // Convert the error to the appropriate resource string
                        LoginErrorMessage = e.DetailedError == SparkManager.ReturnCode.SPARK_RETURN_REAUTH_TOO_MANY_ATTEMPTS ? ConvertLoginError(e.DetailedError) : ConvertLoginError(e.Error);
                        break;

                    case LoginState.LoggingOut:
                        SetState(LogInDropDownState.LogoutFailed);
                        break;

                    default:
                        loggerService.Write(TraceEventType.Warning, "Unhandled LoginStateChangeSucceed state in LogInDropDownViewModel w/an error, Was: " + e.PreviousState + ", New: " + e.CurrentState);
                        break;
                }

            }
            else // No error
            {
                // Each service state maps one-to-one onto a drop-down state, except LoggedIn,
                // which goes through two.
                switch (e.CurrentState)
                {
                    case LoginState.Ready:  // login status changed to
                        SetState(LogInDropDownState.LoginReady);
                        break;

                    case LoginState.LoggingIn: // login status changed to
                        SetState(LogInDropDownState.LoggingIn);
                        break;

                    case LoginState.LoggedIn:
                        // LoggedIn changes no flags, so inState ends as LogoutReady with the
                        // logout controls enabled. The login flags keep the values that LoggingIn
                        // gave them.
                        SetState(LogInDropDownState.LoggedIn);
                        SetState(LogInDropDownState.LogoutReady);
                        break;

                    case LoginState.LoggingOut: // login status changed to
                        SetState(LogInDropDownState.LoggingOut);
                        break;

                    case LoginState.Idle:
                        // Idle changes no flags; the panels keep whatever the previous state
                        // showed.
                        SetState(LogInDropDownState.Idle);
                        break;

                    default:
                        // A state not listed above changes nothing and is logged with both the old
                        // and the new value.
                        loggerService.Write(TraceEventType.Warning, "Unhandled LoginStateChangeSucceed state in LogInDropDownViewModel, Was: " + e.PreviousState + ", New: " + e.CurrentState);
                        break;
                }
            }
        }

        #endregion login service event handlers

        // Trim the extension of any leading/trailing whitespace
        private void TrimInput()
        {
            // Removes only outer whitespace, so " 1234 " becomes "1234". The setter raises a
            // change only when the trimmed text differs.
            Extension = Extension.Trim();
        }

        // Convert login error into a string (for binding to UI)
        private String ConvertLoginError(LoginError loginError)
        {
            // The resource key is the enum member's name. If ResourceManager has no such entry (it
            // returns null) or the entry is blank, the generic LoginError text is used and the
            // missing key is logged.
            string resource = Properties.Resources.ResourceManager.GetString(loginError.ToString());
            if (String.IsNullOrWhiteSpace(resource))
            {
                loggerService.Write(TraceEventType.Error, "Resource not found for key:" + loginError);
                resource = Properties.Resources.LoginError;
            }

            return resource;
        }

        // Convert login error into a string (for binding to UI)
        private String ConvertLoginError(ReturnCode returnCode)
        {
            // Same lookup and fallback as the LoginError overload, keyed by the ReturnCode member
            // name.
            string resource = Properties.Resources.ResourceManager.GetString(returnCode.ToString());
            if (String.IsNullOrWhiteSpace(resource))
            {
                loggerService.Write(TraceEventType.Error, "Resource not found for key:" + returnCode);
                resource = Properties.Resources.LoginError;
            }

            return resource;
        }

        private void CancelLogin()
        {
            // DismissLoginAction is not raised while a login is in progress.
            if (inState == LogInDropDownState.LoggingIn)
            {
                MessageBox.Show("TO DO: Cancel login/logout when in progress");
            }
            else
            {
                // In every other state, including LoginError, cancelling only asks the host to
                // dismiss the panel; the login service is not called.
                NotifyDismissLoginAction();
            }
        }

        private void CancelLogout()
        {
            // DismissLogoutAction is not raised while a logout is in progress.
            if (inState == LogInDropDownState.LoggingOut)
            {
                MessageBox.Show("TO DO: Cancel login/logout when in progress");
            }
            else
            {
                NotifyDismissLogoutAction();
            }
        }

        #region State methods

        /// <summary>
        /// Holds the last value passed to SetState. The constructor always replaces Initial with
        /// LoginReady or Idle. Only the two cancel methods read it.
        /// </summary>
        private LogInDropDownState inState = LogInDropDownState.Initial;
        private enum LogInDropDownState
        {
            Initial,
            LoginReady,
            Idle,
            LoggingIn,
            LoginError,
            LoggedIn,
            LogoutReady,
            LoggingOut,
            LogoutFailed,
        }

        /// <summary>
        /// Records the state first, then sets only the flags of its own panel. Login states never
        /// touch the logout flags and logout states never touch the login flags. Each flag setter
        /// raises a change only when its value actually flips, so assigning the same value again is
        /// silent.
        /// </summary>
        private void SetState(LogInDropDownState state)
        {
            inState = state;
            switch (state)
            {
                case LogInDropDownState.Initial:
                case LogInDropDownState.Idle:
                case LogInDropDownState.LoggedIn:
                    break;

                case LogInDropDownState.LoginReady:       // login is ready to accept login credentials
                    // The configured extension is filled in only when the box is empty, so text
                    // already entered is kept when the state returns to LoginReady.
                    if (String.IsNullOrEmpty(Extension))
                    {
                        Extension = loginExtension;
                    }
                    IsLoginAllowed = true;
                    IsLoginCancelAllowed = true;
                    ShowLoginProgress = false;
                    ShowLoginError = false;
                    break;

                case LogInDropDownState.LoggingIn:        // waiting for login to complete
                    IsLoginAllowed = false;
                    IsLoginCancelAllowed = false;
                    ShowLoginProgress = true;
                    ShowLoginError = false;
                    break;

                // Matches LoginReady except that ShowLoginError is true, so the error stays
                // visible while a retry is allowed.
                case LogInDropDownState.LoginError:       // display login error message
                    IsLoginAllowed = true;
                    IsLoginCancelAllowed = true;
                    ShowLoginProgress = false;
                    ShowLoginError = true;
                    break;

                case LogInDropDownState.LogoutReady:      // login is ready to accept logout request
                    // Sets the logout flags only. The login flags keep the values they had before
                    // this state.
                    IsLogoutAllowed = true;
                    IsLogoutCancelAllowed = true;
                    ShowLogoutProgress = false;
                    break;

                case LogInDropDownState.LoggingOut:       // waiting for logout to complete
                    IsLogoutAllowed = false;
                    IsLogoutCancelAllowed = false;
                    ShowLogoutProgress = true;
                    break;

                // Sets the same flags as LogoutReady, which allows another attempt. No logout
                // error flag is set here.
                case LogInDropDownState.LogoutFailed:     // login tried and failed to logout
                    IsLogoutAllowed = true;
                    IsLogoutCancelAllowed = true;
                    ShowLogoutProgress = false;
                    break;

                default:
                    // Reached only by a value outside the declared members, such as one produced
                    // by a cast.
                    loggerService.Write(TraceEventType.Error, "Unknown drop down state: " + state);
                    break;
            }
        }

        #endregion State methods


        #region event notification methods

        /// <summary>
        /// No-op when nothing is subscribed.
        /// </summary>
        private void NotifyLoginAction()
        {
            if (LoginAction != null)
            {
                LoginAction(this);
            }
        }

        private void NotifyDismissLoginAction()
        {
            if (DismissLoginAction != null)
            {
                DismissLoginAction(this);
            }
        }

        /// <summary>
        /// presenceMessage is the command parameter of LogoutCommand. If it equals the watermark
        /// text, it counts as no input and the presence message is left alone. Otherwise, for
        /// example with a current message of "At lunch" and a parameter of "", an empty message is
        /// sent. LogoutAction is raised in every case.
        /// </summary>
        private void NotifyLogoutAction(String presenceMessage)
        {
            if (presenceMessage != Flare.Framework.Properties.Resources.PresenceMessageWatermark)
            {
                // A null presence message is replaced by an empty one before it is compared and sent.
                if (String.IsNullOrEmpty(presenceMessage))
                    presenceMessage = String.Empty;
                // Sends the message only when it differs from the current one, to avoid a
                // redundant presence update on every logout click. With no PresenceViewModel set,
                // nothing is sent.
                if (presenceViewModel != null && presenceMessage != presenceViewModel.PresenceDataModel.PresenceMessage)
                {
                    // Need to set the presence message regardless of whether the drop-down is enabled or not.
                    SendPresenceMessageUpdate(presenceMessage);
                }
            }
            // Notify that Logout button was clicked.
            if (LogoutAction != null)
            {
                // Raised even when no presence update was sent, so the host always learns of the
                // click.
                LogoutAction(this);
            }
        }

        private void NotifyDismissLogoutAction()
        {
            // No-op when nothing is subscribed.
            if (DismissLogoutAction != null)
            {
                DismissLogoutAction(this);
            }
        }
        #endregion

        #region Extension

        /// <summary>
        /// Holds the part of SipUserAccount before '@'. It is read only when SetState enters
        /// LoginReady with an empty Extension.
        /// </summary>
        private string loginExtension = string.Empty;
        //Configuration event handlers
        private void SettingUpdated(object sender, SettingUpdatedEventArgs args)
        {
            // args.SettingValue is not used; GetLoginExtension reads the setting again from the
            // configuration service.
            string settngName = args.SettingName;
            Value val = args.SettingValue;

            // Ordinal, case-sensitive match on the setting name; every other setting is ignored.
            if ("SipUserAccount".Equals(settngName))
            {
                loginExtension = GetLoginExtension();
            }
        }

        //Configuration event handlers
        private void SettingAdded(object sender, SettingAddedEventArgs args)
        {
            string settngName = args.SettingName;

            // Same as in SettingUpdated: added or updated, the cache is refreshed the same way.
            if ("SipUserAccount".Equals(settngName))
            {
                loginExtension = GetLoginExtension();
            }
        }
        /// <summary>
        /// Takes the text before the first '@'. For example, "1234@host" gives "1234". A value with
        /// no '@', or with '@' as its first character, gives an empty string, as does a missing
        /// setting.
        /// </summary>
        private string GetLoginExtension()
        {
            string extension = string.Empty;
            Value val = configService.GetSettingByName("SipUserAccount");

            if (val != null)
            {
                extension = val.stringValue;
                if (string.IsNullOrEmpty(extension))
                {
                    // A null stringValue becomes empty, so callers never receive null.
                    extension = string.Empty;
                }
                else
                {
                    // find the '@'
                    int index = extension.IndexOf("@", StringComparison.CurrentCultureIgnoreCase);
                    // The check is index > 0, not >= 0, so "@host" yields an empty extension
                    // instead of the whole string.
                    if (index > 0)
                    {
                        extension = extension.Substring(0, index);
                    }
                    else
                    {
                        extension = string.Empty;
                    }
                }
            }
            return extension;
        }
        #endregion
        #endregion Private Methods

        #region Presence Menu

        /// <summary>
        /// Both Automatic and Available map to Active; they differ only in the isCalculated flag
        /// that IsAutoCalculated gives. Unavailable maps to DoNotDisturb, and any other value falls
        /// back to Offline.
        /// </summary>
        private UserPresenceState PresenceMenuStateToUserPresenceState(PresenceMenuItemState menuState)
        {
            UserPresenceState resultState = UserPresenceState.Offline;
            switch (menuState)
            {
                case PresenceMenuItemState.Automatic:
                    resultState = UserPresenceState.Active;
                    break;

                case PresenceMenuItemState.Available:
                    resultState = UserPresenceState.Active;
                    break;

                case PresenceMenuItemState.Busy:
                    resultState = UserPresenceState.Busy;
                    break;

                case PresenceMenuItemState.Offline:
                    resultState = UserPresenceState.Offline;
                    break;

                case PresenceMenuItemState.OutOfOffice:
                    resultState = UserPresenceState.OutOfOffice;
                    break;

                case PresenceMenuItemState.Unavailable:
                    resultState = UserPresenceState.DoNotDisturb;
                    break;

                default:
                    resultState = UserPresenceState.Offline;
                    break;
            }

            return resultState;
        }

        /// <summary>
        /// IsCalculated takes precedence: a calculated presence always shows as Automatic, whatever
        /// its PresenceState.
        /// </summary>
        private PresenceMenuItemState? PresenceToPresenceMenuState(Flare.PresenceService.Interfaces.IPresence presence)
        {
            PresenceMenuItemState? result = null;
            if (presence.IsCalculated)
            {
                result = PresenceMenuItemState.Automatic;
            }
            else
            {
                result = UserPresenceStateToPresenceMenuState(presence.PresenceState);
            }

            return result;
        }

        /// <summary>
        /// The reverse of the menu mapping, but not a round trip. Active becomes Available, never
        /// Automatic, and both Busy and InCall become Busy, so choosing Busy afterwards sends Busy,
        /// not InCall. Any other state gives null, which clears the selection.
        /// </summary>
        private PresenceMenuItemState? UserPresenceStateToPresenceMenuState(UserPresenceState menuState)
        {
            PresenceMenuItemState? resultState = null;

            switch (menuState)
            {
                case UserPresenceState.Active:
                    resultState = PresenceMenuItemState.Available;
                    break;

                case UserPresenceState.Busy:        // fall through
                case UserPresenceState.InCall:
                    resultState = PresenceMenuItemState.Busy;
                    break;

                case UserPresenceState.Offline:
                    resultState = PresenceMenuItemState.Offline;
                    break;

                case UserPresenceState.OutOfOffice:
                    resultState = PresenceMenuItemState.OutOfOffice;
                    break;

                case UserPresenceState.DoNotDisturb:
                    resultState = PresenceMenuItemState.Unavailable;
                    break;

                default:
                    resultState = null;
                    break;
            }

            return resultState;
        }

        /// <summary>
        /// Decides the isCalculated argument sent with a selected state: true only for the
        /// Automatic item.
        /// </summary>
        private bool IsAutoCalculated(PresenceMenuItemState menuState)
        {
            return menuState == PresenceMenuItemState.Automatic;
        }

        #endregion Presence Menu

        #region Presence service

        /// <summary>
        /// PresenceServiceViewModel instance
        /// </summary>
        private IPresenceButtonViewModel presenceViewModel;

        /// <summary>
        /// Update the local contacts Presence Message.
        /// NOTE: this does not affect Limited Presence, or Advanced Presence
        /// </summary>
        /// <param name="message"></param>
        public void SendPresenceMessageUpdate(string message)
        {
            // With no presence view model attached, the message is silently dropped.
            if (presenceViewModel != null)
            {
                presenceViewModel.UpdatePresenceMessage(message);
            }
        }

        /// <summary>
        /// Update the loca contacts Presence State.
        /// NOTE: This does not affect Limited Presence and may not affect Advanced Presence.
        ///       If Advanced Presence is not supported, then this will result in the combined
        ///       presence state equaling this new state.
        ///       If Advanced Presence is supported then this may trigger a new evaluation
        ///       of Advanced Presence rules using this new state, resulting in the
        ///       combined presence state being a different value than this new state.
        /// </summary>
        /// <param name="state"></param>
        public void SendPresenceStateUpdate(UserPresenceState state, bool isCalculated)
        {
            // With no presence view model attached, the state is silently dropped.
            if (presenceViewModel != null)
            {
                presenceViewModel.UpdatePresenceState(state, isCalculated);
            }

        }

        /// <summary>
        /// Presence state event handler.
        /// Listen for updates to the local contact presence state so we update the drop down menu selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PresencePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only PresenceState and IsCalculated changes affect the menu selection.
            if (sender is Flare.PresenceService.Interfaces.IPresence)
            {
                // The is-check above guarantees a non-null result from this cast.
                Flare.PresenceService.Interfaces.IPresence presence = sender as Flare.PresenceService.Interfaces.IPresence;
                // Changes to any other presence property, such as the message, leave the menu
                // selection as it is.
                if (e.PropertyName == "PresenceState" || e.PropertyName == "IsCalculated")
                {

                    // For example, IsCalculated true gives Automatic, and PresenceState InCall
                    // with IsCalculated false gives Busy.
                    PresenceMenuItemState? itemState = PresenceToPresenceMenuState(presence);
                    if (!itemState.HasValue)
                    {
                        // Reset the seletion so nothing is selected.
                        selectedMenuItem = null;
                    }
                    else
                    {
                        // if we call 'SelectedMenuItem = presenceMenuItems.Find(menuItem => menuItem.PresenceState == itemState)' here
                        // it will cause circular evaluation between PresenceState = itemState;
                        // and SelectedMenuItem = value and finally cause StackOverFlow

                        // So directly use presenceMenuItems.Find() instead
                        selectedMenuItem = presenceMenuItems.ToList().Find(menuItem => menuItem.PresenceState == itemState);
                    }
                    // Raised directly, so the view refreshes without running the SelectedMenuItem
                    // setter and nothing is sent back to the presence model. If the current menu
                    // has no item with that state, for example after FilterDropDown removed it,
                    // Find returns null and nothing appears selected.
                    OnPropertyChanged("SelectedMenuItem");
                }
            }
        }

        #endregion Presence service

        #region Properties

        

        /// <summary>
        /// Starts true. Its setter raises a change on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        private bool presenceDropDownEnabled = true;
        /// <summary>
        /// Written by the SelectedMenuItem setter, which sends the state, and by
        /// PresencePropertyChanged, which does not.
        /// </summary>
        private PresenceMenuItemViewModel selectedMenuItem;
        /// <summary>
        /// Replaced as a whole by the constructor and by FilterDropDown; items are never added to
        /// or removed from an existing collection.
        /// </summary>
        private ObservableCollection<PresenceMenuItemViewModel> presenceMenuItems;

        /// <summary>
        /// SelectedMenuItem
        /// </summary>
        public PresenceMenuItemViewModel SelectedMenuItem
        {
            get
            {
                return selectedMenuItem;
            }
            // This setter raises no SelectedMenuItem change. It has no equality check, so choosing
            // the same item again sends the update again. A null value is stored but sends
            // nothing.
            set
            {
                // Call this whether the drop-down is enabled or not sepcifically for the
                // initial value specified by the presence service which is called while
                // the drop-down is disabled.
                selectedMenuItem = value;
                if (value != null)
                {
                    // For example, choosing Unavailable sends DoNotDisturb with isCalculated
                    // false, and choosing Automatic sends Active with isCalculated true.
                    UserPresenceState iState = PresenceMenuStateToUserPresenceState(selectedMenuItem.PresenceState);
                    SendPresenceStateUpdate(iState,IsAutoCalculated(selectedMenuItem.PresenceState));
                }
            }
        }

        /// <summary>
        /// PresenceMenuItems
        /// </summary>
        public ObservableCollection<PresenceMenuItemViewModel> PresenceMenuItems
        {
            get { return presenceMenuItems; }
            // Raises a change even when the same collection is assigned again.
            set
            {
                presenceMenuItems = value;
                OnPropertyChanged("PresenceMenuItems");
            }
        }

        /// <summary>
        /// PresenceDropDownEnabled
        /// </summary>
        public bool PresenceDropDownEnabled
        {
            get
            {
                return presenceDropDownEnabled;
            }
            // Raises a change even when the value is unchanged.
            set
            {
                presenceDropDownEnabled = value;
                OnPropertyChanged("PresenceDropDownEnabled");
            }
        }

        #endregion Properties

        #region LoginPanel


        /// <summary>
        /// False until the service reports Ready or a login error occurs, so the login button
        /// starts disabled.
        /// </summary>
        private bool isLoginAllowed = false;
        
        /// <summary>
        /// Starts true even before the service is ready. Only LoggingIn sets it false.
        /// </summary>
        private bool isLoginCancelAllowed = true;
        
        private bool showLoginProgress = false;
        
        private bool showLoginError = false;

        /// <summary>
        /// Both start as empty strings, so the Equals calls in the setters have a non-null
        /// receiver.
        /// </summary>
        private string extension = string.Empty;
        private string password = string.Empty;

        /// <summary>
        /// Set only by the error branch of loginService_LoginStatusChanged. Later states do not
        /// clear it; they only change ShowLoginError.
        /// </summary>
        private string loginErrorMessage = string.Empty;

       
        #region Login Commands

        /// <summary>
        /// Relay command for login button click
        /// </summary>
        private RelayCommand loginCommand;

        /// <summary>
        /// Relay command for login cancel button click
        /// </summary>
        private RelayCommand cancelLoginCommand;

        /// <summary>
        /// Login button click handler.
        /// </summary>
        public ICommand LoginCommand
        {
            get
            {
                // Created once on first access. CanExecute always returns true, so the command
                // never disables itself; enabling is carried by the separate IsLoginAllowed flag.
                // Executing it only raises LoginAction.
                return loginCommand ?? (loginCommand = new RelayCommand(param => NotifyLoginAction(), param => true));
            }
        }

        /// <summary>
        /// Login Cancel button click handler.
        /// </summary>
        public ICommand CancelLoginCommand
        {
            get
            {
                // Created once on first access, always executable. It runs CancelLogin, which
                // decides from inState whether to dismiss.
                return cancelLoginCommand ?? (cancelLoginCommand = new RelayCommand(param => CancelLogin(), param => true));
            }
        }
        #endregion Login Commands

        #region Login Properties

        /// <summary>
        /// IsLoginAllowed
        /// </summary>
        public bool IsLoginAllowed
        {
            get
            {
                return isLoginAllowed;
            }
            set
            {
                // A change notification is raised only when the value actually changes, so
                // SetState can assign the same value repeatedly without extra notifications. The
                // other bool flags follow the same pattern.
                if (!isLoginAllowed.Equals(value))
                {
                    isLoginAllowed = value;
                    OnPropertyChanged("IsLoginAllowed");
                }
            }
        }

        /// <summary>
        /// IsLoginCancelAllowed
        /// </summary>
        public bool IsLoginCancelAllowed
        {
            get
            {
                return isLoginCancelAllowed;
            }
            set
            {
                if (!isLoginCancelAllowed.Equals(value))
                {
                    isLoginCancelAllowed = value;
                    OnPropertyChanged("IsLoginCancelAllowed");
                }
            }
        }

        /// <summary>
        /// ShowLoginProgress
        /// </summary>
        public bool ShowLoginProgress
        {
            get
            {
                return showLoginProgress;
            }
            set
            {
                if (!showLoginProgress.Equals(value))
                {
                    showLoginProgress = value;
                    OnPropertyChanged("ShowLoginProgress");
                }
            }
        }

        /// <summary>
        /// ShowLoginError
        /// </summary>
        public bool ShowLoginError
        {
            get
            {
                return showLoginError;
            }
            set
            {
                if (!showLoginError.Equals(value))
                {
                    showLoginError = value;
                    OnPropertyChanged("ShowLoginError");
                }
            }
        }

        /// <summary>
        /// Extension
        /// </summary>
        public string Extension
        {
            get
            {
                return extension;
            }
            set
            {
                // Ordinal comparison: "1234" and " 1234" count as different, so trimming in Login
                // raises a change.
                if (!extension.Equals(value))
                {
                    extension = value;
                    OnPropertyChanged("Extension");
                }
            }
        }

        /// <summary>
        /// Password
        /// </summary>
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                // Set by Login just before StartLogin. The same value is passed to the service.
                if (!password.Equals(value))
                {
                    password = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        /// <summary>
        /// LoginErrorMessage
        /// </summary>
        public string LoginErrorMessage
        {
            get
            {
                return loginErrorMessage;
            }
            set
            {
                // Setting the same text again raises no change, so two errors with the same
                // message notify only once.
                if (!loginErrorMessage.Equals(value))
                {
                    loginErrorMessage = value;
                    OnPropertyChanged("LoginErrorMessage");
                }
            }
        }
        #endregion Login Properties

        #endregion LoginPanel

        #region LogoutPanel

       

        /// <summary>
        /// False until the service reaches LoggedIn, after which LogoutReady enables it.
        /// </summary>
        private bool isLogoutAllowed = false;
        
        /// <summary>
        /// Starts true. Only LoggingOut sets it false.
        /// </summary>
        private bool isLogoutCancelAllowed = true;
        
        /// <summary>
        /// True only while inState is LoggingOut.
        /// </summary>
        private bool showLogoutProgress = false;
        
        private bool showLogoutError = false;

       
        /// <summary>
        /// Starts empty; SetState never assigns it.
        /// </summary>
        private string logoutErrorMessage = string.Empty;

   

        #region Logout Commands

        /// <summary>
        /// Relay command for logout button click
        /// </summary>
        private RelayCommand logoutCommand;

        /// <summary>
        /// Relay command for logout cancel button click
        /// </summary>
        private RelayCommand cancelLogoutCommand;

        /// <summary>
        /// Logout button click handler
        /// </summary>
        public ICommand LogoutCommand
        {
            get
            {
                // The command parameter is cast to string, so a null parameter passes through as
                // null and is turned into an empty message. Executing it raises LogoutAction but
                // never calls Logout.
                return logoutCommand ?? (logoutCommand = new RelayCommand(param => NotifyLogoutAction((string) param),
                                                                          param => true));
            }
        }

        /// <summary>
        /// Logout Cancel button click handler.
        /// </summary>
        public ICommand CancelLogoutCommand
        {
            get
            {
                // Created once on first access, always executable. It runs CancelLogout, which
                // dismisses only when not LoggingOut.
                return cancelLogoutCommand ??
                       (cancelLogoutCommand = new RelayCommand(param => CancelLogout(), param => true));
            }
        }

        #endregion Logout Commands

        #region Logout Properties

        /// <summary>
        /// IsLogoutAllowed
        /// </summary>
        public bool IsLogoutAllowed
        {
            get
            {
                return isLogoutAllowed;
            }
            set
            {
                // Notifies only on a real change, like the login flags.
                if (!isLogoutAllowed.Equals(value))
                {
                    isLogoutAllowed = value;
                    OnPropertyChanged("IsLogoutAllowed");
                }
            }
        }

        /// <summary>
        /// IsLogoutCancelAllowed
        /// </summary>
        public bool IsLogoutCancelAllowed
        {
            get
            {
                return isLogoutCancelAllowed;
            }
            set
            {
                // Notifies only on a real change; SetState changes it only in LogoutReady,
                // LoggingOut and LogoutFailed.
                if (!isLogoutCancelAllowed.Equals(value))
                {
                    isLogoutCancelAllowed = value;
                    OnPropertyChanged("IsLogoutCancelAllowed");
                }
            }
        }

        /// <summary>
        /// ShowLogoutProgress
        /// </summary>
        public bool ShowLogoutProgress
        {
            get
            {
                return showLogoutProgress;
            }
            set
            {
                // Notifies only on a real change; only LoggingOut sets it true.
                if (!showLogoutProgress.Equals(value))
                {
                    showLogoutProgress = value;
                    OnPropertyChanged("ShowLogoutProgress");
                }
            }
        }

        /// <summary>
        /// ShowLogoutError
        /// </summary>
        public bool ShowLogoutError
        {
            get
            {
                return showLogoutError;
            }
            set
            {
                // Notifies only on a real change; SetState never assigns it.
                if (!showLogoutError.Equals(value))
                {
                    showLogoutError = value;
                    OnPropertyChanged("ShowLogoutError");
                }
            }
        }

     

        /// <summary>
        /// LogoutErrorMessage
        /// </summary>
        public string LogoutErrorMessage
        {
            get
            {
                return logoutErrorMessage;
            }
            set
            {
                // Notifies only on a real change.
                if (!logoutErrorMessage.Equals(value))
                {
                    logoutErrorMessage = value;
                    OnPropertyChanged("LogoutErrorMessage");
                }
            }
        }
        #endregion Logout Properties

        #endregion LogoutPanel


        /// <summary>
        /// Assigning the view model also moves the PropertyChanged subscription that keeps the menu
        /// selection in step with presence.
        /// </summary>
        public IPresenceButtonViewModel PresenceViewModel
        {
            get
            {
                return presenceViewModel;
            }

            set
            {
                // Detaches from the previous presence data model only when a different instance,
                // or null, is assigned.
                if (presenceViewModel != null && presenceViewModel != value)
                {
                    presenceViewModel.PresenceDataModel.PropertyChanged -=
                        new System.ComponentModel.PropertyChangedEventHandler(PresencePropertyChanged);
                }
                presenceViewModel = value;
                // Attaches to the new data model so PresencePropertyChanged can update the
                // selection. Assigning null leaves nothing attached.
                if (presenceViewModel != null)
                {
                    presenceViewModel.PresenceDataModel.PropertyChanged +=
                        new System.ComponentModel.PropertyChangedEventHandler(PresencePropertyChanged);
                    
                }
            }
        }

        /// <summary>
        /// Starts with the server-not-responding resource text. The setter raises a change on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        private String presenceServerErrorMessage = Properties.Resources.Message_ImAndPresenceServerNotResponding;
        public String PresenceServerErrorMessage
        {
            get { return presenceServerErrorMessage; }
            set { presenceServerErrorMessage = value; OnPropertyChanged("PresenceServerErrorMessage"); }
        }
    }
}
