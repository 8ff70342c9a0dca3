/*
 * Runs an ICommand bound on a Slider each time its value changes, passing the new value as a boxed
 * double. The change callback subscribes one static handler when a command is set and unsubscribes
 * it otherwise. The handler reads the command back on each event.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Flare.Framework.Core.Behaviors
{
    public class SliderValueChangedBehavior
    {
        public static readonly DependencyProperty ValueChangedProperty =
            DependencyProperty.RegisterAttached("ValueChanged", typeof(ICommand), typeof(SliderValueChangedBehavior), new PropertyMetadata(AttachValueChangedCommand));

        public static ICommand GetValueChanged(DependencyObject element)
        {
            return element.GetValue(ValueChangedProperty) as ICommand;
        }

        public static void SetValueChanged(DependencyObject element, ICommand value)
        {
            element.SetValue(ValueChangedProperty, value);
        }

        public static void AttachValueChangedCommand(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Elements that are not a Slider can hold the property, but no handler is subscribed
            // for them.
            var slider = sender as Slider;
            if (slider != null)
            {
                RoutedPropertyChangedEventHandler<double> handler = OnSliderValueChanged;
 
 
                // Setting a non-command value unsubscribes; the handler wraps the same static
                // method on each call, so that removal matches the earlier subscription.
                if (e.NewValue != null && e.NewValue is ICommand)
                {
                    // Removing before adding keeps one subscription when one command replaces
                    // another.
                    slider.ValueChanged -= handler;
                    slider.ValueChanged += handler;
                }
                else
                {
                    slider.ValueChanged -= handler;
                }
            }
        }

        private static void OnSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ICommand command = GetValueChanged((DependencyObject)sender);

            if (command != null)
            {
                // For example, moving the slider from 2.0 to 2.5 passes 2.5; the old value is not
                // sent.
                command.Execute(e.NewValue);
            }
        }
    }
}
