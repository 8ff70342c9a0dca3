/*
 * Runs an ICommand bound on a Grid each time the right mouse button is released over it, passing
 * the grid's DataContext as the parameter. The change callback subscribes one static handler when
 * a command is set and unsubscribes it otherwise. The handler looks the command up again on every
 * event, so replacing the command needs no resubscription.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Flare.Framework.Core.Behaviors
{
    public class GridMouseRightButtonUpBehavior
    {
        public static readonly DependencyProperty MouseRightButtonUpCommandProperty =
                                DependencyProperty.RegisterAttached("MouseRightButtonUpCommand", typeof(ICommand), typeof(GridMouseRightButtonUpBehavior), new PropertyMetadata(AttachMouseRightButtonUpCommand));

        public static ICommand GetMouseRightButtonUpCommand(DependencyObject element)
        {
            return element.GetValue(MouseRightButtonUpCommandProperty) as ICommand;
        }

        public static void SetMouseRightButtonUpCommand(DependencyObject element, ICommand value)
        {
            element.SetValue(MouseRightButtonUpCommandProperty, value);
        }

        public static void AttachMouseRightButtonUpCommand(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var grid = sender as Grid;
            if (grid != null)
            {                
                // A delegate built from the same static method compares equal each time. The
                // removal below therefore matches the earlier subscription, and remove-then-add
                // leaves just one.
                MouseButtonEventHandler handler = OnGridMouseRightButtonUp;

                
                if (e.NewValue != null && e.NewValue is ICommand)
                {
                    grid.MouseRightButtonUp-=handler;
                    grid.MouseRightButtonUp+=handler;
                }
                else
                {
                    grid.MouseRightButtonUp-=handler;
                }
            }
        }

        private static void OnGridMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ICommand command = GetMouseRightButtonUpCommand((DependencyObject)sender);

            if (command != null)
            {
                command.Execute((sender as Grid).DataContext);
            }
        }
    }
}
