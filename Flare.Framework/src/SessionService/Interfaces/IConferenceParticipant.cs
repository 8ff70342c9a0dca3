/*
 * Extends IParticipant with per-participant conference state: mute, hold, talking, moderator and
 * presenter flags, engine audio and video IDs, a start time and a network ID, plus helpers to copy
 * from another participant, compare by URI or network ID and update the name.
 */
using Flare.AggregatedContactsService.Interfaces;

namespace Flare.SessionService.Interfaces
{
    public interface IConferenceParticipant : IParticipant
    {
        void CopyFrom(IConferenceParticipant conferenceParticipant);

        /// <summary>
        /// IsConnected and HasAudioPath are get-only, so callers cannot set them through this
        /// interface; every other property has a setter.
        /// </summary>
        bool IsConnected { get; }
        bool IsModerator { get; set; }
        bool IsLocalUser { get; set; }
        bool IsMuted { get; set; }
        bool IsVideoMuted { get; set; }
        bool IsSelfMuted { get; set; }
        bool IsOnHold { get; set; }
        bool IsTalking { get; set; }
        bool IsActiveTalker { get; set; }
        uint EngineParticipantVideoId { get; set; }
        uint EngineParticipantAudioId { get; set; }
        System.DateTime? StartTime { get; set; }
        bool HasJoinedWebConference { get; set; }
        bool IsInstantMessageSessionActive { get; set; }
        bool IsPresenter { get; set; }
        string NetworkId { get; set; }
        bool IsDropped { get; set; }
        bool HasAudioPath { get;  }
        bool EndsWithUriEquals(string uri);
        bool EndsWithConferenceParticipantUriEquals(IConferenceParticipant participantToCompare);
        bool NetworkIdEquals(string networkId);
        bool HasVideo { get; set; }
        void UpdateParticipantName(IContact contact, string sipHandle);
    }

}
