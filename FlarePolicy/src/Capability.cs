/*
 * Represents a capability as an identifier plus an enabled flag and an arbitrary data object. The
 * two shorter constructors chain to the full one, so enabled defaults to true and data to null.
 * Equality and hashing use only the identifier, so capabilities that differ only in flag or data
 * count as the same in sets and dictionary keys.
 */
#region Using Directives


#endregion

namespace FlarePolicy
{
    public class Capability : ICapability
    {
        #region Public Constructor 

        public Capability(FlareCapabilityIdentifier capabilityId) : this(capabilityId, true, null)
        { }

        public Capability(FlareCapabilityIdentifier capabilityId, object data) : this(capabilityId, true, data)
        { }

        public Capability(FlareCapabilityIdentifier capabilityId, bool enabled, object data)
        {
            CapabilityId = capabilityId;
            IsEnabled = enabled;
            Data = data;
        }

        #endregion Public Constructor 

        #region Public Properties
        /// <summary>
        /// Assigned only in the constructor, which keeps the hash code stable while the instance is
        /// in a hash-based collection.
        /// </summary>
        public FlareCapabilityIdentifier CapabilityId { get; private set; }

        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                }
            }
        }

        private object data;
        public object Data
        {
            get { return data; }
            set
            {
                if (data != value)
                {
                    data = value;
                }
            }
        }

        #endregion Public Properties

        #region Public Methods

        public override bool Equals(object obj)
        {
            // A non-Capability argument becomes null through the as cast, so the typed overload
            // returns false.
            return obj != null && Equals(obj as Capability);
        }

        public bool Equals(Capability capability)
        {
            return capability != null && capability.CapabilityId == CapabilityId;
        }

        public override int GetHashCode()
        {
            return CapabilityId.GetHashCode();
        }

        #endregion Public Methods
    }
}
