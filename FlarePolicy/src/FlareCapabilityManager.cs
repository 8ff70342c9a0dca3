/*
 * Keeps the live capability table keyed by identifier, plus a table of modules that have announced
 * themselves, so capability changes can be broadcast to them. Construction resolves the event
 * aggregator and subscribes to the library's module-loaded event on the UI thread, and each
 * announcement is recorded once by module name. Adding a capability through the one-argument
 * overload, or removing one that exists, publishes a services-changed event to every recorded
 * non-launchable module. It then publishes an open-module event to every launchable one.
 * SetEnabled only flips an existing entry and publishes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalteRix.Client.Library.Events;
using FlarePolicy.Configuration;
using FlarePolicy.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
// The modules announce themselves with the library's event and module info.
using ExtendedModuleInfo = DalteRix.Client.Library.Module.ExtendedModuleInfo;
using ModuleLoadedEvent = DalteRix.Client.Library.Events.ModuleLoadedEvent;

namespace FlarePolicy
{
    public class FlareCapabilityManager : IFlareCapabilityManager
    {
        public FlareCapabilityManager()
        {
            // Calling Initialize again replaces the capability table with an empty one and
            // subscribes once more. loadedModules comes from a field initializer and survives, and
            // the name check in OnModuleLoaded absorbs repeat deliveries.
            Initialize();
        }

        public void Initialize()
        {
            currentCapabilities = new Dictionary<FlareCapabilityIdentifier, Capability>();
            eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

            SubscribeToEvents();
        }

        /// <summary>
        /// Returns the live dictionary itself, so changes made through it bypass the notifications.
        /// </summary>
        public Dictionary<FlareCapabilityIdentifier, Capability> CurrentCapabilities
        {
            get { return currentCapabilities; }
        }

        /// <summary>
        /// An identifier that was never added gives false. One that was added and then disabled
        /// through SetEnabled(id, false) also gives false.
        /// </summary>
        public Boolean CanDo(FlareCapabilityIdentifier capabilityIdentifier)
        {
            Capability foundCapability = null;
            if (currentCapabilities.TryGetValue(capabilityIdentifier, out foundCapability))
            {
                return foundCapability.IsEnabled;
            }

            return false;
        }

        public Boolean HasCapability(FlareCapabilityIdentifier capabilityIdentifier)
        {
            return currentCapabilities.ContainsKey(capabilityIdentifier);
        }

        /// <summary>
        /// Returns true only when the identifier is already in the table. It never adds an entry,
        /// so enabling an absent capability returns false and changes nothing.
        /// </summary>
        public bool SetEnabled(FlareCapabilityIdentifier capabilityIdentifier, Boolean capabilityEnabled)
        {
            if (HasCapability(capabilityIdentifier))
            {
                Capability foundCapability = null;
                if (currentCapabilities.TryGetValue(capabilityIdentifier, out foundCapability))
                {
                    foundCapability.IsEnabled = capabilityEnabled;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This overload adds without notifying. A duplicate identifier keeps the existing entry
        /// and its data.
        /// </summary>
        internal void AddCapability(FlareCapabilityIdentifier capabilityIdentifier, Object capabilityData)
        {
            if (!currentCapabilities.ContainsKey(capabilityIdentifier))
                currentCapabilities.Add(capabilityIdentifier, new Capability(capabilityIdentifier, capabilityData));
            
        }

        /// <summary>
        /// Notifies even when the identifier was already present and nothing was added.
        /// </summary>
        internal void AddCapability(FlareCapabilityIdentifier capabilityIdentifier)
        {
            AddCapability(capabilityIdentifier, null);
            NotifyServiceModules();
            NotifyGUIModules();
        }

        internal void RemoveCapability(FlareCapabilityIdentifier capabilityIdentifier)
        {
            if (currentCapabilities.ContainsKey(capabilityIdentifier))
            {
                currentCapabilities.Remove(capabilityIdentifier);
                NotifyServiceModules();
                NotifyGUIModules();
            }
        }

        private void SubscribeToEvents()
        {
            moduleLoadedToken = eventAggregator.GetEvent<ModuleLoadedEvent>().Subscribe(OnModuleLoaded, ThreadOption.UIThread);
        }

        private void OnModuleLoaded(ExtendedModuleInfo extendedInfo)
        {
            // Entries are keyed by ModuleInfo.ModuleName, so the first announcement for a name
            // wins. Later ones for that name are ignored, even if they carry a different
            // launchable flag.
            if (!loadedModules.ContainsKey(extendedInfo.ModuleInfo.ModuleName))
            {
                loadedModules.Add(extendedInfo.ModuleInfo.ModuleName, extendedInfo);
            }
        }
           
        private void NotifyServiceModules()
        {
            // Non-launchable modules are treated as services. Each gets its own new payload with
            // only ModuleName set, so ShouldReset keeps its default value.
            var services =
                from module in loadedModules
                where (!module.Value.IsLaunchable)
                select module;

            foreach (var service in services)
            {
                ServicesChangedEvent servicesChangedEvent = eventAggregator.GetEvent<ServicesChangedEvent>();
                var payload = new ConfigurationChangedPayload();
                payload.ModuleName = service.Value.ModuleInfo.ModuleName;
                servicesChangedEvent.Publish( payload );
            }
        }

        private void NotifyGUIModules()
        {
            var guiComponents =
                from module in loadedModules
                where (module.Value.IsLaunchable)
                select module;

            foreach (var guiComponent in guiComponents)
            {
                eventAggregator.GetEvent<DalteRix.Client.Library.Events.OpenModuleEvent>().Publish( new OpenModulePayload {ModuleName = guiComponent.Value.ModuleInfo.ModuleName } );
            }
        }

        private Dictionary<FlareCapabilityIdentifier, Capability> currentCapabilities;
        private Dictionary<string, ExtendedModuleInfo> loadedModules = new Dictionary<string, ExtendedModuleInfo>();
        private IEventAggregator eventAggregator;
        private SubscriptionToken moduleLoadedToken;
    }
}
