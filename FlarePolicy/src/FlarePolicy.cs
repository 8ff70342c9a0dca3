/*
 * Abstract policy base whose subclasses supply a default capability list and a requirement
 * handler. Capabilities live in a private observable collection exposed only through a read-only
 * wrapper, so outside code can watch changes but not make them.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace FlarePolicy
{
    public abstract class FlarePolicy : IFlarePolicy
    {
        public FlarePolicy()
        {
            // The wrapper is built before AddDefaultCapabilities runs. At that point subclass
            // field initializers have run, but subclass constructor bodies have not.
            readOnlyCapabilities = new ReadOnlyObservableCollection<Capability>(capabilities);
            AddDefaultCapabilities();
        }

        public abstract IFlarePolicyRequirementHandler RequirementHandler { get; }

        public Boolean IsActive
        {
            get { return isActive; }

            set { isActive = value; }
        }

        public String PolicyIdentifier
        {
            get { return policyIdentifier; }
            protected set { policyIdentifier = value; }
        }

        public ReadOnlyObservableCollection<Capability> Capabilities
        {
            get { return readOnlyCapabilities; }
        }

        protected abstract void AddDefaultCapabilities();

        private bool Contains(FlareCapabilityIdentifier desiredCapability)
        {
            return capabilities.Any((capability) => capability.CapabilityId == desiredCapability);
        }

        protected void AddCapability(Capability capabilityToAdd)
        {
            // Duplicates are matched by CapabilityId alone, so the first capability added for an
            // identifier is kept and later ones are dropped.
            if (!Contains(capabilityToAdd.CapabilityId))
            {
                capabilities.Add(capabilityToAdd);
            }
        }

        private ObservableCollection<Capability> capabilities = new ObservableCollection<Capability>();

        private ReadOnlyObservableCollection<Capability> readOnlyCapabilities;

        private bool isActive = false;

        private String policyIdentifier;
    }
}
