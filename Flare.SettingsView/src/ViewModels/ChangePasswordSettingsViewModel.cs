/*
 * Runs a change-password form. The view hands over its three PasswordBox controls through
 * commands, and each handoff re-checks whether the confirm button may be enabled. A request goes
 * through ProcessChangePasswordConfirmation, which asks for log-off confirmation while a session
 * is active, or through the forced-change confirm command. Both end in ProcessChangePassword,
 * which checks the fields locally, calls the adapter service and maps the returned code to a
 * dialog. Complexity rules from the adapter become header, description and rule-set text.
 * Initialize must run before any of these paths, because they use the injected services.
 */
using DalteRix.Client.Library;
using DalteRix.Client.Library.Enumerations;
using DalteRix.Modules.Common.Base;
using DalteRix.Modules.Views.Common.Events;
using DalteRix.Modules.WidgetModules.DialogWidget;
using DalteRix.Modules.WidgetModules.DialogWidget.Entities;
using DalteRix.Modules.WidgetModules.DialogWidget.Templates;
using Flare.ConfigurationService.Interfaces;
using Flare.ConfigurationService.Service;
using Flare.Framework.Enums;
using Flare.OnexPService.Interfaces;
using Flare.SettingsView.Enum;
using Flare.SettingsView.Properties;
using Framework.Base;
using Flare.SessionService.Interfaces;
using Flare.LoginService.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Controls;
using System.Windows.Input;

namespace Flare.SettingsView.ViewModels
{
    public class ChangePasswordSettingsViewModel : ViewModelBase, IChangePasswordSettingsViewModel
    {
        #region Class Variables
        private IAdapterService adapterService;
        private SessionService.Interfaces.ISessionService sessionService;
        private ILoginService loginService;
        /// <summary>
        /// Resolved from ServiceLocator as the field is initialized, not injected, so
        /// ServiceLocator.Current must already be set when this view model is constructed.
        /// </summary>
        private IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        /// <summary>
        /// The controls themselves are kept, not their text, so every check reads the current
        /// Password value. Each stays null until the view runs the matching Get...PasswordCommand.
        /// </summary>
        private PasswordBox oldPassword;
        private PasswordBox newPassword;
        private PasswordBox confirmNewPassword;
        /// <summary>
        /// Backs IsChangePasswordViewVisible, which a successful change from the normal, non-forced
        /// view sets back to false.
        /// </summary>
        private bool isChangePasswordViewVisible = false;
        private IDialogManager dialogManager;
        /// <summary>
        /// While true, a successful change leaves forced mode through the cancel handler instead of
        /// logging out; the window header is hidden meanwhile.
        /// </summary>
        private bool isForceChangePassword = false;
        private bool isForceChangePasswordConfirmButtonEnabled = false;
        private string passwordComplexityRuleDescription;
        private string passwordComplexityRuleSet;
        private string passwordComplexityRuleHeader;
        private string errorMessage;
        private DelegateCommand<PasswordBox> getOldPasswordCommand;
        private DelegateCommand<PasswordBox> getNewPasswordCommand;
        private DelegateCommand<PasswordBox> getConfirmNewPasswordCommand;
        private ICommand forceChangePasswordConfirm;
        private ICommand forceChangePasswordCancel;
        #endregion

        #region Constructor
        /// <summary>
        /// Only the commands are built here; the services stay null until Initialize runs.
        /// </summary>
        public ChangePasswordSettingsViewModel()
        {
            // Each of these commands stores the PasswordBox passed as its parameter and then
            // re-evaluates the confirm button, so the view can run them again after the text
            // changes.
            GetOldPasswordCommand = new DelegateCommand<PasswordBox>(ExecuteGetOldPasswordCommand);
            GetNewPasswordCommand = new DelegateCommand<PasswordBox>(ExecuteGetNewPasswordCommand);
            GetConfirmNewPasswordCommand = new DelegateCommand<PasswordBox>(ExecuteGetConfirmNewPasswordCommand);
            
            // These forced-change commands take no parameter and have no can-execute check; the
            // confirm button's enabled state is bound to IsForceChangePasswordConfirmButtonEnabled
            // instead.
            ForceChangePasswordConfirm = new DelegateCommand(ExecuteForceChangePasswordConfirmCommand);
            ForceChangePasswordCancel = new DelegateCommand(ExecuteForceChangePasswordCancelCommand);
        }

        /// <summary>
        /// Unity calls this injection method after construction. Calling ProcessChangePassword,
        /// ProcessChangePasswordConfirmation or ShowChangePasswordComplexityRules before it would
        /// dereference null services.
        /// </summary>
        [InjectionMethod]
        public void Initialize(IAdapterService adapterService, ILoginService loginService, SessionService.Interfaces.ISessionService sessionService, IDialogManager dialogManager)
        {
            this.adapterService = adapterService;
            this.sessionService = sessionService;
            this.loginService = loginService;
            this.dialogManager = dialogManager;
        }
        #endregion
        #region Properties

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        public bool IsChangePasswordViewVisible
        {
            get
            {
                return isChangePasswordViewVisible;
            }
            set
            {
                isChangePasswordViewVisible = value;
                NotifyOfPropertyChanged(() => IsChangePasswordViewVisible);
            }
        }

        public DelegateCommand<PasswordBox> GetOldPasswordCommand
        {
            get
            {
                return getOldPasswordCommand;
            }
            set
            {
                getOldPasswordCommand = value;
            }
        }

        public DelegateCommand<PasswordBox> GetNewPasswordCommand
        {
            get
            {
                return getNewPasswordCommand;
            }
            set
            {
                getNewPasswordCommand = value;
            }
        }

        public DelegateCommand<PasswordBox> GetConfirmNewPasswordCommand
        {
            get
            {
                return getConfirmNewPasswordCommand;
            }
            set
            {
                getConfirmNewPasswordCommand = value;
            }
        }

        public string PasswordComplexityRuleDescription
        {
            get
            {
               return passwordComplexityRuleDescription;
            }
            set
            {
                passwordComplexityRuleDescription = value;
                NotifyOfPropertyChanged(() => PasswordComplexityRuleDescription);
            }
        }

        public string PasswordComplexityRuleHeader
        {
            get
            {
                return passwordComplexityRuleHeader;
            }
            set
            {
                passwordComplexityRuleHeader = value;
                NotifyOfPropertyChanged(() => PasswordComplexityRuleHeader);
            }
        }

        public string PasswordComplexityRuleSet
        {
            get
            {
                return passwordComplexityRuleSet;
            }
            set
            {
                passwordComplexityRuleSet = value;
                NotifyOfPropertyChanged(() => PasswordComplexityRuleSet);
            }
        }

        /// <summary>
        /// Cleared by ExecuteForceChangePasswordCancelCommand and read on success to pick between
        /// leaving forced mode and logging out.
        /// </summary>
        public bool IsForceChangePassword
        {
            get
            {
                return isForceChangePassword;
            }
            set
            {
                isForceChangePassword = value;
                NotifyOfPropertyChanged(() => IsForceChangePassword);
            }
        }

        public ICommand ForceChangePasswordConfirm
        {
            get
            {
                return forceChangePasswordConfirm;
            }
            set
            {
                forceChangePasswordConfirm = value;
            }
        }

        public ICommand ForceChangePasswordCancel
        {
            get
            {
                return forceChangePasswordCancel;
            }
            set
            {
                forceChangePasswordCancel = value;
            }
        }

        /// <summary>
        /// Derived value: for example, IsForceChangePassword true gives false here, so the header
        /// hides during a forced change.
        /// </summary>
        public bool IsWindowHeaderVisible
        {
            get
            {
                return !IsForceChangePassword;
            }
        }

        /// <summary>
        /// Holds the same value that UpdateConfirmButtonEnable publishes on
        /// ChangePasswordEnableConfirmButtonEvent: the event reaches subscribers, the property
        /// reaches bindings.
        /// </summary>
        public bool IsForceChangePasswordConfirmButtonEnabled
        {
            get
            {
                return isForceChangePasswordConfirmButtonEnabled;
            }
            set
            {
                isForceChangePasswordConfirmButtonEnabled = value;
                NotifyOfPropertyChanged(() => IsForceChangePasswordConfirmButtonEnabled);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Update Confirm Button enabled based on the entry in all three fields.
        /// </summary>
        private void UpdateConfirmButtonEnable()
        {
            // Until all three boxes have been registered, nothing is published and the flag keeps
            // its previous value, which starts as false.
            if (oldPassword != null && newPassword != null && confirmNewPassword != null)
            {
                // Whitespace-only input counts as empty. For example, "   " in any one field
                // publishes false and disables confirm; otherwise true is published.
                if (string.IsNullOrWhiteSpace(oldPassword.Password) || string.IsNullOrWhiteSpace(newPassword.Password) || string.IsNullOrWhiteSpace(confirmNewPassword.Password))
                {
                    eventAggregator.GetEvent<ChangePasswordEnableConfirmButtonEvent>().Publish(false);
                    IsForceChangePasswordConfirmButtonEnabled = false;
                }
                else
                {
                    eventAggregator.GetEvent<ChangePasswordEnableConfirmButtonEvent>().Publish(true);
                    IsForceChangePasswordConfirmButtonEnabled = true;
                }
            }
        }

        /// <summary>
        /// Processes the change password request.
        /// </summary>
        /// <param name="confirmationDialog"></param>
        private void ExecuteChangePasswordCommand(ConfirmationDialog confirmationDialog)
        {
            // The confirmation dialog is closed before the change is attempted, so any result
            // dialog opens after it is gone.
            confirmationDialog.Close();
            this.ProcessChangePassword();
        }
       
        /// <summary>
        /// Executes the change password command.and display the respective error messages
        /// </summary>
        private void ProcessChangePassword()
        {
            // Needs newPassword and confirmNewPassword to be registered. The comparison is ordinal
            // and case-sensitive, so "Abc1" and "abc1" count as a mismatch and the server is never
            // called.
            if (!newPassword.Password.Equals(confirmNewPassword.Password))
            {
                dialogManager.OpenErrorDialog(Resources.Error_MessageNewConfirmNewPasswordSame, Resources.ButtonText_Dismiss, FlareIconType.Error);
                return;
            }
            else
            {
                // Resolved on every call and cast with 'as'. The user-name check below assumes the
                // registered service is this concrete ConfigurationService type.
                var config = ServiceLocator.Current.GetInstance<IConfigurationService>() as ConfigurationService.Service.ConfigurationService;
                //Reject password same as username
                if (config.OnexPServerClientConfig.UserName.Equals(newPassword.Password))
                {
                    // Exact, case-sensitive match against the configured user name. "user1" as
                    // both name and new password is rejected here, while "User1" passes on to the
                    // server.
                    dialogManager.OpenErrorDialog(Resources.Error_MessageUserNameEqualsNewPassword, Resources.ButtonText_Dismiss, FlareIconType.Error);
                    return;
                }
                // The server is reached only after both local checks pass. The old password is
                // never checked locally, so its validity is judged by the returned code alone.
                var changePasswordCode = adapterService.ChangePassword(oldPassword.Password, newPassword.Password);
                switch (changePasswordCode)
                {
                    // These three codes return without any dialog, and the fields keep their
                    // contents.
                    case ChangePasswordCode.CHANGE_PASSWORD_USER_MUST_WAIT:
                        return;
                    case ChangePasswordCode.CHANGE_PASSWORD_ERROR_USER_NOT_VALID:
                        return;
                    case ChangePasswordCode.CHANGE_PASSWORD_ERROR_USER_PASSWORD_EXPIRED:
                        return;
                    case ChangePasswordCode.CHANGE_PASSWORD_INSUFFICIENT_RIGHTS:
                        dialogManager.OpenErrorDialog(Resources.Error_MessageInsufficientRights, Resources.ButtonText_Dismiss, FlareIconType.Error);
                        return;
                    // A matching-policy failure is reported with the message for old and new
                    // passwords being the same.
                    case ChangePasswordCode.CHANGE_PASSWORD_MATCHING_POLICY_FAILED:
                        dialogManager.OpenErrorDialog(Resources.Error_MessageOldNewPasswordSame, Resources.ButtonText_Dismiss, FlareIconType.Error);
                        return;
                    // Both complexity failures fall through to one shared message.
                    case ChangePasswordCode.CHANGE_PASSWORD_NAME_TOO_LITTLE_COMPLEX:
                    case ChangePasswordCode.CHANGE_PASSWORD_TOO_LITTLE_COMPLEX:
                        dialogManager.OpenErrorDialog(Resources.Error_MessagePasswordComplexity, Resources.ButtonText_Dismiss, FlareIconType.Error);
                        return;
                    // On success the information dialog opens first. Forced mode then runs the
                    // cancel handler, while the normal view hides itself, publishes
                    // PasswordChangedEvent and starts logout. ClearPasswords then runs in both
                    // branches.
                    case ChangePasswordCode.CHANGE_PASSWORD_OK:
                        dialogManager.OpenInformationDialog<InformationDialog>(Resources.Message_PasswordChangedSuccessfully, Resources.ButtonText_Ok,
                                                               string.Empty, false);
                        if(IsForceChangePassword)
                        {
                            // The cancel handler is reused to leave forced mode: it clears the
                            // boxes, resets IsForceChangePassword and publishes false.
                            ExecuteForceChangePasswordCancelCommand();
                        }
                        else
                        {
                            IsChangePasswordViewVisible = false;
                            eventAggregator.GetEvent<PasswordChangedEvent>().Publish(null);
                            loginService.StartLogout(true);
                        }
                        ClearPasswords();
                        return;
                    case ChangePasswordCode.CHANGE_PASSWORD_POLICY_MAX_LENGTH_NEW_PASSWORD:
                        dialogManager.OpenErrorDialog(Resources.Error_MessagePasswordMaxLength, Resources.ButtonText_Dismiss, FlareIconType.Error);
                        return;
                    case ChangePasswordCode.CHANGE_PASSWORD_POLICY_MIN_LENGTH_NEW_PASSWORD:
                        dialogManager.OpenErrorDialog(Resources.Error_MessagePasswordMinLength, Resources.ButtonText_Dismiss, FlareIconType.Error);
                        return;
                    // Only this code breaks out of the switch to reach the generic error dialog
                    // below. The default case returns silently, so any code not listed here shows
                    // nothing.
                    case ChangePasswordCode.CHANGE_PASSWORD_REJECTED_INVALID_NEW_PASSWORD:
                        break;
                    default:
                        return;                    
                }
                // Reached only through the REJECTED_INVALID_NEW_PASSWORD break.
                dialogManager.OpenErrorDialog(Resources.Error_ChangePasswordDefault, Resources.ButtonText_Dismiss, FlareIconType.Error);
            }
        }
        /// <summary>
        /// Gets the instance of the Oldpassword PasswordBox
        /// </summary>
        /// <param name="passwordBox"></param>
        private void ExecuteGetOldPasswordCommand(PasswordBox passwordBox)
        {
            oldPassword = passwordBox;
            UpdateConfirmButtonEnable();
        }

        /// <summary>
        /// Gets the instance of the NewPassword PasswordBox
        /// </summary>
        /// <param name="passwordBox"></param>
        private void ExecuteGetNewPasswordCommand(PasswordBox passwordBox)
        {
            newPassword = passwordBox;
            UpdateConfirmButtonEnable();
        }

        /// <summary>
        /// Gets the instance of the Confirm password PasswordBox
        /// </summary>
        /// <param name="passwordBox"></param>
        private void ExecuteGetConfirmNewPasswordCommand(PasswordBox passwordBox)
        {
            confirmNewPassword = passwordBox;
            UpdateConfirmButtonEnable();
        }

        /// <summary>
        /// Frames the Password Complexity Rule Description and Sets the Password Complexity Rule Outlined content
        /// </summary>
        /// <param name="complexityRules"></param>
        /// <param name="complexityLevel"></param>
        private void GetPasswordComplexityRuleText(IDictionary<string, int> complexityRules, int complexityLevel)
        {
            // Two separate texts are built: the description from the length limits and complexity
            // level, and the rule set from fixed resource lines.
            StringBuilder descriptionRule = new StringBuilder();
            StringBuilder setRule = new StringBuilder();
            //Message_PasswordComplexityDescription
            if (complexityRules.ContainsKey(PasswordComplexityRule.MaxPasswordLength.ToString()) && complexityRules.ContainsKey(PasswordComplexityRule.MinPasswordLength.ToString()))
            {
                // Added only when both length keys are present. For example, min 8 and max 20 pass
                // 8 as the first and 20 as the second format argument, followed by a newline.
                descriptionRule.Append(string.Format(Resources.Message_PasswordComplexityLength, complexityRules[PasswordComplexityRule.MinPasswordLength.ToString()], complexityRules[PasswordComplexityRule.MaxPasswordLength.ToString()])).AppendLine();
            }
            // At Low no complexity sentence is added, so the description may hold only the length
            // line or be empty. Otherwise the level's integer value is the format argument.
            if(complexityLevel != (int)PasswordComplexityLevel.Low)
            {
               descriptionRule.Append(string.Format(Resources.Message_PasswordComplexityDescription, complexityLevel));
            }

            //Message_PasswordComplexitySet
            setRule.Append(Resources.Message_PasswordComplexitySetLine1).AppendLine();
            setRule.Append(Resources.Message_PasswordComplexitySetLine2).AppendLine();
            setRule.Append(Resources.Message_PasswordComplexitySetLine3).AppendLine();
            // The last line gets no AppendLine, so the rule-set text ends without a trailing
            // newline.
            setRule.Append(Resources.Message_PasswordComplexitySetLine4);

            // Both bindable properties are set only here, at the end, each raising a change
            // notification. The rule set is built even for Low, and the caller blanks it
            // afterward.
            PasswordComplexityRuleDescription = descriptionRule.ToString();
            PasswordComplexityRuleSet = setRule.ToString();
        }

        /// <summary>
        /// Force the user to change the Password
        /// </summary>
        private void ExecuteForceChangePasswordConfirmCommand()
        {
            // Unlike ProcessChangePasswordConfirmation, the forced path skips the active-session
            // log-off confirmation and submits at once.
            this.ProcessChangePassword();
        }

        /// <summary>
        /// Executes on clicking Cancel button at force change password settings view
        /// </summary>
        private void ExecuteForceChangePasswordCancelCommand()
        {
            // clear passwords
            ClearPasswords();
            //Raise ForceChangePasswordSettingsRequestedEvent with IsForceChangePassword as false
            IsForceChangePassword = false;
            // Publishing false follows the reset of IsForceChangePassword, so subscribers see
            // forced mode already ended on this view model.
            ForceChangePasswordSettingsRequestedEvent forceChangePasswordSettingsRequestedEvent = eventAggregator.GetEvent<ForceChangePasswordSettingsRequestedEvent>();
            forceChangePasswordSettingsRequestedEvent.Publish(false);
            
        }

        /// <summary>
        /// Asks for a log-off confirmation before changing the password if a session is active; otherwise processes
        /// the change password request directly.
        /// </summary>
        public void ProcessChangePasswordConfirmation()
        {
            // With an active session, the change runs only through the dialog's OK action. The
            // Cancel button gets no action, so choosing it submits nothing.
            if(sessionService.HasActiveSession())
            {
                ObservableCollection<ActionButtonAttributes> actionButtonAttributesCollection = new ObservableCollection<ActionButtonAttributes>();
                // ExecuteChangePasswordCommand closes its parameter, so this action must be
                // invoked with the confirmation dialog as its argument.
                actionButtonAttributesCollection.Add(new ActionButtonAttributes() { Name = Resources.ButtonText_Ok, Action = new DelegateCommand<ConfirmationDialog>(ExecuteChangePasswordCommand) });
                ConfirmationDialog confirmationDialog = dialogManager.OpenConfirmationDialog(Resources.Message_ChangePasswordLogOffConfirmation, actionButtonAttributesCollection, Resources.ButtonText_Cancel, string.Empty);
            }
            else
            {
                this.ProcessChangePassword();
            }
        }

        /// <summary>
        /// Clears the password boxes.
        /// </summary>
        public void ClearPasswords()
        {
            // Each box is cleared separately and skipped while null, so this can run before the
            // view has registered any control.
            if (oldPassword != null)
            {
                oldPassword.Password = string.Empty;
            }
            if (newPassword != null)
            {
                newPassword.Password = string.Empty;
            }
            if (confirmNewPassword != null)
            {
                confirmNewPassword.Password = string.Empty;
            }
        }

        /// <summary>
        /// Gets and Displays the Password complexity rules
        /// </summary>
        public void ShowChangePasswordComplexityRules(bool isForceChangePassword)
        {
            // Rule keys are PasswordComplexityRule member names as strings. A null result changes
            // nothing, not even the header.
            IDictionary<string, int> complexityRules = adapterService.GetChangePasswordComplexityRules(isForceChangePassword);
            if (complexityRules != null)
            {
                PasswordComplexityRuleHeader = Resources.Message_PasswordComplexityHeader;
                // Without a MinPasswordComplexity entry only the header is set; the description
                // and rule set keep their earlier text.
                if (complexityRules.ContainsKey(PasswordComplexityRule.MinPasswordComplexity.ToString()))
                {
                    // The integer is turned into a string and parsed back. A numeric string parses
                    // even if no level defines that number, and such a value matches no case, so
                    // no text is built.
                    switch ((PasswordComplexityLevel)System.Enum.Parse(typeof(PasswordComplexityLevel), Convert.ToString(complexityRules[PasswordComplexityRule.MinPasswordComplexity.ToString()])))
                    {
                        case PasswordComplexityLevel.Low:
                            GetPasswordComplexityRuleText(complexityRules, (int)PasswordComplexityLevel.Low);
                            // Low shows only the description text, with the length line when
                            // present; the rule set just built is blanked.
                            PasswordComplexityRuleSet = string.Empty;
                            break;

                        case PasswordComplexityLevel.Medium:
                            GetPasswordComplexityRuleText(complexityRules, (int)PasswordComplexityLevel.Medium);
                            break;

                        case PasswordComplexityLevel.High:
                            GetPasswordComplexityRuleText(complexityRules, (int)PasswordComplexityLevel.High);
                            break;
                    }
                }
            }
        }
        #endregion
    }
}
