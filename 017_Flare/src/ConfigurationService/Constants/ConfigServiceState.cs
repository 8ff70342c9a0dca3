namespace Flare.ConfigurationService.Constants
{
    /// <summary>
    /// Initial holds until the first settings response arrives.
    /// </summary>
    public enum ConfigServiceState {
        Initial,
        SettingsReceived,
        NoSettingsReceived
    }
}
