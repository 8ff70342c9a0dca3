namespace Flare.SessionService.Service.Commands
{
    using System.Diagnostics;

    using Galdevia.UCA.Logger;

    using global::SparkManager;

    /// <summary>
    /// A command to end media monitoring.
    /// </summary>
    public class EndMediaMonitoringCommand : FlowMessage
    {
        /// <summary>
        /// Backing field for XPathQuery; it is not used anywhere in this class.
        /// </summary>
        string XpathQuery;

        /// <summary>
        /// Initializes a new instance of the <see cref="Flare.SessionService.Service.Commands.EndMediaMonitoringCommand"/> class.
        /// </summary>
        /// <param name="sessionService">
        /// Session service instance.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        public EndMediaMonitoringCommand(SessionService sessionService, ILogger logger)
            : base(logger)
        {
            this.Service = sessionService;
        }

        /// <summary>
        /// Gets or sets the XPath query.
        /// </summary>
        public string XPathQuery { get => this.XpathQuery; set => this.XpathQuery = value; }

        /// <summary>
        /// Sets the current request to an end media monitoring request.
        /// </summary>
        public void SetCurrentRequest()
        {
            // Called separately from the constructor, so CurrentRequest stays unset until this
            // runs.
            this.CurrentRequest = new Requests.EndMediaMonitoringRequest(this);
        }

        /// <summary>
        /// The handle response.
        /// </summary>
        /// <param name="response">
        /// The response.
        /// </param>
        internal override void HandleResponse(BaseResponse response)
        {
            // we can conclude nothing from this response. Either way session is about to be destroyed in any case.
            // Just log failures.
            EndMetricMonitorResponse endMetricMonitorResponse = (EndMetricMonitorResponse)response;
            // Direct cast: a response of any other type throws InvalidCastException here instead
            // of being ignored.
            this.LogErrors(endMetricMonitorResponse, TraceEventType.Warning, string.Format("{0} failed (reason={1}, statusCode={2}).", response.GetType().Name, response.reason, (ReturnCode)response.statusCode));
            // Any reply, success or failure, ends the command because nothing further is expected.
            this.Destroy();
        }

        /// <summary>
        /// The handle event.
        /// </summary>
        /// <param name="incomingEvent">
        /// The incoming event.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            // This command completes on its response alone and takes no events.
            return false;
        }

        /// <summary>
        /// The is applicable to session.
        /// </summary>
        /// <param name="sessionId">
        /// The session id.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        internal override bool IsApplicableToSession(int sessionId)
        {
            // Always false, so this command is never matched to a session by id.
            return false;
        }
    }
}
