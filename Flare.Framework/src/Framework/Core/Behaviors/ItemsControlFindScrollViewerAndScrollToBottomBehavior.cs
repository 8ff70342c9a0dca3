/*
 * Scrolls the nearest enclosing ScrollViewer to the bottom whenever an ItemsControl's notifying
 * item source changes while the attached flag is true. The change callback defers its work to the
 * dispatcher. That work first drops any handler stored earlier, then either subscribes a new one
 * and stores it or clears the slot. On each change the handler searches the visual tree upward for
 * the ScrollViewer afresh.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Flare.Framework.Core.Behaviors
{
    [Obsolete("This class has been replaced by the ItemsControlScrollToBottomBehavior class which does not require the user to traverse the\r\n                VisualTree to find the parent ScrollViewer")]
    public static class ItemsControlFindScrollViewerAndScrollToBottomBehavior
    {
        public static readonly DependencyProperty ShouldAutoScrollToBottomProperty =
            DependencyProperty.RegisterAttached("ShouldAutoScrollToBottom", typeof(bool?), typeof(ItemsControlFindScrollViewerAndScrollToBottomBehavior), new PropertyMetadata(AttachShouldAutoScrollToBottomCommand));

        private static readonly DependencyProperty ScrollHandlerProperty =
            DependencyProperty.RegisterAttached("ScrollHandler", typeof(NotifyCollectionChangedEventHandler), typeof(ItemsControlFindScrollViewerAndScrollToBottomBehavior));

        public static bool GetShouldAutoScrollToBottom(DependencyObject element)
        {
            return (bool)element.GetValue(ShouldAutoScrollToBottomProperty);
        }

        public static void SetShouldAutoScrollToBottom(DependencyObject element, bool? value)
        {
            element.SetValue(ShouldAutoScrollToBottomProperty, value);
        }
               
        public static void AttachShouldAutoScrollToBottomCommand(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var itemsControl = sender as ItemsControl;
            // Deferring to ContextIdle lets work queued at higher priority run first, such as
            // layout and bindings that set the item source.
            itemsControl.Dispatcher.BeginInvoke(new Action(() =>
            {
                ItemCollection items = itemsControl.Items;
                var observableCollection = items.SourceCollection as INotifyCollectionChanged;
                if (observableCollection == null)
                {
                    return;
                }
                var shouldScrollToBottom = (bool)e.NewValue;

                NotifyCollectionChangedEventHandler changedHandler = (sender1, e1) =>
                {
                    // The lookup runs on every change, so a ScrollViewer added or replaced later
                    // is still found. If none is found, no scroll happens.
                    ScrollViewer scrollViewer = FindContainingScrollViewer(itemsControl) as ScrollViewer;
                    if (scrollViewer != null && !items.IsEmpty)
                    {
                        scrollViewer.ScrollToBottom();
                    }
                };

                // Removing the stored handler first keeps at most one handler from this behavior
                // on the source, even if the flag changes several times.
                var previousHandler = itemsControl.GetValue(ScrollHandlerProperty) as NotifyCollectionChangedEventHandler;
                if (previousHandler != null)
                {
                    observableCollection.CollectionChanged -= previousHandler;
                }

                if (shouldScrollToBottom)
                {
                    observableCollection.CollectionChanged += changedHandler;
                    itemsControl.SetValue(ScrollHandlerProperty, changedHandler);
                }
                else
                {
                    itemsControl.ClearValue(ScrollHandlerProperty);
                }
            }), System.Windows.Threading.DispatcherPriority.ContextIdle);
        }

        /// <summary>
        /// Recurses through visual parents and returns the first ScrollViewer, or null at the root.
        /// The search starts at the parent, so the control itself and any ScrollViewer inside its
        /// own template are never returned.
        /// </summary>
        public static DependencyObject FindContainingScrollViewer(DependencyObject itemsControl)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(itemsControl);
            if (parent == null)
            {
                return null;
            }
            if (parent is ScrollViewer)
            {
                return parent;
            }
            else
            {
                return FindContainingScrollViewer(parent);
            }
        }
    }
}
