using System.Windows;

namespace DalteRix.Client.Library.Windows
{
    /// <summary>
    /// Checks window positions against the desktop.
    /// </summary>
    public static class ScreenHelper
    {
        /// <summary>
        /// True when any part of the window lies outside the virtual screen (all monitors).
        /// </summary>
        public static bool IsElementOutsideScreenBounds(Window window)
        {
            double width = double.IsNaN(window.Width) ? window.ActualWidth : window.Width;
            double height = double.IsNaN(window.Height) ? window.ActualHeight : window.Height;

            return window.Left < SystemParameters.VirtualScreenLeft
                || window.Top < SystemParameters.VirtualScreenTop
                || window.Left + width > SystemParameters.VirtualScreenLeft + SystemParameters.VirtualScreenWidth
                || window.Top + height > SystemParameters.VirtualScreenTop + SystemParameters.VirtualScreenHeight;
        }
    }
}
