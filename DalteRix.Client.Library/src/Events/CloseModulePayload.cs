namespace DalteRix.Client.Library.Events
{
    /// <summary>
    /// Asks the module named in ModuleName to close.
    /// </summary>
    public class CloseModulePayload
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
