namespace MainFlareView
{
    using System.Windows;

    /// <summary>
    /// Interaction logic for SplashScreen.xaml
    /// </summary>
    public partial class SplashScreen : Window
    {
        public SplashScreen()
        {
            // Builds the window from SplashScreen.xaml; the constructor adds nothing else.
            this.InitializeComponent();
        }
    }
}
