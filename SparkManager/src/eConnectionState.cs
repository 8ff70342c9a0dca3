/*
 * Connection lifecycle states, internal to the assembly, valued 0 to 4 in declared order.
 */
namespace SparkManager
{
	internal enum eConnectionState { CS_UNINITIALIZED, CS_CONNECTING, CS_CONNECTED, CS_DISCONNECTING, CS_NOT_CONNECTED };
}
