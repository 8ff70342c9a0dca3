using System.Collections.Generic;
using Flare.FlarePolicy.Enums;
using Flare.Framework.Interfaces;

namespace Flare.FlarePolicy
{
    /// <summary>
    /// The IFlarePolicy of the running application: its variant, names and registry location, and
    /// the capabilities added to it by name (with optional data).
    /// </summary>
    public class VariantFlarePolicy : IFlarePolicy
    {
        private readonly Dictionary<string, object> capabilities = new Dictionary<string, object>();
        private readonly ApplicationVariant applicationVariant;
        private readonly string displayName;
        private readonly string registryLocation;

        public VariantFlarePolicy(ApplicationVariant applicationVariant, string displayName, string registryLocation)
        {
            this.applicationVariant = applicationVariant;
            this.displayName = displayName;
            this.registryLocation = registryLocation;
        }

        public ApplicationVariant ApplicationVariant
        {
            get { return this.applicationVariant; }
        }

        public string ApplicationVariantName
        {
            get { return this.applicationVariant.ToString(); }
        }

        public string ApplicationVariantDisplayName
        {
            get { return this.displayName; }
        }

        public void AddCapability(string capabilityName)
        {
            this.capabilities[capabilityName] = null;
        }

        public void AddCapability(string capabilityName, object capabilityData)
        {
            this.capabilities[capabilityName] = capabilityData;
        }

        /// <summary>
        /// The data added with the capability; the type's default when there is none or it is of
        /// another type.
        /// </summary>
        public T GetCanDoData<T>(string capabilityName)
        {
            object data;
            return this.capabilities.TryGetValue(capabilityName, out data) && data is T ? (T)data : default(T);
        }

        public bool CanDo(string capabilityName)
        {
            return this.capabilities.ContainsKey(capabilityName);
        }

        public string GetRegistryLocation()
        {
            return this.registryLocation;
        }

        public void RemoveCapability(string capabilityName)
        {
            this.capabilities.Remove(capabilityName);
        }
    }
}
