namespace DalteRix.Modules.Management.UriConfigurator
{
    /// <summary>
    /// The verbs of the application's URI scheme (e.g. aes://call) that the URI handler accepts.
    /// </summary>
    public enum URIHandlerVerbType
    {
        Call,
        Video,
        Message,
        Config
    }
}
