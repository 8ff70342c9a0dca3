using System.Globalization;
using System.Windows;

namespace Flare.SettingsView.ViewModels {

    /// <summary>
    /// Interface for LocalizationSettingViewModel - encapsulates functions and properties used by LocalizationSettingView.
    /// </summary>
    public interface ILocalizationSettingsViewModel {

        /// <summary>
        /// Initialize view visibility. This is intended for testing purposes only 
        /// and cannot be set if language entries were already loaded.
        /// </summary>
        void InitToVisible();

        /// <summary>
        /// Gets andSets LocalizationSettingsEnabledState state.
        /// </summary>
        bool IsLocalizationSettingsEnabled {
            // Enabled state and visibility are separate, so the view can be shown but read-only.
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets LocalizationSettingsViewVisibility state.
        /// </summary>
        Visibility LocalizationSettingsViewVisibility {
            // Uses the WPF Visibility type rather than a flag, so Hidden and Collapsed are
            // distinct states the view can bind to directly.
            get;
            set;
        }

        /// <summary>
        /// Check whether parameters were changed.
        /// </summary>
        /// <returns>True if parameters were changed.</returns>
        bool ParametersChanged();

        /// <summary>
        /// Process localization change action when user click ok button.
        /// </summary>
        void ProcessLocalizationChange();

        /// <summary>
        /// Restores default (last or original) entries.
        /// </summary>
        void RestorePreviousEntries();

        /// <summary>
        /// Gets/Sets currently selected culture info.
        /// </summary>
        CultureInfo SelectedCultureInfo {
            // The chosen culture is only applied when ProcessLocalizationChange runs; until then
            // RestorePreviousEntries can put the old entry back, and ParametersChanged compares
            // against it.
            get;
            set;
        }
    }
}
