namespace Flare.AggregatedContactsService.Enums
{
    /// <summary>
    /// Unspecified is the default value. Some members name networks, and others name number kinds.
    /// </summary>
    public enum ContactAddressSubtype
    {
        Unspecified,
        Work,
        Mobile,
        Home,
        Msrtc,
        Jabber,
        Gmail,
        OCS,
        Personal,
        Other,
        E164,
        DialedNumber,
        NoNumber,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        AIM,
        Custom,
        Google,
        Instant,
        Origin,
        PHONE,
        PersonalOnlineContactUri,
        Cell = Mobile,
        IM = Instant,
        Unknown = Unspecified
    }
}
