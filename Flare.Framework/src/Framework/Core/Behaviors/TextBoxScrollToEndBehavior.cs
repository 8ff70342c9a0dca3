/*
 * Scrolls a TextBox to its end and puts the caret after the last character whenever the attached
 * property changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Flare.Framework.Core.Behaviors
{
    public static class TextBoxScrollToEndBehavior
    {
        public static readonly DependencyProperty ShouldScrollToEndProperty =
            DependencyProperty.RegisterAttached("ShouldScrollToEnd", typeof(bool?), typeof(TextBoxScrollToEndBehavior), new PropertyMetadata(AttachShouldScrollToEndCommand));

        public static bool GetShouldScrollToEnd(DependencyObject element)
        {
            return (bool)element.GetValue(ShouldScrollToEndProperty);
        }

        public static void SetShouldScrollToEnd(DependencyObject element, bool? value)
        {
            element.SetValue(ShouldScrollToEndProperty, value);
        }

        /// <summary>
        /// The new value is never read, so true, false and null each trigger a scroll. Change
        /// callbacks fire only on a new value, so setting the same value twice scrolls once.
        /// </summary>
        public static void AttachShouldScrollToEndCommand(object sender, DependencyPropertyChangedEventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox != null)
            {
                textBox.Dispatcher.BeginInvoke(new Action(() =>
                {
                    textBox.ScrollToEnd();
                    // For example, with the text "abc", SelectionStart becomes 3.
                    textBox.SelectionStart = textBox.Text.Length;
                }), System.Windows.Threading.DispatcherPriority.ContextIdle);
            }
        }
    }
}
