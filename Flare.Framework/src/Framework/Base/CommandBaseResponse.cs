using Flare.Framework.Enums;

namespace Flare.Framework.Base
{
    /// <summary>
    /// The outcome of a command's request, handed to an ICommandResponseHandler: the object the
    /// response is about (usually the command itself) and the status.
    /// </summary>
    public class CommandBaseResponse
    {
        public CommandBaseResponse(object responseContext, SparkResponseStatusType responseType)
        {
            this.ResponseContext = responseContext;
            this.ResponseType = responseType;
        }

        public object ResponseContext { get; private set; }

        public SparkResponseStatusType ResponseType { get; private set; }
    }
}
