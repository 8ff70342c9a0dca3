/*
 * Describes one participant of a call or conference: identity (addresses, ids, Uri,
 * CorrelationId), the linked contact, media, hold and moderation flags, and helpers that compare
 * addresses. Most members are read-only. The settable properties and the Update,
 * UpdateDefaultPhone, UpdateParticipantName and CopyFrom methods are how data is fed in, and
 * PropertyChanged is the change notification.
 */
using System;
using System.ComponentModel;
using Flare.AggregatedContactsService.Enums;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService.Interfaces
{
    public interface IParticipant
    {
        #region INotifyPropertyChanged members
        event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Flare specific members
        IContact ContactReference { get; set; }
        Uri ImageUri { get; }
        #endregion

        string EngineParticipantId { get; }
        Guid Ccid { get; }
        ParticipationState ParticipationState { get; set; }

        /// <summary>
        /// get/set Participant's selected phone number type
        /// </summary>
        ContactAddressSubtype SelectedPhoneType { get; set; }

        /// <summary>
        /// Default : false; Is true if this participant is part of conference and pinned as a focus/core member
        /// </summary>
        bool IsFocus { get; }
        /// <summary>
        /// EndsWithUriEquals is overloaded on string and IParticipant, so a literal null argument
        /// is ambiguous and does not compile without a cast.
        /// </summary>
        bool EndsWithUriEquals(string uri);
        bool EndsWithUriEquals(IParticipant participantToCompare);
        bool UriEquals(string uri);
        string DialedOutRemoteAddress { get; set; }
        string ParticipantAddress { get; set; }
        string AacParticipantId { get; }
        string Rgslid { get; }
        bool HasAudioPath { get; }
        bool HasJoinedWebConference { get; }
        bool IsModerator { get; }
        bool IsPresenter { get; }
        bool IsParticipantAudioMuted { get; }
        bool ParticipantHasVideo { get; }
        bool IsParticipantVideoMuted { get; }
        /// <summary>
        /// Engine media ids are unsigned integers, unlike the string EngineParticipantId and
        /// AacParticipantId.
        /// </summary>
        uint EngineParticipantVideoId { get; }
        uint EngineParticipantAudioId { get; }
        bool IsLocalUser { get; }
        bool IsDropped { get; }
        /// <summary>
        /// ExitedTime is settable while StartTime is read-only, so only the exit time can be
        /// assigned through this interface.
        /// </summary>
        DateTime ExitedTime { get; set;}
        DateTime StartTime { get; }
        string UriHandle { get; }

        /// <summary>
        /// The participant's address as dialled or reported by the engine.
        /// </summary>
        string Uri { get; }

        /// <summary>
        /// Ties the participant to the carousel node it was created from; Guid.Empty when none.
        /// </summary>
        System.Guid CorrelationId { get; }
        bool IsParticipantSelfMuted{ get; }
        bool IsParticipantOnHold { get; }
        bool IsTalking { get; }
        bool IsActiveTalker { get; }
        bool IsConnected { get; }
        bool IsInstantMessageSessionActive { get; set; }
        string DisplayName { get; set; }
        void UpdateParticipantName(IContact contact, string sipHandle);
        bool DoesAddressBelongToThisParticipant(string participantAddress);
        /// <summary>
        /// Takes a SparkManager Property array alongside the participant address and the remote
        /// user name.
        /// </summary>
        void Update(string participantAddress, string remoteUserName, Property[] sessionPropertyList);
        void UpdateDefaultPhone(ContactAddressSubtype addressSubType, string dialedOutRemoteAddress);
        /// <summary>
        /// Takes another IParticipant as the source, so any implementation of this interface can be
        /// passed in.
        /// </summary>
        void CopyFrom(IParticipant conferenceParticipant);
        bool AacParticipantIdEquals(string aacParticipantId);
        bool EndsWithConferenceParticipantUriEquals(IParticipant participantToCompare);
    }
}
