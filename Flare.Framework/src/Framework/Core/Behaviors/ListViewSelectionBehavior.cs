/*
 * Runs an ICommand whenever a Selector's selection changes, passing the raw
 * SelectionChangedEventArgs. A lambda is subscribed on a change from no command to a command and
 * is never removed. It reads the command on each event, so later replacements take effect, and a
 * null command makes it do nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Flare.Framework.Core.Behaviors
{
    [Obsolete("This class is now obsolete. Please use the ListViewSelectionChangedBehavior included with DalteRix.Modules.Views.Common.Behaviors dll.")]
    public class ListViewSelectionBehavior
    {
        public static readonly DependencyProperty SelectionChangedProperty =
            DependencyProperty.RegisterAttached("SelectionChanged", typeof(ICommand), typeof(ListViewSelectionBehavior), new PropertyMetadata(AttachSelectionChangedCommand));

        public static void SetSelectionChanged(DependencyObject target, ICommand value)
        {
            target.SetValue(SelectionChangedProperty, value);
        }
                
        private static void AttachSelectionChangedCommand(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var listView = sender as Selector;

            if (listView != null)
            {
                // Only a change from null to a command subscribes. A change from one command to
                // another, or to null, returns here.
                if (e.OldValue != null || e.NewValue == null)
                {
                    return;
                }

                listView.SelectionChanged += (s, args) => 
                                            {
                                                var cmd = (s as UIElement).GetValue(SelectionChangedProperty) as ICommand;
                                                if (cmd != null)
                                                {
                                                    cmd.Execute(args);
                                                }
                                            };
            }
        }
    }
}
