namespace Flare.PresenceService.Enums
{
    /// <summary>
    /// Channel for presence; All covers every channel and Undefined none.
    /// </summary>
    public enum CommunicationChannel
    {
        Undefined,
        Application,
        EnterpriseIM,
        IM,
        SocialNetwork,
        Video,
        Voice,
        All,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Other
    }
}
