using System.Windows;

namespace SpotlightView.CustomControl.MessageWindow
{
    /// <summary>
    /// Interaction logic for MessageWindow.xaml
    /// </summary>
    public partial class SpotlightErrorMessageWindow : Window
    {
        /// <summary>
        /// MessageWindow constructor
        /// </summary>
        public SpotlightErrorMessageWindow()
        {
            // DataContext is set to the window itself so the message TextBlock can bind to
            // ErrorMessageText.
            this.DataContext = this;
            InitializeComponent();
        }


        /// <summary>
        /// Gets and sets the text to show  
        /// as message in the window 
        /// </summary>
        public string ErrorMessageText
        {
            get { return (string)GetValue(ErrorMessageTextProperty); }
            set { SetValue(ErrorMessageTextProperty, value); }
        }

        /// <summary>
        /// Button Dialog OK handler.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ButtonDialogOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window when it was opened with ShowDialog; OK gives
            // true.
            this.DialogResult = true;
        }

        /// <summary>
        /// Button Cancel Handler.
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel gives false, which ShowDialog returns to the caller.
            this.DialogResult = false;
        }

        /// <summary>
        /// MessageBox Body that can be changed during call
        /// </summary>
        public static readonly DependencyProperty ErrorMessageTextProperty = DependencyProperty.Register(
            "ErrorMessageText",
            typeof(string),
            typeof(SpotlightErrorMessageWindow),
            new FrameworkPropertyMetadata("My message body to be displayed to the user."));
    }
}
