namespace Flare.AggregatedContactsService.Enums
{
    /// <summary>
    /// The values step by 16 and rise with availability, so comparing them gives an ordering.
    /// Initial is the default.
    /// </summary>
    public enum ChannelPresenceState
    {
        Initial = 0,
        Unknown = 16,
        OutOfOffice = 32,
        Offline = 48,
        OnACall = 64,
        Busy = 80,
        Unavailable = 96,
        Available = 112,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Away,
        Do_Not_Disturb,
        ChannelPresenceAvailable = Available,
        ChannelPresenceAway = Away,
        ChannelPresenceDnd = Do_Not_Disturb,
        ChannelPresenceOffline = Offline,
        Off_Line = Offline,
        Online = Available
    }
}
