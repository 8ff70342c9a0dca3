/*
 * Holds the shell window's bindable state: current, minimum and maximum height, resize mode,
 * compact and maximized flags, and border thickness. Each setter raises a property change, so the
 * window follows any new value. The starting height comes from the saved user setting, and
 * ResizeShellHeightForSessions changes it relative to its current value. SavePreferredWindowHeight
 * writes a height back for the next start. The settings dialog is resolved from the service
 * locator and shown modally over the main window.
 */
using System.Windows;
using System.Windows.Input;
using Framework.Base;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;
using DalteRix.Shell.Properties;

namespace DalteRix.Shell.ViewModels
{
    /// <summary>
    /// The shell's view model. It starts with the fans expanded at the saved preferred height and
    /// owns the WindowResizeHandler that adapts the height to the conversations.
    /// </summary>
    public class ApplicationShellViewModel : ViewModelBase, IApplicationShellViewModel
    {
        /// <summary>
        /// Lowest height of the expanded window without conversation lines (see WindowResizeHandler).
        /// </summary>
        private const double ExpandedMinHeight = 322 - 10;

        private readonly WindowResizeHandler windowResizeHandler;
        private readonly ICommand showSettingWindowCommand;

        private bool isInCompactMode;
        private bool isWindowHeightMaximized;
        private double windowHeight;
        /// <summary>
        /// The minimum height starts at the expanded value because the shell starts with the fans
        /// expanded; the maximum starts unbounded.
        /// </summary>
        private double windowMinHeight = ExpandedMinHeight;
        private double windowMaxHeight = double.PositiveInfinity;
        /// <summary>
        /// CanMinimize keeps the user from dragging the window's size until another mode is set.
        /// </summary>
        private ResizeMode windowResizeMode = ResizeMode.CanMinimize;
        private Thickness borderThickness = new Thickness(8);

        public ApplicationShellViewModel()
        {
            // The saved height is taken as it is, with no check against WindowMinHeight here.
            windowHeight = Settings.Default.PreferredWindowHeight;
            showSettingWindowCommand = new DelegateCommand(ShowSettingWindow);
            // Held here so that its weakly held event subscriptions live as long as the shell.
            windowResizeHandler = new WindowResizeHandler(this);
        }

        public bool IsInCompactMode
        {
            get { return isInCompactMode; }
            // Each setter raises its change notification on every set, even when the new value
            // equals the old one.
            set { isInCompactMode = value; OnPropertyChanged("IsInCompactMode"); }
        }

        public bool IsWindowHeightMaximized
        {
            get { return isWindowHeightMaximized; }
            set { isWindowHeightMaximized = value; OnPropertyChanged("IsWindowHeightMaximized"); }
        }

        public double WindowHeight
        {
            get { return windowHeight; }
            set { windowHeight = value; OnPropertyChanged("WindowHeight"); }
        }

        public double WindowMinHeight
        {
            get { return windowMinHeight; }
            set { windowMinHeight = value; OnPropertyChanged("WindowMinHeight"); }
        }

        public double WindowMaxHeight
        {
            get { return windowMaxHeight; }
            set { windowMaxHeight = value; OnPropertyChanged("WindowMaxHeight"); }
        }

        public ResizeMode WindowResizeMode
        {
            get { return windowResizeMode; }
            set { windowResizeMode = value; OnPropertyChanged("WindowResizeMode"); }
        }

        public Thickness BorderThickness
        {
            get { return borderThickness; }
            private set { borderThickness = value; OnPropertyChanged("BorderThickness"); }
        }

        public ICommand ShowSettingWindowCommand
        {
            get { return showSettingWindowCommand; }
        }

        public void ResizeShellHeightForSessions(double heightChange)
        {
            // Relative change that goes through the setter so the binding sees it. For example,
            // 400 plus 60 gives 460, and minus 60 gives 400 again. No bound is applied here.
            WindowHeight = WindowHeight + heightChange;
        }

        public void SavePreferredWindowHeight(double height)
        {
            Settings.Default.PreferredWindowHeight = height;
            // Without Save the new value only lives in memory and is lost when the process ends.
            Settings.Default.Save();
        }

        public void SetAllBorderThickness(int thickness)
        {
            // The same thickness applies to all four sides; the int widens to the double the
            // Thickness takes.
            BorderThickness = new Thickness(thickness);
        }

        private void ShowSettingWindow()
        {
            var settings = ServiceLocator.Current.GetInstance<global::SettingsView.ImmersiveSettings>();
            // Owner must be set before ShowDialog. ShowDialog blocks until the dialog is closed.
            settings.Owner = Application.Current.MainWindow;
            settings.ShowDialog();
        }
    }
}
