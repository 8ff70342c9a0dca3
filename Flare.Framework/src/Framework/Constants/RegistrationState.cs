namespace Flare.Framework.Constants
{
    /// <summary>
    /// Values are explicit, so they map to numbers outside this enum. -1 means undefined.
    /// </summary>
    public enum RegistrationState
    {
        RegistrationStateUndefined = -1,
        RegistrationStateRegisteredActive = 0,
        RegistrationStateRegisteredInactive = 1,
        RegistrationStateUnregistered = 2,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        FAILED
    }
}
