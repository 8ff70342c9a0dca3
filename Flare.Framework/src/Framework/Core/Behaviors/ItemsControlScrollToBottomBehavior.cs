/*
 * Scrolls a ScrollViewer, named through a second attached property, to the bottom whenever an
 * ItemsControl's notifying item source changes while the ShouldScrollToBottom flag is true. The
 * flag's change callback defers its work to the dispatcher. That work subscribes a handler to the
 * source and stores it in a private attached property, or, when the flag is false, removes the
 * stored handler and clears the slot. The handler reads ContainerScrollViewer on every change, so
 * the two properties can be set in either order.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Flare.Framework.Core.Behaviors
{
    public static class ItemsControlScrollToBottomBehavior
    {
        public static readonly DependencyProperty ShouldScrollToBottomProperty =
            DependencyProperty.RegisterAttached("ShouldScrollToBottom", typeof(bool?), typeof(ItemsControlScrollToBottomBehavior), new PropertyMetadata(AttachShouldScrollToBottomCommand));

        private static readonly DependencyProperty ScrollToBottomHandlerProperty =
            DependencyProperty.RegisterAttached("ScrollToBottomHandler", typeof(System.Collections.Specialized.NotifyCollectionChangedEventHandler), typeof(ItemsControlScrollToBottomBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty ContainerScrollViewerProperty =
            DependencyProperty.RegisterAttached("ContainerScrollViewer", typeof(ScrollViewer), typeof(ItemsControlScrollToBottomBehavior), new PropertyMetadata(AttachContainerScrollViewerCommand));

        public static bool GetShouldScrollToBottom(DependencyObject element)
        {
            return (bool)element.GetValue(ShouldScrollToBottomProperty);
        }

        public static void SetShouldScrollToBottom(DependencyObject element, bool? value)
        {
            element.SetValue(ShouldScrollToBottomProperty, value);
        }


        public static ScrollViewer GetContainerScrollViewer(DependencyObject element)
        {
            // Casts directly, so the property is expected to hold a ScrollViewer or null.
            return (ScrollViewer)element.GetValue(ContainerScrollViewerProperty);
        }

        public static void SetContainerScrollViewer(DependencyObject element, ScrollViewer value)
        {
            element.SetValue(ContainerScrollViewerProperty, value);
        }


        public static void AttachShouldScrollToBottomCommand(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var itemsControl = sender as ItemsControl;
            // Posted at ContextIdle so work queued at higher priority runs first, such as bindings
            // that set the item source. If the source is still not a notifying collection at that
            // point, nothing is wired.
            itemsControl.Dispatcher.BeginInvoke(new Action(() =>
            {
                ItemCollection items = itemsControl.Items;
                var observableCollection = items.SourceCollection as System.Collections.Specialized.INotifyCollectionChanged;
                if (observableCollection == null)
                {
                    return;
                }
                var shouldScrollToBottom = (bool)e.NewValue;

                System.Collections.Specialized.NotifyCollectionChangedEventHandler changedHandler = (sender1, e1) =>
                {
                    ScrollViewer scrollViewer = GetContainerScrollViewer(itemsControl);
                    // No scroll happens until ContainerScrollViewer holds a ScrollViewer, or while
                    // the control shows no items.
                    if (scrollViewer != null && !items.IsEmpty)
                    {
                        scrollViewer.ScrollToBottom();
                    }
                };

                if (shouldScrollToBottom)
                {
                    observableCollection.CollectionChanged += changedHandler;
                    itemsControl.SetValue(ScrollToBottomHandlerProperty, changedHandler);
                }
                else
                {
                    // Removes the exact delegate stored when the flag was last set to true, since
                    // a freshly built lambda would not match it.
                    observableCollection.CollectionChanged -= (System.Collections.Specialized.NotifyCollectionChangedEventHandler)itemsControl.GetValue(ScrollToBottomHandlerProperty);
                    itemsControl.ClearValue(ScrollToBottomHandlerProperty);
                }
            }), System.Windows.Threading.DispatcherPriority.ContextIdle);
        }

        public static void AttachContainerScrollViewerCommand(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null && e.NewValue is ScrollViewer)
            {
                SetContainerScrollViewer(sender, e.NewValue as ScrollViewer);
            }
        }
    }
}
