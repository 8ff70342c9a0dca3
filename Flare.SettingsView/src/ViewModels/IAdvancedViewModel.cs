using System.Windows.Input;

namespace Flare.SettingsView.ViewModels {
    /// <summary>
    /// Interface for AdvancedViewModel - encapsulates functions and properties used by AdvanceView.
    /// </summary>

    public interface IAdvancedViewModel {
        /// <summary>
        /// Gets description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Returns whether issue reporting is allowed.
        /// </summary>
        bool AllowIssueReporting { get; }

        /// <summary>
        /// Returns/Sets whether issue reporting is already in progress.
        /// </summary>
        bool IsIssueReportingInProgress { get; set; }

        /// <summary>
        /// Gets ReportIssue command.
        /// </summary>
        ICommand ReportIssueCommand { get; }

        /// <summary>
        /// Set version info.
        /// </summary>
        /// <param name="displayName">Display name.</param>
        /// <param name="version">Version.</param>
        /// <param name="build">Build.</param>
        void SetVersionInfo(string displayName, string version, string build);
    }
}
