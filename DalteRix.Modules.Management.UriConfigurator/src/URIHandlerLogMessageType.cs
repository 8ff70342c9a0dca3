namespace DalteRix.Modules.Management.UriConfigurator
{
    /// <summary>
    /// Severity of a message that the URI handler asks the application to log.
    /// </summary>
    public enum URIHandlerLogMessageType
    {
        Information,
        Warning,
        Error
    }
}
