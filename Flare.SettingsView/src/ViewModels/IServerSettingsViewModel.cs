using Flare.ConfigurationService.Interfaces;
using SparkManager;
using System.Collections.Generic;

namespace Flare.SettingsView.ViewModels {

    /// <summary>
    /// Interface for ServerSettingsViewModel - encapsulates functions and properties used by ServerSettingsView.
    /// </summary>
    public interface IServerSettingsViewModel {
        /// <summary>
        /// Get/Sets configuration service pointer.
        /// </summary>
        IConfigurationService ConfigService {
            // Settable so a different configuration service can be supplied after construction,
            // for example by the container or a test; members that read settings depend on it
            // being set first.
            get;
            set;
        }

        /// <summary>
        /// This method calculates the collection of changed parameters
        /// </summary>
        /// <returns>Dictionary of changed settings</returns>
        Dictionary<string, string> ChangedSettings();

        /// <summary>
        /// Gets/Sets whether the change password button is visible.
        /// </summary>
        bool IsChangePasswordButtonVisible {
            // Controls whether the view offers the change password action from the server page at
            // all.
            get;
            set;
        }

        /// <summary>
        /// Holds the error message.
        /// </summary>
        string ErrorMessage {
            // Callers can only read this; it is filled by the view model itself, so check it after
            // validating entries rather than assigning to it.
            get;
        }

        /// <summary>
        /// Method to the setting to previous entries.
        /// </summary>
        void RestorePreviousEntries();

        /// <summary>
        /// This method processes the setting values based on the setting selected to make modification
        /// </summary>
        /// <param name="settingName">Setting name</param>
        /// <param name="settingValue">Vlaue of the setting</param>
        void UpdateSettings(string settingName, Value settingValue);

        /// <summary>
        /// Validate entries and indicates whether entries are valid.
        /// </summary>
        /// <returns>True if entries are valid.</returns>
        bool ValidateEntries();
    }
}
