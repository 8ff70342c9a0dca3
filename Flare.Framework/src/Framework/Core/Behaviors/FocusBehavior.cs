/*
 * Keeps a nullable bool attached property in step with a FrameworkElement's keyboard focus, in
 * both directions. Any non-null value wires GotFocus and LostFocus handlers, and those handlers
 * write true or false back to the property. A null value unwires them. Changing a value that was
 * already set to true queues a Focus call on the dispatcher.
 */
using System;
using System.Windows;

namespace Flare.Framework.Core.Behaviors
{
    public static class FocusBehavior
    {
        public static readonly DependencyProperty IsFocusedProperty =
            DependencyProperty.RegisterAttached("IsFocused", typeof(bool?), typeof(FocusBehavior), new PropertyMetadata(AttachIsFocusedCommand));

        /// <summary>
        /// Unboxes the stored bool?, and a null value cannot be unboxed to bool. The focus handlers
        /// only run while the value is non-null.
        /// </summary>
        public static bool GetIsFocused(DependencyObject element)
        {
            return (bool)element.GetValue(IsFocusedProperty);
        }

        public static void SetIsFocused(DependencyObject element, bool? value)
        {
            element.SetValue(IsFocusedProperty, value);
        }

        /// <summary>
        /// Any non-null value keeps the focus handlers subscribed once; later true values
        /// focus the element.
        /// </summary>
        public static void AttachIsFocusedCommand(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            if (element != null)
            {
                // Focus is requested only when a value was already set. A change from null to true
                // just wires the handlers, while a change from false to true also focuses.
                if (e.OldValue != null && (bool)e.NewValue)
                {
                    // Deferred to ContextIdle so the call runs after higher-priority dispatcher
                    // work that is already queued, such as layout.
                    element.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        SetIsFocused(element, true);
                        element.Focus();
                    }), System.Windows.Threading.DispatcherPriority.ContextIdle);
                }

                if (e.NewValue != null)
                {
                    // Removing before adding keeps exactly one subscription of each handler,
                    // however many non-null values are set.
                    element.GotFocus -= GotFocusEventHandler;
                    element.LostFocus -= LostFocusEventHandler;
                    element.GotFocus += GotFocusEventHandler;
                    element.LostFocus += LostFocusEventHandler;
                }
                else
                {
                    element.GotFocus -= GotFocusEventHandler;
                    element.LostFocus -= LostFocusEventHandler;
                }
            }
        }
        public static void GotFocusEventHandler(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            if (element != null)
            {
                // Writing true here re-enters the change callback with an old value of false, so
                // another Focus call is queued on the element that already has focus.
                if (!GetIsFocused(element))
                {
                    SetIsFocused(element, true);
                }
            }
        }

        public static void LostFocusEventHandler(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = sender as FrameworkElement;
            if (element != null)
            {
                if (GetIsFocused(element))
                {
                    SetIsFocused(element, false);
                }
            }
        }
    }
}
