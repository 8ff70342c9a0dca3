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
        Initializing = Initial,
        Configured = SettingsReceived,
        DATA_AVAILABLE = SettingsReceived,
        Ready = SettingsReceived,
        HTTP_FAILED = NoSettingsReceived,
        NeedsConfiguration = NoSettingsReceived,
        Uninitialized = NoSettingsReceived
    }
}
