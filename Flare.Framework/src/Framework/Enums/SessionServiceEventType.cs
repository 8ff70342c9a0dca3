namespace Flare.Framework.Enums
{
	public enum SessionServiceEventType
	{
		NewSessionAdded,
		SessionRemoved,
	    LinesAvailable,
		// Names the other parts use; where a part names an existing value differently, that name is an alias of it.
		Added = NewSessionAdded,
		LinesAvailableChange = LinesAvailable,
		LinesAvailableCountChanged = LinesAvailable,
		Removed = SessionRemoved
	}
}
