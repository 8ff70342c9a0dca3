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
        NoNumber
    }
}
