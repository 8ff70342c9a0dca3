namespace Flare.ConfigurationService.Constants
{
    /// <summary>
    /// Initial holds until the first settings response arrives.
    /// </summary>
    public enum ConfigServiceState {
        Initial,
        SettingsReceived,
        NoSettingsReceived,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        DATA_AVAILABLE,
        HTTP_FAILED,
        Initializing,
        Ready,
        Configured = SettingsReceived,
        NeedsConfiguration = NoSettingsReceived,
        Uninitialized = Initial
    }
}
