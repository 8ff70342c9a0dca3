namespace Flare.Framework.Enums
{
    /// <summary>
    /// None is the default value and means no shortcut.
    /// </summary>
    public enum ApplicationKeyboardShortcuts
    {
        None,
        ApplicationContactsSearch,
        EnterpriseContactsSearch,
        CancelContactsSearch,
        AllContactsFilter,
        CommunicatorContactsFilter,
        LocalContactsFilter,
        SystemContactsFilter,
        PersonalContactsFilter,
        OpenDtmfKeypad,
        FanNavigateLeft,
        FanNavigateRight,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        AdjustVolume,
        Hold,
        Hold2,
        Hold3,
        IncomingCall,
        Mute,
        MuteAlternate,
        OpenSelfView,
        OpenSelfViewAlternate,
        VolumeDown,
        VolumeUp
    }
}
