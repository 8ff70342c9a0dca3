using System.Windows;
using System.Windows.Input;

namespace DalteRix.Shell.ViewModels
{
    /// <summary>
    /// The data context of the shell window: its height limits, resize mode, compact mode and
    /// border, driven by the shell and by WindowResizeHandler.
    /// </summary>
    public interface IApplicationShellViewModel
    {
        /// <summary>
        /// True while the fans are collapsed and only the top of the window shows.
        /// </summary>
        bool IsInCompactMode { get; set; }

        bool IsWindowHeightMaximized { get; set; }

        double WindowHeight { get; set; }

        double WindowMinHeight { get; set; }

        double WindowMaxHeight { get; set; }

        ResizeMode WindowResizeMode { get; set; }

        /// <summary>
        /// Opens the settings dialog (offered by the agent-mode toast).
        /// </summary>
        ICommand ShowSettingWindowCommand { get; }

        /// <summary>
        /// Grows (positive) or shrinks (negative) the window by the height of conversation lines.
        /// </summary>
        void ResizeShellHeightForSessions(double heightChange);

        /// <summary>
        /// Keeps the expanded window height for the next start.
        /// </summary>
        void SavePreferredWindowHeight(double height);

        void SetAllBorderThickness(int thickness);
    }
}
