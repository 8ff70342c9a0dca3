using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace DalteRix.Shell
{
    /// <summary>
    /// Entry point: installs the Windows termination handler, then runs the WPF application.
    /// </summary>
    public static class Program
    {
        private const int CTRL_CLOSE_EVENT = 2;
        private const int CTRL_LOGOFF_EVENT = 5;
        private const int CTRL_SHUTDOWN_EVENT = 6;

        private delegate bool ConsoleCtrlHandler(int ctrlType);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetConsoleCtrlHandler(ConsoleCtrlHandler handler, bool add);

        /// <summary>
        /// Kept in a field so the delegate outlives Main's registration and is not collected.
        /// </summary>
        private static ConsoleCtrlHandler terminationHandler;

        private static App app;

        [STAThread]
        public static void Main()
        {
            terminationHandler = TerminationHandler;
            SetConsoleCtrlHandler(terminationHandler, true);

            app = new App();
            app.Run();
        }

        /// <summary>
        /// On CTRL_CLOSE, CTRL_LOGOFF or CTRL_SHUTDOWN the UI shuts itself down on its own thread;
        /// other signals are left to the default handling.
        /// </summary>
        private static bool TerminationHandler(int ctrlType)
        {
            switch (ctrlType)
            {
                case CTRL_CLOSE_EVENT:
                case CTRL_LOGOFF_EVENT:
                case CTRL_SHUTDOWN_EVENT:
                    if (app != null)
                        app.Dispatcher.Invoke(new Action(() => app.Shutdown()));
                    return true;
                default:
                    return false;
            }
        }
    }
}
