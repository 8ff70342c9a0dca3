/*
 * Brings an item's generated container into view, and returns quietly when no container exists,
 * such as for an item not yet generated.
 */
using System.Windows;
using System.Windows.Controls;

namespace Flare.Framework.Core.ControlExtensions
{
    public static class ControlExtensions
    {
        public static void ScrollIntoView(this ItemsControl itemsControl, object item)
        {
            var container = itemsControl.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
            if (container == null)
                return;

            container.BringIntoView();
        }
    }
}
