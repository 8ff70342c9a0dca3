/*
 * Builds and sends a request that ends metric monitoring for the XPath query held by an end
 * monitoring command. That command also serves as the flow message. The message is built inside
 * SendRequest instead of the constructor, so the query is read at send time.
 */
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService.Service.Requests
{
    using Galdevia.UCA.Logger;
    using Flare.SessionService.Service.Commands;

    public class EndMediaMonitoringRequest : GenericRequest
    {
        private EndMediaMonitoringCommand endMediaMonitoringCommand;

        public EndMediaMonitoringRequest(EndMediaMonitoringCommand endMediaMonitoringCommand)
            : base()
        {
            this.endMediaMonitoringCommand = endMediaMonitoringCommand;
            // The command is also stored as the flow message, so the request id notification goes
            // back to it.
            this.FlowMessage = endMediaMonitoringCommand;
        }

        public override bool SendRequest()
        {
            // The query comes from the command at the moment of sending, so a query changed after
            // construction is still the one sent.
            EndMetricMonitorRequest sparkMessage = new EndMetricMonitorRequest
                {
                    targetId = MsgId.Auto,
                    eventFrequency = MetricSubFrequency.TYPE.MONITOR_EVENT_ON_CHANGE,
                    XPathQuery = this.endMediaMonitoringCommand.XPathQuery
                };
            this.SparkMessage = sparkMessage;
            Engine.SendMessage(this.SparkMessage);
            FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId, 
                                                              FlowMessageUpdateType.AssociateWithNewRequestId);
            return true;
        }
    }
}
