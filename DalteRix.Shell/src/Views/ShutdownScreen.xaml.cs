using System.Windows;
using System.Windows.Input;

namespace DalteRix.Shell.Views
{
    /// <summary>
    /// Interaction logic for ShutdownScreen.xaml. Shown while the application shuts down.
    /// </summary>
    public partial class ShutdownScreen : Window
    {
        public ShutdownScreen()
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
