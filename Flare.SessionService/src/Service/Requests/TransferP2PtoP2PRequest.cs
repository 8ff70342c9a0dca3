/*
 * Transfers one two-party session onto another. The transferee's connection and the transfer
 * target's connection are both given as ids, along with whether dialing rules apply. The command
 * also acts as the flow message, and SendRequest builds, sends and reports the transfer message in
 * that order.
 */
using Flare.Framework.Enums;
using Flare.SessionService.Service.Commands;
using SparkManager;

namespace Flare.SessionService.Service.Requests
{
	public class TransferP2PtoP2PRequest : GenericRequest
	{
		private TransferP2PtoP2PCommand transferCommand;
		private readonly int transfereeConnectionId;
		private readonly int transferTargetConnectionId;
		private readonly bool isDialingRuleEnabled;

		public TransferP2PtoP2PRequest(TransferP2PtoP2PCommand transferCommand, int transfereeConnectionId,
			int transferTargetConnectionId, bool isDialingRuleEnabled)
		{
			this.transfereeConnectionId = transfereeConnectionId;
			this.transferTargetConnectionId = transferTargetConnectionId;
			this.isDialingRuleEnabled = isDialingRuleEnabled;
			this.transferCommand = transferCommand;
			FlowMessage = transferCommand;
		}

		public override bool SendRequest()
		{
			TransferSessionRequest transferMessage = new TransferSessionRequest
				{
					targetId = MsgId.Auto,
					connectionId = transfereeConnectionId,
					transferTargetConnectionId = transferTargetConnectionId,
					transferTargetConnectionIdSpecified = true,
					applyDialingRules = isDialingRuleEnabled,
					applyDialingRulesSpecified = true
				};
			SparkMessage = transferMessage;
			Engine.SendMessage(SparkMessage);
			FlowMessage.SendRequestProcessUpdateNotification(SparkMessage.requestId, FlowMessageUpdateType.AssociateWithNewRequestId);
			return true;
		}
	}
}
