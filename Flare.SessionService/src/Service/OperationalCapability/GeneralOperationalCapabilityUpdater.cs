namespace Flare.SessionService.Service.OperationalCapability
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using Flare.ConfigurationService.Interfaces;
    using Flare.Framework.Events;
    using Flare.Framework.Interfaces;
    using global::FlarePolicy;
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Base of the session capability updaters. It follows the owner's PropertyChanged, runs the
    /// handler a subclass provisions for each property it depends on, and publishes every change
    /// of a capability as an InternalOperationalCapabilityChangeEvent.
    /// </summary>
    public abstract class GeneralOperationalCapabilityUpdater : IOperationalCapabilityUpdater
    {
        #region Members

        private readonly Dictionary<string, Action<object>> capabilityOwnerPropertyChangeHandlers = new Dictionary<string, Action<object>>();

        #endregion

        #region Constructor

        protected GeneralOperationalCapabilityUpdater(object capabilityOwner, IOperationalCapabilityCollection capabilities,
            IFlareCapabilityManager flareCapabilityManager, IConfigurationService configService, IReflectionUtility reflectionUtility,
            IEventAggregator eventAggregator, ILogger logger)
        {
            this.CapabilityOwner = capabilityOwner;
            this.Capabilities = capabilities;
            this.ApplicationCapabilityManager = flareCapabilityManager;
            this.configService = configService;
            this.PropertyReflectionUtility = reflectionUtility;
            this.PrismEventAggregator = eventAggregator;
            this.Logger = logger;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The session whose capabilities are updated.
        /// </summary>
        public object CapabilityOwner { get; private set; }

        public IOperationalCapabilityCollection Capabilities { get; private set; }

        /// <summary>
        /// What the application as a whole may do (policy and licence).
        /// </summary>
        public IFlareCapabilityManager ApplicationCapabilityManager { get; private set; }

        public IConfigurationService configService { get; private set; }

        public IReflectionUtility PropertyReflectionUtility { get; private set; }

        public IEventAggregator PrismEventAggregator { get; private set; }

        public ILogger Logger { get; private set; }

        /// <summary>
        /// Handlers by owner property name; each takes the property's new value.
        /// </summary>
        public Dictionary<string, Action<object>> CapabilityOwnerPropertyChangeHandlers
        {
            get { return this.capabilityOwnerPropertyChangeHandlers; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Attached by the subclasses to the owner's PropertyChanged. Properties the updater does
        /// not depend on are ignored; for the others the handler is provisioned on first use and
        /// called with the property's current value.
        /// </summary>
        public void CapabilityOwnerPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (!this.IsUpdatorDependentOnProperty(e.PropertyName))
            {
                return;
            }

            this.ProvisionPropertyChangedHandler(e.PropertyName);

            Action<object> handler;
            if (this.CapabilityOwnerPropertyChangeHandlers.TryGetValue(e.PropertyName, out handler))
            {
                handler(this.PropertyReflectionUtility.GetPropertyValueByName(this.CapabilityOwner, e.PropertyName));
            }
        }

        /// <summary>
        /// Sets the enabled state of a capability; only a real change is published.
        /// </summary>
        public void UpdateIsEnabled(FlareCapabilityIdentifier capabilityType, bool isEnabled)
        {
            ICapability capability = this.Capabilities.GetCapability(capabilityType);
            if (capability == null)
            {
                this.Logger.Write(TraceEventType.Warning, "Capability {0} is not managed for {1}", capabilityType, this.CapabilityOwner);
                return;
            }

            if (capability.IsEnabled != isEnabled)
            {
                capability.IsEnabled = isEnabled;
                this.RaiseCapabilityChangeEvent(capability);
            }
        }

        /// <summary>
        /// Publishes every managed capability with its current value.
        /// </summary>
        public void BroadcastCurrentState()
        {
            foreach (FlareCapabilityIdentifier capabilityType in this.Capabilities.GetAllManagedCapabilityTypes())
            {
                this.RaiseCapabilityChangeEvent(this.Capabilities.GetCapability(capabilityType));
            }
        }

        /// <summary>
        /// Re-evaluates every capability from the owner's current state: each owner property the
        /// updater depends on is handled as if it had just changed.
        /// </summary>
        protected virtual void UpdateAllCapabilities()
        {
            foreach (System.Reflection.PropertyInfo property in this.CapabilityOwner.GetType().GetProperties())
            {
                this.CapabilityOwnerPropertyChangedHandler(this.CapabilityOwner, new PropertyChangedEventArgs(property.Name));
            }
        }

        protected abstract bool IsUpdatorDependentOnProperty(string propertyName);

        protected abstract void ProvisionPropertyChangedHandler(string propertyName);

        private void RaiseCapabilityChangeEvent(ICapability capability)
        {
            this.PrismEventAggregator.GetEvent<InternalOperationalCapabilityChangeEvent>().Publish(
                new OperationalCapabilityChangeInfo(this.CapabilityOwner, capability.CapabilityId, capability.IsEnabled, capability.Data));
        }

        #endregion
    }
}
