using System.Collections.Generic;
using DalteRix.Modules.Views.Common.Events;
using DalteRix.Modules.WidgetModules.DialogWidget;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.SettingsView.Properties;
using Framework.Base;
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

        /// <summary>
        /// Creates the view model with the language page's view model over the registered
        /// application settings.
        /// </summary>
        public ImmersiveSettingsViewModel()
        {
            this.LocalizationViewModel = new LocalizationSettingsViewModel(ServiceLocator.Current.GetInstance<IApplicationSettings>());
        }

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
