namespace Flare.SettingsView.ViewModels {

    /// <summary>
    /// Interface for ChangePasswordSettingViewModel - encapsulates functions and properties used
    /// by ChangePasswordSettingView.
    /// </summary>
    public interface IChangePasswordSettingsViewModel {

        /// <summary>
        /// Gets/Sets isChangePasswordViewVisible enabled flag. This flag is used to decide the
        /// behavior of Ok button in the Window.
        /// </summary>
        bool IsChangePasswordViewVisible { get; set; }

        /// <summary>
        /// Holds any error messages.
        /// </summary>
        string ErrorMessage {
            // Settable by callers as well, so the view model and outside code can both put a
            // message here for the view to show.
            get;
            set;
        }

        /// <summary>
        /// Process change password action by when user click ok button
        /// </summary>
        void ProcessChangePasswordConfirmation();

        /// <summary>
        /// Empties the password fields so entered text does not stay on screen after the change is
        /// processed or cancelled.
        /// </summary>
        void ClearPasswords();

        // When isForceChangePassword is false, the default or configured complexity rules are shown; when true, the new complexity rules are shown.
        void ShowChangePasswordComplexityRules(bool isForceChangePassword);

        // Gets/Sets IsForceChangePassword.
        bool IsForceChangePassword { get; set; }
    }
}
