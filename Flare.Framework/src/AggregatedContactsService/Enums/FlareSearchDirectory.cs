namespace Flare.AggregatedContactsService.Enums
{
    /// <summary>
    /// Unkown is the default value, and the name is used exactly as spelled.
    /// </summary>
    public enum FlareSearchDirectory
    {
        Unkown,
        Ppm,
        Outlook,
        Ldap,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        GaldeviaExchange = Ldap,
        MicrosoftOutlook = Outlook,
        Personal = Ppm
    }
}
