using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MainFlareView
{
    /// <summary>
    /// Interaction logic for LogInDropDown.xaml: the drop-down under the presence button that
    /// holds the log-in and log-out fields of <see cref="ViewModels.LogInDropDownViewModel"/>.
    /// </summary>
    public partial class LogInDropDown : UserControl
    {
        /// <summary>
        /// Direction of the slide: Down shows the drop-down, Up hides it.
        /// </summary>
        public enum DropDownSlidingState
        {
            Up,
            Down
        }

        /// <summary>
        /// Length of one slide.
        /// </summary>
        private static readonly Duration SlideDuration = new Duration(TimeSpan.FromMilliseconds(200));

        public LogInDropDown()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Slides the drop-down out from under the top bar (Down) or back under it (Up).
        /// </summary>
        public void SlideEffect(DropDownSlidingState state)
        {
            double hidden = -ActualHeight;
            var animation = state == DropDownSlidingState.Down
                                ? new DoubleAnimation(hidden, 0, SlideDuration)
                                : new DoubleAnimation(0, hidden, SlideDuration);
            SlideTransform.BeginAnimation(System.Windows.Media.TranslateTransform.YProperty, animation);
        }

        /// <summary>
        /// Focuses the extension field while it is empty, else the password field.
        /// </summary>
        public void UpdateLogInFieldFocus()
        {
            if (string.IsNullOrEmpty(TextBoxExtension.Text))
                TextBoxExtension.Focus();
            else
                TextBoxPassword.Focus();
        }
    }
}
