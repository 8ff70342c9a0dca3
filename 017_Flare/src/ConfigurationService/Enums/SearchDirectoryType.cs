namespace Flare.ConfigurationService.Enums
{
    public enum SearchDirectoryType
    {
        ActiveDirectory,
        Domino,
        Novell
    }
}
