/*
 * Selects and brings into view the newest item of an ItemsControl whose item source raises
 * collection-change notifications. Setting the attached flag to true subscribes a handler to the
 * source's CollectionChanged and stores that handler in a private attached property. Setting it to
 * false takes the handler back out and removes it. The work runs at once in the change callback,
 * so the item source must already be set when the flag changes.
 */
using System.Windows;
using System.Windows.Controls;
using Flare.Framework.Core.ControlExtensions;

namespace Flare.Framework.Core.Behaviors
{
    public static class ItemsControlAutoScrollToEndBehavior
    {
        public static readonly DependencyProperty CanAutoScrollToEndProperty =
            DependencyProperty.RegisterAttached("CanAutoScrollToEnd", typeof(bool?), typeof(ItemsControlAutoScrollToEndBehavior), new PropertyMetadata(AttachCanAutoScrollToEndCommand));

        private static readonly DependencyProperty AutoScrollHandlerProperty =
            DependencyProperty.RegisterAttached("AutoScrollHandler", typeof(System.Collections.Specialized.NotifyCollectionChangedEventHandler), typeof(ItemsControlAutoScrollToEndBehavior), new PropertyMetadata(null));

        public static bool GetCanAutoScrollToEnd(DependencyObject element)
        {
            return (bool)element.GetValue(CanAutoScrollToEndProperty);
        }

        public static void SetCanAutoScrollToEnd(DependencyObject element, bool? value)
        {
            element.SetValue(CanAutoScrollToEndProperty, value);
        }

        public static void AttachCanAutoScrollToEndCommand(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var itemsControl = sender as ItemsControl;
            if (itemsControl != null)
            {
                ItemCollection items = itemsControl.Items;
                var observableCollection = items.SourceCollection as System.Collections.Specialized.INotifyCollectionChanged;
                // A plain list or array raises no notifications, so nothing is wired.
                if (observableCollection == null)
                {
                    return;
                }
                var shouldScrollToBottom = (bool)e.NewValue;

                // The handler captures this control and its ItemCollection, so it acts on them for
                // as long as it stays subscribed.
                System.Collections.Specialized.NotifyCollectionChangedEventHandler changedHandler = (sender1, e1) =>
                {
                    object newItem = null;

                    switch (e1.Action)
                    {
                        case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                        case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                            // Only Add and Move yield an item: of a batch added as a, b, c, the
                            // item c is picked. Remove, Replace and Reset leave newItem null, and
                            // nothing scrolls.
                            newItem = e1.NewItems[e1.NewItems.Count - 1];
                            break;
                        case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                        case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                        case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                        default:
                            break;
                    }

                    if (!items.IsEmpty && (newItem != null))
                    {
                        // Makes the item the view's current item, then calls the ControlExtensions
                        // extension, which scrolls only if the item's container has already been
                        // generated.
                        items.MoveCurrentTo(newItem);
                        itemsControl.ScrollIntoView(newItem);                        
                    }
                };

                if (shouldScrollToBottom)
                {
                    observableCollection.CollectionChanged += changedHandler;
                    itemsControl.SetValue(AutoScrollHandlerProperty, changedHandler);
                }
                else
                {
                    // A new lambda is built on every call, so the delegate added earlier is
                    // kept on the control and removed here.
                    observableCollection.CollectionChanged -= (System.Collections.Specialized.NotifyCollectionChangedEventHandler)itemsControl.GetValue(AutoScrollHandlerProperty);
                    itemsControl.ClearValue(AutoScrollHandlerProperty);
                }
            }
        }        
    }
}
