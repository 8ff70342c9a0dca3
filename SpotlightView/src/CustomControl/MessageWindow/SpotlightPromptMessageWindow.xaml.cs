/*
 * A yes/cancel prompt window. It is its own data context and exposes the message and button text
 * as dependency properties with placeholder defaults. It also carries two connection ids for the
 * code that opens it. The Yes and Cancel handlers set DialogResult to true or false, and when the
 * window was opened with ShowDialog this closes it and becomes the return value.
 */
using System.Windows;

namespace SpotlightView.CustomControl.MessageWindow
{
    /// <summary>
    /// Interaction logic for SpotlightPromptMessageWindow.xaml
    /// </summary>
    public partial class SpotlightPromptMessageWindow : Window
    {
        public static readonly DependencyProperty MessageTextProperty = 
            DependencyProperty.Register("MessageText", typeof(string), typeof(SpotlightPromptMessageWindow), new FrameworkPropertyMetadata("My message body to be displayed to the user."));
        
        public static readonly DependencyProperty YesButtonTextProperty = 
            DependencyProperty.Register("YesButtonText", typeof(string), typeof(SpotlightPromptMessageWindow), new FrameworkPropertyMetadata("Text on the button to perform the action"));
        
        public SpotlightPromptMessageWindow()
        {
            // The data context is set before InitializeComponent, so XAML bindings that have no
            // explicit source resolve against this window's own MessageText and YesButtonText.
            this.DataContext = this;
            InitializeComponent();
        }

        public string MessageText
        {
            get { return (string)GetValue(MessageTextProperty); }
            set { SetValue(MessageTextProperty, value); }
        }

        public string YesButtonText
        {
            get { return (string)GetValue(YesButtonTextProperty); }
            set { SetValue(YesButtonTextProperty, value);}
        }

        public int ToConnectionId { get; set; }

        public int FromConnectionId { get; set; }

        // ---------------------------------------------------------------------------------------
        
        private void ButtonDialogYes_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        // ---------------------------------------------------------------------------------------
        
        private void ButtonDialogCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
