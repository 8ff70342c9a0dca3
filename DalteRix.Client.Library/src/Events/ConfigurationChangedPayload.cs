namespace DalteRix.Client.Library.Events
{
    /// <summary>
    /// Tells the service module named in ModuleName that the services it runs have changed.
    /// </summary>
    public class ConfigurationChangedPayload
    {
        /// <summary>
        /// The catalogue name of the module the event is meant for.
        /// </summary>
        public string ModuleName { get; set; }

        /// <summary>
        /// Whether the module resets its state.
        /// </summary>
        public bool ShouldReset { get; set; }
    }
}
