using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Flare.Framework.Core.Behaviors
{
    /// <summary>
    /// Forwards each Slider value change to the bound ICommand with the new double as parameter.
    /// </summary>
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
            var slider = sender as Slider;
            if (slider != null)
            {
                RoutedPropertyChangedEventHandler<double> handler = (sender1, e1) =>
                    {
                        // The command is fetched per event, so a rebound command is used without
                        // resubscribing.
                        ICommand command = GetValueChanged(slider);

                        if (command != null)
                        {
                            command.Execute(e1.NewValue);
                        }
                    };
 
 
                // Setting a non-command value unsubscribes; since each call builds a new lambda,
                // that removal has no earlier delegate to match.
                if (e.NewValue != null && e.NewValue is ICommand)
                {
                    slider.ValueChanged += handler;
                }
                else
                {
                    slider.ValueChanged -= handler;
                }
            }
        }
    }
}
