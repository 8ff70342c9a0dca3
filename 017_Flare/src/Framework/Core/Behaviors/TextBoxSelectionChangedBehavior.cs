using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Flare.Framework.Core.Behaviors
{
    /// <summary>
    /// Sends the text box's selected text to the bound ICommand whenever the selection changes.
    /// </summary>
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
            var textbox = sender as TextBoxBase;
            if (textbox != null)
            {
                RoutedEventHandler handler = (sender1, e1) =>
                {
                    ICommand command = GetSelectionChanged(textbox);

                    if (command != null)
                    {
                        // The sender is cast to TextBox because SelectedText is not on
                        // TextBoxBase.
                        command.Execute(((TextBox)sender1).SelectedText);
                    }
                };


                if (e.NewValue != null && e.NewValue is ICommand)
                {
                    textbox.SelectionChanged += handler;
                }
                else
                {
                    // A new lambda is built on each call, so this removal does not match the
                    // earlier subscription.
                    textbox.SelectionChanged -= handler;
                }
            }
        }
    }
}
