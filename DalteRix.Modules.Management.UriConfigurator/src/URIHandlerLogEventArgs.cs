using System;

namespace DalteRix.Modules.Management.UriConfigurator
{
    /// <summary>
    /// A message the URI handler asks the application to write to its log.
    /// </summary>
    public class URIHandlerLogEventArgs : EventArgs
    {
        public URIHandlerLogEventArgs(URIHandlerLogMessageType logType, string message)
        {
            LogType = logType;
            Message = message;
        }

        public URIHandlerLogMessageType LogType { get; private set; }

        public string Message { get; private set; }
    }
}
