namespace Flare.Framework.Enums
{
	public enum SessionServiceEventType
	{
		NewSessionAdded,
		SessionRemoved,
	    LinesAvailable
	}
}
