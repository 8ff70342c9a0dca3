namespace MainFlareView.Enums
{
    /// <summary>
    /// The entries of the presence drop-down menu, in the order they are listed.
    /// </summary>
    public enum PresenceMenuItemState
    {
        Automatic,
        Available,
        Busy,
        Unavailable,
        OutOfOffice,
        Offline
    }
}
