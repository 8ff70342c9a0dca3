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
        FanNavigateRight
    }
}
