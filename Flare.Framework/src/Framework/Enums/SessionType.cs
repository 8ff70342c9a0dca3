namespace Flare.Framework.Enums
{
	/// <summary>
	/// IpoAdhoc sits last. Members are implicitly numbered.
	/// </summary>
	public enum SessionType
	{
		PointToPoint,
		CMConference,
		AacConference,
		Bridge,
        IpoAdhoc,
		// Names the other parts use; where a part names an existing value differently, that name is an alias of it.
		AcPTpConference,
		BridgedIncoming,
		Conference,
		OUTGOING_CALL_CM,
		OutgoingDirect3P,
		TransferredInSession,
		P2P = PointToPoint,
		TWO_PARTY = PointToPoint,
		Regular = PointToPoint
	}
}
