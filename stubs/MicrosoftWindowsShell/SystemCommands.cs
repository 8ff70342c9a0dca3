// Stand-in for Microsoft.Windows.Shell.SystemCommands of the WPF Shell Integration Library:
// only the members this program uses. The commands are routed commands that the windows bind to
// their own handlers; the methods change the window state as the library does.
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Windows.Shell
{
    public static class SystemCommands
    {
        static SystemCommands()
        {
            CloseWindowCommand = new RoutedCommand("CloseWindow", typeof(SystemCommands));
            MaximizeWindowCommand = new RoutedCommand("MaximizeWindow", typeof(SystemCommands));
            MinimizeWindowCommand = new RoutedCommand("MinimizeWindow", typeof(SystemCommands));
        }

        public static RoutedCommand CloseWindowCommand { get; private set; }

        public static RoutedCommand MaximizeWindowCommand { get; private set; }

        public static RoutedCommand MinimizeWindowCommand { get; private set; }

        public static void CloseWindow(Window window)
        {
            window.Close();
        }

        public static void MaximizeWindow(Window window)
        {
            window.WindowState = WindowState.Maximized;
        }

        public static void MinimizeWindow(Window window)
        {
            window.WindowState = WindowState.Minimized;
        }

        public static void RestoreWindow(Window window)
        {
            window.WindowState = WindowState.Normal;
        }
    }
}
