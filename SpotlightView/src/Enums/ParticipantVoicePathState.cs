/*
 * Defines three named voice path states: Connected, Disconnected and Muted.
 */
namespace SpotlightView.Enums
{
    public enum ParticipantVoicePathState
    {
        Connected,
        Disconnected,
        Muted
    }

}
