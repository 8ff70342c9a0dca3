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
        IsLocallyConnected,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        CollabUriUpdated,
        DisabledCollabBySession,
        DisconnectedFromCollab,
        SessionUpdated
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
