namespace Flare.Framework.Enums
{
    /// <summary>
    /// CollabSessionProperties and CollabSessionPropertyEventType use the same names but in a
    /// different order, so never cast between them.
    /// </summary>
    public enum CollabSessionProperties
    {
        //IFlareSession properties
        Session,
        CollabUri,
        IsCollabAvailable,
        HasSessionDisabledCollab,
        IsCollabActive,
        IsLocallyConnected
    }

    public enum CollabSessionPropertyEventType
    {
        Session,
        CollabUri,
        HasSessionDisabledCollab,
        IsCollabAvailable,
        IsCollabActive,
        IsLocallyConnected,
    }
}
