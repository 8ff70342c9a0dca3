using System.Linq;
using Microsoft.Practices.Prism.Modularity;

namespace DalteRix.Client.Library.Module
{
    /// <summary>
    /// Finds a module's own entry in the catalogue and tells whether a payload names it.
    /// </summary>
    internal static class ModuleCatalogLookup
    {
        /// <summary>
        /// The catalogue keeps ModuleType as an assembly-qualified name, so the entry is found by
        /// a prefix match on the full type name; null when the module is not catalogued.
        /// </summary>
        internal static ModuleInfo Find(IModuleCatalog moduleCatalog, object module)
        {
            return moduleCatalog.Modules
                .Where(mod => mod.ModuleType != null && mod.ModuleType.StartsWith(module.GetType().FullName))
                .FirstOrDefault();
        }

        /// <summary>
        /// True when the name is the module's catalogue name; a module without an entry matches
        /// no name.
        /// </summary>
        internal static bool IsNamed(ExtendedModuleInfo info, string moduleName)
        {
            return info.ModuleInfo != null && info.ModuleInfo.ModuleName == moduleName;
        }
    }
}
