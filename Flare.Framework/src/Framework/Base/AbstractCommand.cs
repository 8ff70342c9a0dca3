using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.Framework.Utility;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using SparkManager;

namespace Flare.Framework.Base
{
    /// <summary>
    /// A command that sends one request to the engine and, when the engine's response with the
    /// same request id arrives, hands the outcome to its response handler as a CommandBaseResponse
    /// whose ResponseContext is the command itself.
    /// </summary>
    public abstract class AbstractCommand
    {
        private readonly IEngine engine;
        private readonly ICommandResponseHandler responseHandler;
        private int requestId = -1;

        /// <summary>
        /// Uses the engine registered in the container.
        /// </summary>
        protected AbstractCommand(ICommandResponseHandler responseHandler)
            : this(responseHandler, ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IEngine>())
        {
        }

        protected AbstractCommand(ICommandResponseHandler responseHandler, IEngine engine)
        {
            this.responseHandler = responseHandler;
            this.engine = engine;
        }

        /// <summary>
        /// The id of the request sent by ExecuteNext; -1 before that.
        /// </summary>
        public int RequestId
        {
            get { return this.requestId; }
        }

        /// <summary>
        /// Sends the command's request with a new request id and waits for its response.
        /// </summary>
        public virtual void ExecuteNext()
        {
            BaseRequest request = this.CreateRequest();
            request.requestId = RequestIdGenerator.GetNextRequestId();
            this.requestId = request.requestId;
            this.engine.MessageReceived += this.OnMessageReceived;
            this.engine.SendMessage(request);
        }

        /// <summary>
        /// The request that carries out the command.
        /// </summary>
        protected abstract BaseRequest CreateRequest();

        /// <summary>
        /// The status reported when the engine accepts the request (status code RC_SUCCESS).
        /// </summary>
        protected abstract SparkResponseStatusType SuccessStatus { get; }

        /// <summary>
        /// The status reported when the engine refuses the request.
        /// </summary>
        protected abstract SparkResponseStatusType FailureStatus { get; }

        /// <summary>
        /// Called once with the engine's response to the request; reports success or failure.
        /// </summary>
        protected virtual void OnResponse(BaseResponse response)
        {
            this.Report(response.statusCode == (int)ReturnCode.RC_SUCCESS ? this.SuccessStatus : this.FailureStatus);
        }

        protected void Report(SparkResponseStatusType status)
        {
            if (this.responseHandler != null)
            {
                this.responseHandler.HandleCommandRequestResponse(new CommandBaseResponse(this, status));
            }
        }

        private void OnMessageReceived(object sender, ReceivedEventArgs e)
        {
            BaseResponse response = e.msg as BaseResponse;
            if (response == null || response.requestId != this.requestId)
            {
                return;
            }

            this.engine.MessageReceived -= this.OnMessageReceived;
            this.OnResponse(response);
        }
    }
}
