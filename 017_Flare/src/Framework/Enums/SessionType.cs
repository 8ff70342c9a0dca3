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
        IpoAdhoc
	}
}
