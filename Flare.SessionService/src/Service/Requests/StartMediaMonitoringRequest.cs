/*
 * The command plays two roles: it supplies the XPath query, and it also serves as the flow message
 * that receives the request-id update. SendRequest builds the metric monitor request at send time,
 * so the query is read from the command when sending, not when constructing.
 */
using Flare.SessionService.Service.Commands;
using SparkManager;

namespace Flare.SessionService.Service.Requests
{
	/// <summary>Requests Spark to monitor for specific Spark metric events based on the given
	/// XPath query string.
	/// </summary>
	public class StartMediaMonitoringRequest : GenericRequest
	{
		private StartMediaMonitoringCommand startMediaMonitoringCommand;

		public StartMediaMonitoringRequest(StartMediaMonitoringCommand startMediaMonitoringCommand)
		{
			this.startMediaMonitoringCommand = startMediaMonitoringCommand;
			FlowMessage = startMediaMonitoringCommand;
		}

		public override bool SendRequest()
		{
			StartMetricMonitorRequest request = new StartMetricMonitorRequest
			                                    	{
			                                    		targetId = MsgId.Auto,
			                                    		eventFrequency = MetricSubFrequency.TYPE.PERIODIC1,
			                                    		XPathQuery = startMediaMonitoringCommand.XPathQuery
			                                    	};
			SparkMessage = request;
			Engine.SendMessage(SparkMessage);
			FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId, FlowMessageUpdateType.AssociateWithNewRequestId);
			return true;
		}
	}
}
