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
        Ldap
    }
}
