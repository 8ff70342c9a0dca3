namespace Flare.ConfigurationService.Enums
{
    public enum SearchDirectoryType
    {
        ActiveDirectory,
        Domino,
        Novell,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        CCMM,
        ENTERPRISE,
        LDAP,
        Ldap = LDAP
    }
}
