using System.Windows;
using System.Windows.Input;

namespace MainFlareView
{
    /// <summary>
    /// Interaction logic for ShutdownScreen.xaml
    /// </summary>
    public partial class ShutdownScreen : Window
    {
        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ShutdownScreen"/> class.
        /// </summary>
        public ShutdownScreen()
        {
            InitializeComponent();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove may only be called while the left mouse button is down, which this handler
            // guarantees.
            this.DragMove();
        }

        #endregion
    }
}
