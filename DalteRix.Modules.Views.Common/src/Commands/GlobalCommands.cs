using Microsoft.Practices.Prism.Commands;

namespace DalteRix.Modules.Views.Common.Commands
{
    /// <summary>
    /// Commands of the application window that views register with, so that the window's events
    /// reach them without a reference to the window.
    /// </summary>
    public static class GlobalCommands
    {
        private static readonly CompositeCommand applicationClosingCommand = new CompositeCommand();
        private static readonly CompositeCommand applicationSessionEndingCommand = new CompositeCommand();
        private static readonly CompositeCommand applicationWindowLoadedCommand = new CompositeCommand();

        /// <summary>
        /// Executed with the CancelEventArgs of the window's Closing event.
        /// </summary>
        public static CompositeCommand ApplicationClosingCommand
        {
            get { return applicationClosingCommand; }
        }

        /// <summary>
        /// Executed with the SessionEndingCancelEventArgs when Windows ends the session.
        /// </summary>
        public static CompositeCommand ApplicationSessionEndingCommand
        {
            get { return applicationSessionEndingCommand; }
        }

        /// <summary>
        /// Executed with the RoutedEventArgs of the window's Loaded event.
        /// </summary>
        public static CompositeCommand ApplicationWindowLoadedCommand
        {
            get { return applicationWindowLoadedCommand; }
        }
    }
}
