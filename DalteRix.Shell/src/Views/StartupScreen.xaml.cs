using System.Windows;
using System.Windows.Input;

namespace DalteRix.Shell.Views
{
    /// <summary>
    /// Interaction logic for StartupScreen.xaml. Shown while the services start; closed by StartupScreenRequestedEvent with Show false.
    /// </summary>
    public partial class StartupScreen : Window
    {
        public StartupScreen()
        {
            InitializeComponent();
        }

        private void WindowMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove may only be called while the left mouse button is down, which this handler
            // guarantees.
            this.DragMove();
        }
    }
}
