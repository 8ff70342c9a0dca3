using System;
using System.Windows;
using System.Windows.Controls;
using MainFlareView.ViewModels;

namespace MainFlareView
{
    /// <summary>
    /// Interaction logic for PresenceButton.xaml: the button in the top bar that shows the
    /// extension and presence, and opens the log-in drop-down or the settings.
    /// </summary>
    public partial class PresenceButton : UserControl
    {
        private readonly PresenceButtonViewModel viewModel;

        /// <summary>
        /// True while the button shows an automatic log-in countdown; a press then cancels it.
        /// </summary>
        private bool isAutomaticLoginPending;

        public event EventHandler OnTriggerDisplaySettingsAndShowLoginDropDown;

        public event EventHandler OnCancelAutomaticLoginIfEnabled;

        public PresenceButton()
        {
            InitializeComponent();
            viewModel = new PresenceButtonViewModel { PresenceDataModel = new PresenceDataModel() };
            DataContext = viewModel;
            SetPresenceStateOnLogout();
        }

        public PresenceButtonViewModel ViewModel
        {
            get { return viewModel; }
        }

        /// <summary>
        /// Shows the extension and the presence message of the logged-in user.
        /// </summary>
        public void SetPresenceStateOnLogin(string extension)
        {
            isAutomaticLoginPending = false;
            viewModel.ExtensionText = extension;
            viewModel.IsExtensionTextVisible = true;
            viewModel.IsStatusTextVisible = true;
            viewModel.IsDefaultPresenceMessageVisible = false;
        }

        /// <summary>
        /// Shows the logged-out look: only the log-in prompt.
        /// </summary>
        public void SetPresenceStateOnLogout()
        {
            isAutomaticLoginPending = false;
            viewModel.IsExtensionTextVisible = false;
            viewModel.IsStatusTextVisible = false;
            viewModel.IsDefaultPresenceMessageVisible = true;
        }

        /// <summary>
        /// Shows a network message (e.g. the retry countdown) in place of the presence message.
        /// </summary>
        /// <param name="message">text to show</param>
        /// <param name="isAutomaticLoginPending">true while an automatic log-in is counting down</param>
        public void SetPresenceStateOnNetworkDown(string message, bool isAutomaticLoginPending)
        {
            this.isAutomaticLoginPending = isAutomaticLoginPending;
            viewModel.PresenceDataModel.PresenceMessage = message;
            viewModel.IsExtensionTextVisible = false;
            viewModel.IsStatusTextVisible = true;
            viewModel.IsDefaultPresenceMessageVisible = false;
        }

        private void PresenceButtonClick(object sender, RoutedEventArgs e)
        {
            if (isAutomaticLoginPending && OnCancelAutomaticLoginIfEnabled != null)
                OnCancelAutomaticLoginIfEnabled(this, EventArgs.Empty);

            if (OnTriggerDisplaySettingsAndShowLoginDropDown != null)
                OnTriggerDisplaySettingsAndShowLoginDropDown(this, EventArgs.Empty);
        }
    }
}
