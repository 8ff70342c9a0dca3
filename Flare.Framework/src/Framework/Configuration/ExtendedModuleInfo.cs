/*
 * Wraps a Prism ModuleInfo with a display title, icon path and launchable flag; every property is
 * publicly settable.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Modularity;

namespace Framework.Configuration
{
    public class ExtendedModuleInfo
    {
        public ModuleInfo ModuleInfo { get; set; }

        public string Title { get; set; }

        public string IconPath { get; set; }

        public bool IsLaunchable { get; set; }

        /// <summary>
        /// Starts null until a caller assigns it; its parameter is an untyped object.
        /// </summary>
        public DelegateCommand<object> LaunchCommand { get; set; }

    }
}
