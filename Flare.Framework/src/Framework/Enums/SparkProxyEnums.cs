namespace Flare.Framework.Enums
{
    /// <summary>
    /// Kind of session a spotlight rotation notification refers to; two-party sessions share a
    /// value with no session.
    /// </summary>
    public enum SpotlightRotationNotificationSessionType
    {
        NoneOrTwoPartySession,
        CMConference,
        AacConference,
    }

    /// <summary>
    /// Auto comes first, so a default-initialized value means automatic stream count rather than
    /// one stream.
    /// </summary>
    public enum VideoSettingStreamCount
    {
        Auto,
        One,
        Two,
        Three,
        Four,
    }

    /// <summary>
    /// What closing the main window does; Quit is the default value.
    /// </summary>
    public enum WindowMinimizeOption
    {
        Quit,
        MinimizeToTaskbar,
        MinimizeToNotificationArea,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        HideToTaskbar,
        Close = Quit,
        Minimize = MinimizeToTaskbar,
        MinimizeToSystemTray = MinimizeToNotificationArea
    }
}
