/*
 * Runs an ICommand bound on a TextBox or RichTextBox whenever its selection changes, passing the
 * selected text as a string. The change callback subscribes one static handler while the value is
 * a command and removes it otherwise. The handler reads the command back on each event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Flare.Framework.Core.Behaviors
{
    public static class TextBoxSelectionChangedBehavior
    {
        public static readonly DependencyProperty SelectionChangedProperty =
            DependencyProperty.RegisterAttached("SelectionChanged", typeof(ICommand), typeof(TextBoxSelectionChangedBehavior), new PropertyMetadata(AttachSelectionChangedCommand));

        public static ICommand GetSelectionChanged(DependencyObject element)
        {
            return element.GetValue(SelectionChangedProperty) as ICommand;
        }

        public static void SetSelectionChanged(DependencyObject element, ICommand value)
        {
            element.SetValue(SelectionChangedProperty, value);
        }

        private static void AttachSelectionChangedCommand(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Other elements can hold the property, but nothing is subscribed for them.
            var textbox = sender as TextBoxBase;
            if (textbox != null)
            {
                RoutedEventHandler handler = OnSelectionChanged;


                // Removing before adding keeps one subscription when one command replaces another.
                if (e.NewValue != null && e.NewValue is ICommand)
                {
                    textbox.SelectionChanged -= handler;
                    textbox.SelectionChanged += handler;
                }
                else
                {
                    // The handler wraps the same static method on each call, so this removal
                    // matches the earlier subscription.
                    textbox.SelectionChanged -= handler;
                }
            }
        }

        private static void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            ICommand command = GetSelectionChanged((DependencyObject)sender);

            if (command != null)
            {
                // SelectedText is not on TextBoxBase, so the sender is cast to its concrete type.
                var richTextBox = sender as RichTextBox;
                // A RichTextBox sends Selection.Text. Any other sender is cast to TextBox and
                // sends SelectedText, which is empty when nothing is selected.
                command.Execute(richTextBox != null ? richTextBox.Selection.Text : ((TextBox)sender).SelectedText);
            }
        }
    }
}
