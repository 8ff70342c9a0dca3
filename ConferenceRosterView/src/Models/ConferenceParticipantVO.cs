/*
 * Plain data holder for one conference participant, with identity, display name, address and flags
 * for speaking, moderator, mute, hold and available contact channels.
 */
using Flare.Framework.Core;

namespace ConferenceRosterView.Models
{
    public class ConferenceParticipantVO
    {
        public string Id { get; set; }
        public string FullName { get; set; }
        public string Address { get; set; }
        public bool IsActiveSpeaker { get; set; }
        public bool IsModerator { get; set; }
        public bool IsMute { get; set; }
        public bool IsOnHold { get; set; }
        public bool CanEmail { get; set; }
        public bool CanIM { get; set; }
    }
}
