/*
 * Sends a media-metric monitoring request and ends when its single response arrives.
 * SetCurrentRequest wraps the command in a StartMediaMonitoringRequest. The response is cast to
 * StartMetricMonitorResponse, passed to LogErrors at warning level with its reason and status
 * code, and the command then destroys itself. It ignores every event and matches no session id.
 */
using System;
using System.Diagnostics;
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;

using Galdevia.UCA.Logger;
using SparkManager;
using Flare.SessionService.Service.Requests;

namespace Flare.SessionService.Service.Commands
{
    public class StartMediaMonitoringCommand : FlowMessage
    {
        public StartMediaMonitoringCommand(SessionService sessionService, ILogger logger)
            : base(logger)
        {
            Service = sessionService;
        }

		string xPathQuery;
		public string XPathQuery
		{
			set
			{
				xPathQuery = value;
			}
			get
			{
				return xPathQuery;
			}
		}

        public void SetCurrentRequest()
        {
            CurrentRequest = new StartMediaMonitoringRequest(this);
        }

        #region FlowMessage implementation

        internal override void HandleResponse(BaseResponse response)
        {
            // A response of any other type throws InvalidCastException here.
            StartMetricMonitorResponse mediaMonitoringResponse = (StartMetricMonitorResponse)response;

            LogErrors(mediaMonitoringResponse, TraceEventType.Warning,
                String.Format("{0} failed (reason={1}, statusCode={2}).", response.GetType().Name, 
            	mediaMonitoringResponse.reason, (ReturnCode)mediaMonitoringResponse.statusCode));
            Destroy();
        }

        internal override bool HandleEvent(BaseMessage incomingEvent)
        {
            return false;
        }

        /// <summary>
        /// Always false, so session-based routing never selects this command.
        /// </summary>
        internal override bool IsApplicableToSession(int sessionId)
        {
            return false;
        }
        #endregion
    }
}
