/*
 * Abstract base for Prism modules that keeps the region manager, event aggregator and module
 * catalog for subclasses and, in its constructor, looks up the catalog entry describing the
 * concrete module type.
 */
using System.Linq;
using Framework.Configuration;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;

namespace Flare.Framework.Base
{    
    public abstract class ModuleBase
    {
        protected IRegionManager regionManager;
        protected IEventAggregator eventAggregator;
        protected IModuleCatalog moduleCatalog;
        protected ExtendedModuleInfo extendedModuleInfo;

        protected ModuleBase(IRegionManager regionManager, IEventAggregator eventAggregator, IModuleCatalog moduleCatalog)
        {
            this.regionManager = regionManager;
            this.eventAggregator = eventAggregator;
            this.moduleCatalog = moduleCatalog;           

            //get the ModuleInfo instance
            this.extendedModuleInfo = new ExtendedModuleInfo();
            // ModuleType holds a type name string; the first entry that begins with this runtime
            // type's full name is taken, and ModuleInfo stays null if none does.
            this.extendedModuleInfo.ModuleInfo = moduleCatalog.Modules
                .Where(mod => mod.ModuleType.StartsWith(this.GetType().FullName))
                .FirstOrDefault();
        }

        protected virtual void MergeResources()
        {
        }
    }
}
