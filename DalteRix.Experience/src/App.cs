using System;
using System.Windows;

namespace DalteRix.Experience
{
    /// <summary>
    /// The WPF application of the second program; its main window is MainFlareView.MainWindow.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            MainWindow = MainWindowStart.Run();
        }
    }
}
