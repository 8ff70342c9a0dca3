using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Modularity;

namespace DalteRix.Client.Library.Module
{
    /// <summary>
    /// A module's catalogue entry plus its display data. IsLaunchable tells view modules from
    /// service modules.
    /// </summary>
    public class ExtendedModuleInfo
    {
        public ModuleInfo ModuleInfo { get; set; }

        public string Title { get; set; }

        public string IconPath { get; set; }

        public bool IsLaunchable { get; set; }

        public DelegateCommand<object> LaunchCommand { get; set; }
    }
}
