using System.Windows;

namespace DalteRix.Modules.Views.Common.Utilities
{
    /// <summary>
    /// Payload of the startup and shutdown screen requests: show or close the screen, and an
    /// optional message to show over it.
    /// </summary>
    public class WindowProperties
    {
        public WindowProperties()
        {
            WindowStartupLocation = WindowStartupLocation.Manual;
        }

        public bool Show { get; set; }

        public bool ShowMessage { get; set; }

        public string Message { get; set; }

        public Window Owner { get; set; }

        public WindowStartupLocation WindowStartupLocation { get; set; }
    }
}
