namespace Flare.Framework.Enums
{
    /// <summary>
    /// Tells a newly added setting apart from a change to an existing one.
    /// </summary>
    public enum SettingsEventType
    {
        NewSettingAdded,
        SettingValueUpdated
    }
}
