namespace Flare.Framework.Enums
{
    /// <summary>
    /// Tells a newly added setting apart from a change to an existing one.
    /// </summary>
    public enum SettingsEventType
    {
        NewSettingAdded,
        SettingValueUpdated,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Add = NewSettingAdded,
        Modify = SettingValueUpdated
    }
}
