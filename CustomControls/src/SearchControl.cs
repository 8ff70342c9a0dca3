/*
 * Wraps a TextBox whose text stays in step with the SearchText dependency property, so callers
 * bind to SearchText rather than to the inner box.
 */
using System.Windows;
using System.Windows.Controls;

namespace CustomControls
{
    /// <summary>
    /// A search box; its text is bound through SearchText.
    /// </summary>
    public class SearchControl : UserControl
    {
        /// <summary>
        /// Defaults to an empty string and binds two-way by default, so an outside binding on
        /// SearchText gets typed text back without setting Mode.
        /// </summary>
        public static readonly DependencyProperty SearchTextProperty =
            DependencyProperty.Register("SearchText", typeof(string), typeof(SearchControl),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public SearchControl()
        {
            var textBox = new TextBox();
            // The source is the control itself, so an inherited DataContext is ignored;
            // PropertyChanged pushes every keystroke instead of waiting for focus loss.
            textBox.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("SearchText")
            {
                Source = this,
                Mode = System.Windows.Data.BindingMode.TwoWay,
                UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged
            });
            Content = textBox;
        }

        public string SearchText
        {
            get { return (string)GetValue(SearchTextProperty); }
            set { SetValue(SearchTextProperty, value); }
        }
    }
}
