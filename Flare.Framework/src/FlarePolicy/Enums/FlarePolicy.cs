namespace Flare.FlarePolicy.Enums
{
    public enum ApplicationVariant
    {
        FlareExperience, FlareCommunicator,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        BASIC,
        Collaboration,
        Desktop,
        Engage,
        Fan,
        HardPhone,
        Communicator = FlareCommunicator,
        Experience = FlareExperience
    }
}

namespace Flare.Framework.Interfaces
{
    /// <summary>
    /// Contract for the features the running edition may use. Capabilities are keyed by name, with
    /// optional data attached to each.
    /// </summary>
    public interface IFlarePolicy
    {
        /// <summary>
        /// Adds a capability for the application to perform
        /// </summary>
        /// <param name="capabilityName"></param>
        void AddCapability(string capabilityName);

        /// <summary>
        /// Adds a capability for the application to perform, with some data attached.
        /// </summary>
        /// <param name="capabilityName"></param>
        /// <param name="capabilityData"></param>
        void AddCapability(string capabilityName, object capabilityData);

        /// <summary>
        /// Gets extra data associated with a capability that the application is able to perform.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="capabilityName"></param>
        T GetCanDoData<T>(string capabilityName);

        /// <summary>
        /// Gets whether the application can perform a particular capability
        /// </summary>
        /// <param name="capabilityName"></param>
        bool CanDo(string capabilityName);

        /// <summary>
        /// Gets the application variant
        /// </summary>
        Flare.FlarePolicy.Enums.ApplicationVariant ApplicationVariant { get; }

        /// <summary>
        /// Gets the application variant name.
        /// </summary>
        string ApplicationVariantName { get; }

        /// <summary>
        /// Gets a display name for the application variant
        /// </summary>
        string ApplicationVariantDisplayName { get; }

        /// <summary>
        /// Gets the registry location to access registry folders/values for this variant
        /// </summary>
        string GetRegistryLocation();

        /// <summary>
        /// Removes a previously added capability
        /// </summary>
        /// <param name="capabilityName"></param>
        void RemoveCapability(string capabilityName);
    }
}
