namespace DalteRix.Client.Library.Enumerations
{
    /// <summary>
    /// The presence a user shows to others.
    /// </summary>
    public enum UserPresenceState
    {
        Unknown,
        Active,
        Busy,
        InCall,
        DoNotDisturb,
        OutOfOffice,
        Uncontactable,
        Offline
    }
}
