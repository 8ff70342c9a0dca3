using System.Collections.Generic;
using System.Windows.Input;
using DalteRix.Modules.Views.Common.Events;
using DalteRix.Modules.WidgetModules.DialogWidget;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.SettingsView.Properties;
using Framework.Base;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;

namespace Flare.SettingsView.ViewModels
{
    /// <summary>
    /// View model of the settings dialog itself: the page list, the confirm panel of the forced
    /// password change and the language page.
    /// </summary>
    public class ImmersiveSettingsViewModel : ViewModelBase
    {
        private bool isPasswordChangeConfirmButtonPanelVisible;
        private bool isSettingsListEnabled = true;
        private IChangePasswordSettingsViewModel changePasswordViewModel;

        /// <summary>
        /// Creates the view model with the language page's view model over the registered
        /// application settings.
        /// </summary>
        public ImmersiveSettingsViewModel()
        {
            this.LocalizationViewModel = new LocalizationSettingsViewModel(ServiceLocator.Current.GetInstance<IApplicationSettings>());
            this.ShowChangePasswordCommand = new DelegateCommand(this.ShowChangePassword);
            this.ConfirmChangePasswordCommand = new DelegateCommand(() => this.ChangePasswordViewModel.ProcessChangePasswordConfirmation());
            this.BackFromChangePasswordCommand = new DelegateCommand(this.HideChangePassword);
        }

        /// <summary>
        /// Gets the view model of the change password fields (resolved on first use).
        /// </summary>
        public IChangePasswordSettingsViewModel ChangePasswordViewModel
        {
            get
            {
                return this.changePasswordViewModel ?? (this.changePasswordViewModel = ServiceLocator.Current.GetInstance<IChangePasswordSettingsViewModel>());
            }
        }

        /// <summary>
        /// Gets the command of the server page's change password button.
        /// </summary>
        public ICommand ShowChangePasswordCommand { get; private set; }

        /// <summary>
        /// Gets the command of the confirm button: sends the password change.
        /// </summary>
        public ICommand ConfirmChangePasswordCommand { get; private set; }

        /// <summary>
        /// Gets the command of the back button: leaves the password change unsent.
        /// </summary>
        public ICommand BackFromChangePasswordCommand { get; private set; }

        /// <summary>
        /// Gets or sets the view model of the language page.
        /// </summary>
        public ILocalizationSettingsViewModel LocalizationViewModel { get; set; }

        /// <summary>
        /// Gets or sets whether the confirm/back buttons of the forced password change are shown.
        /// </summary>
        public bool IsPasswordChangeConfirmButtonPanelVisible
        {
            get { return this.isPasswordChangeConfirmButtonPanelVisible; }
            set
            {
                this.isPasswordChangeConfirmButtonPanelVisible = value;
                this.NotifyOfPropertyChanged(() => this.IsPasswordChangeConfirmButtonPanelVisible);
            }
        }

        /// <summary>
        /// Gets or sets whether the user may switch pages.
        /// </summary>
        public bool IsSettingsListEnabled
        {
            get { return this.isSettingsListEnabled; }
            set
            {
                this.isSettingsListEnabled = value;
                this.NotifyOfPropertyChanged(() => this.IsSettingsListEnabled);
            }
        }

        /// <summary>
        /// Shows the change password fields with their rules; the page list is locked until the
        /// change is confirmed or left.
        /// </summary>
        private void ShowChangePassword()
        {
            this.ChangePasswordViewModel.ShowChangePasswordComplexityRules(false);
            this.ChangePasswordViewModel.IsChangePasswordViewVisible = true;
            this.IsPasswordChangeConfirmButtonPanelVisible = true;
            this.IsSettingsListEnabled = false;
        }

        /// <summary>
        /// Hides the change password fields and clears them.
        /// </summary>
        private void HideChangePassword()
        {
            this.ChangePasswordViewModel.ClearPasswords();
            this.ChangePasswordViewModel.IsChangePasswordViewVisible = false;
            this.IsPasswordChangeConfirmButtonPanelVisible = false;
            this.IsSettingsListEnabled = true;
        }

        /// <summary>
        /// Asks whether to restart now; "Restart now" marks the application for restart and asks
        /// the shell to close, "Restart later" leaves the change for the next start.
        /// </summary>
        /// <param name="message">The text of the question.</param>
        public void ShowRestartNotificationDialog(string message)
        {
            var dialogManager = ServiceLocator.Current.GetInstance<IDialogManager>();
            string answer = dialogManager.OpenConfirmationDialog(
                message,
                new List<string> { Resources.ButtonText_RestartNow },
                Resources.ButtonText_RestartLater,
                null,
                Resources.Dialog_NeedToRestartConfirmation_WindowTitle);

            if (answer == Resources.ButtonText_RestartNow)
            {
                ServiceLocator.Current.GetInstance<IConfigurationService>().RestartAppOnExit = true;
                ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<ShutdownRequestedEvent>().Publish(null);
            }
        }
    }
}
