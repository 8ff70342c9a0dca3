using System.Windows;

namespace DalteRix.Modules.WidgetModules.DialogWidget
{
    /// <summary>
    /// Base of the application's dialog windows: borderless (the dialog draws its own title bar
    /// and is dragged with DragMove), not in the task bar, centred over its owner.
    /// </summary>
    public class DialogBase : Window
    {
        public DialogBase()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            ShowInTaskbar = false;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// Sets the owner: the given window when it is shown, else the visible main window.
        /// Without an owner the dialog is centred on the screen.
        /// </summary>
        internal void SetOwner(Window owner)
        {
            if (owner == null || owner == this || !owner.IsVisible)
                owner = Application.Current == null ? null : Application.Current.MainWindow;

            if (owner != null && owner != this && owner.IsVisible)
                Owner = owner;
            else
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}
