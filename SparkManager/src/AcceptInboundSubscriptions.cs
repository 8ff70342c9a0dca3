/*
 * Lists three ways to handle an inbound subscription, with explicit values.
 */
namespace SparkManager
{
	public enum AcceptInboundSubscriptions
	{
		Accept		= 0,
		Deny		= 1,
		AskUser		= 2,
	};
}
