namespace Flare.SessionService.Service.OperationalCapability
{
    using System.Collections.Generic;
    using Flare.Framework.Interfaces;
    using global::FlarePolicy;

    /// <summary>
    /// Lookup table of the operational capabilities of one session; subclasses fill Capabilities
    /// with their starting values and an updater changes them as the session changes.
    /// </summary>
    public class GeneralOperationalCapabilityCollection : IOperationalCapabilityCollection
    {
        #region Members

        private readonly Dictionary<FlareCapabilityIdentifier, ICapability> capabilities = new Dictionary<FlareCapabilityIdentifier, ICapability>();

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the GeneralOperationalCapabilityCollection class.
        /// </summary>
        public GeneralOperationalCapabilityCollection(ILogger logger)
        {
            this.Logger = logger;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The capabilities this collection manages, keyed by identifier.
        /// </summary>
        public Dictionary<FlareCapabilityIdentifier, ICapability> Capabilities
        {
            get { return this.capabilities; }
        }

        protected ILogger Logger { get; private set; }

        #endregion

        #region IOperationalCapabilityCollection

        /// <summary>
        /// A capability this collection does not manage is reported as disabled.
        /// </summary>
        public bool IsEnabled(FlareCapabilityIdentifier capabilityType)
        {
            ICapability capability = this.GetCapability(capabilityType);
            return capability != null && capability.IsEnabled;
        }

        public object GetData(FlareCapabilityIdentifier capabilityType)
        {
            ICapability capability = this.GetCapability(capabilityType);
            return capability != null ? capability.Data : null;
        }

        /// <summary>
        /// Returns null for a capability this collection does not manage.
        /// </summary>
        public ICapability GetCapability(FlareCapabilityIdentifier capabilityType)
        {
            ICapability capability;
            this.capabilities.TryGetValue(capabilityType, out capability);
            return capability;
        }

        public IList<FlareCapabilityIdentifier> GetAllManagedCapabilityTypes()
        {
            return new List<FlareCapabilityIdentifier>(this.capabilities.Keys);
        }

        #endregion
    }
}
