using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DalteRix.Modules.Views.Compact.UserControls.Views
{
    /// <summary>
    /// A password entry box. PasswordBox.Password cannot be bound, so on every change the box
    /// itself is handed to PasswordChangedCommand; the view model reads the password from it.
    /// </summary>
    public class PasswordTextBox : UserControl
    {
        public static readonly DependencyProperty PasswordChangedCommandProperty =
            DependencyProperty.Register("PasswordChangedCommand", typeof(ICommand), typeof(PasswordTextBox), new PropertyMetadata(null));

        private readonly PasswordBox passwordBox = new PasswordBox();

        public PasswordTextBox()
        {
            passwordBox.PasswordChanged += PasswordChangedEventHandler;
            Content = passwordBox;
        }

        public ICommand PasswordChangedCommand
        {
            get { return (ICommand)GetValue(PasswordChangedCommandProperty); }
            set { SetValue(PasswordChangedCommandProperty, value); }
        }

        /// <summary>
        /// The inner password box.
        /// </summary>
        public PasswordBox PasswordBox
        {
            get { return passwordBox; }
        }

        private void PasswordChangedEventHandler(object sender, RoutedEventArgs e)
        {
            ICommand command = PasswordChangedCommand;
            if (command != null && command.CanExecute(passwordBox))
                command.Execute(passwordBox);
        }
    }
}
