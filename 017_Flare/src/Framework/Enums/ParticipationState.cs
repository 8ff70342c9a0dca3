namespace Flare.Framework.Enums
{
    /// <summary>
    /// Init is the default value and is different from Undefined.
    /// </summary>
    public enum ParticipationState
    {
        Init,
        Undefined,
        Connecting,
        Merging,
        Connected,
        ConnectedNoAudio,   // state for lectures, represents to attendees what is known about the lecture
        Dropped,
        NeverConnected,     // This state is used for lectures if provided by an event of the FCP (as moderator should never happen)
        Failed,
        NA,
    }
}
