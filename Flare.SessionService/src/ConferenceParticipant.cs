/*
 * Extends the call participant with what a conference bridge reports about it and keeps those
 * fields in step with the bridge. A participant can be built from an address and contact, or from
 * another participant, copying conference fields when that one is a conference participant too. It
 * can also be built from a bridge report, which is applied at once through Update. Update compares
 * each reported field with the current value and returns the properties that changed, in a fixed
 * order, for callers to act on. UpdateName, ApplyExitedStatus and RefreshCcid each change one
 * aspect. Mute, hold and video flags are kept both here and in the mirrored IsParticipant
 * properties.
 */
namespace Flare.SessionService
{
    using System;
    using System.Collections.Generic;
    using Flare.AggregatedContactsService.Interfaces;
    using Flare.Framework.Enums;
    using Flare.SessionService.Enums;
    using Flare.SessionService.Interfaces;
    using SparkManager;

    /// <summary>
    /// A participant of an ad hoc (AAC) conference. Besides the address and contact of every
    /// participant it holds what the conference bridge reports about it: its bridge id
    /// (AacParticipantId, which the views read as NetworkId), moderator and local-user flags, mute,
    /// hold and talking states.
    /// </summary>
    public class ConferenceParticipant : Participant, IConferenceParticipant
    {
        #region Constructors

        public ConferenceParticipant(string dialedOutAddress, IContact contact)
            : base(dialedOutAddress, contact)
        {
        }

        public ConferenceParticipant(string dialedOutAddress, string displayName, IContact contact)
            : base(dialedOutAddress, displayName, contact)
        {
        }

        /// <summary>
        /// Builds a participant known only by address and name: the dialed-out address is empty and
        /// there is no contact.
        /// </summary>
        public ConferenceParticipant(string participantAddress, string displayName, bool isFocus, ParticipationState participationState)
            : base(string.Empty, participantAddress, displayName, null, isFocus, participationState)
        {
        }

        /// <summary>
        /// A conference participant made from any participant, e.g. the remote party of a call
        /// that is merged into the conference.
        /// </summary>
        public ConferenceParticipant(IParticipant participant)
            : base(participant)
        {
            // Only a conference participant has bridge fields to copy; any other participant keeps
            // just what the base constructor took from it.
            var conferenceParticipant = participant as IConferenceParticipant;
            if (conferenceParticipant != null)
            {
                this.CopyFrom(conferenceParticipant);
            }
        }

        /// <summary>
        /// A participant the bridge reported and the client did not know yet.
        /// </summary>
        public ConferenceParticipant(SparkManager.ConferenceParticipant sparkParticipant, IContact contact)
            : base(sparkParticipant.participantAddress, sparkParticipant.participantAddress, sparkParticipant.participantName, contact, false, MapSparkStateToInternal(sparkParticipant))
        {
            // Passing the state just set by the base constructor leaves ParticipationState
            // unchanged, so only the bridge fields are applied. The list of changes is not used
            // here.
            this.Update(sparkParticipant, this.ParticipationState);
        }

        #endregion

        #region Properties

        public bool IsMuted { get; set; }
        public bool IsVideoMuted { get; set; }
        public bool IsSelfMuted { get; set; }
        public bool IsOnHold { get; set; }
        public bool HasVideo { get; set; }
        /// <summary>
        /// Reads and writes the same value as AacParticipantId, so both names always agree.
        /// </summary>
        public string NetworkId { get { return this.AacParticipantId; } set { this.AacParticipantId = value; } }

        DateTime? IConferenceParticipant.StartTime
        {
            get { return this.StartTime; }
            // A null start time is replaced by the current local time, so setting through the
            // interface never clears it.
            set { this.StartTime = value ?? DateTime.Now; }
        }

        /// <summary>
        /// A conference participant has the audio path once it is connected to the bridge.
        /// </summary>
        public override bool HasAudioPath
        {
            // Talking counts as having the audio path whether or not IsConnected is set.
            get { return this.IsConnected || this.ParticipationState == ParticipationState.Talking; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Connected on the bridge maps to Connected, connecting to Connecting; anything else is
        /// not known yet.
        /// </summary>
        public static ParticipationState MapSparkStateToInternal(SparkManager.ConferenceParticipant sparkParticipant)
        {
            // The participant must not be null; every bridge state other than the two listed gives
            // Undefined.
            switch (sparkParticipant.participationState)
            {
                case ConferenceParticipationState.TYPE.CONNECTED:
                    return ParticipationState.Connected;
                case ConferenceParticipationState.TYPE.CONNECTING:
                    return ParticipationState.Connecting;
                default:
                    return ParticipationState.Undefined;
            }
        }

        /// <summary>
        /// Takes the bridge's report (when given) and the new participation state; returns the
        /// properties that changed.
        /// </summary>
        public List<ConferenceParticipantProperties> Update(SparkManager.ConferenceParticipant sparkParticipant, ParticipationState participationState)
        {
            // Changes are listed in the order of the checks below, so the order is the same on
            // every call.
            var modified = new List<ConferenceParticipantProperties>();

            if (sparkParticipant != null)
            {
                // An empty or missing bridge id never clears the known one.
                if (!string.IsNullOrEmpty(sparkParticipant.participantId) && sparkParticipant.participantId != this.AacParticipantId)
                {
                    this.AacParticipantId = sparkParticipant.participantId;
                    modified.Add(ConferenceParticipantProperties.EngineParticipantId);
                }

                if (!string.IsNullOrEmpty(sparkParticipant.participantAddress))
                {
                    // The address is taken whenever it is reported but is never listed as a
                    // change, so callers are not told about it.
                    this.ParticipantAddress = sparkParticipant.participantAddress;
                }

                // The bridge name is used only when no contact is attached; with a contact, the
                // display name is left as it is.
                if (!string.IsNullOrEmpty(sparkParticipant.participantName) && sparkParticipant.participantName != this.DisplayName && this.ContactReference == null)
                {
                    this.DisplayName = sparkParticipant.participantName;
                    modified.Add(ConferenceParticipantProperties.DisplayName);
                }

                if (sparkParticipant.localUser != this.IsLocalUser)
                {
                    this.IsLocalUser = sparkParticipant.localUser;
                    modified.Add(ConferenceParticipantProperties.IsLocalUser);
                }

                // Fields marked as not specified are left alone, so a partial report never resets
                // a flag to false.
                if (sparkParticipant.participantModeratorSpecified && sparkParticipant.participantModerator != this.IsModerator)
                {
                    // Losing moderator rights adds a second entry before IsModerator. Example: a
                    // moderator reported with participantModerator false gives
                    // HasBeenDemotedFromModerator then IsModerator, while a promotion gives
                    // IsModerator alone.
                    if (this.IsModerator)
                    {
                        modified.Add(ConferenceParticipantProperties.HasBeenDemotedFromModerator);
                    }

                    this.IsModerator = sparkParticipant.participantModerator;
                    modified.Add(ConferenceParticipantProperties.IsModerator);
                }

                if (sparkParticipant.participantAudioMutedSpecified && sparkParticipant.participantAudioMuted != this.IsMuted)
                {
                    this.IsMuted = sparkParticipant.participantAudioMuted;
                    // The same flag is kept in IsParticipantAudioMuted. The pairs for video mute,
                    // self mute, hold and video below follow the same pattern, so both copies must
                    // be changed together.
                    this.IsParticipantAudioMuted = this.IsMuted;
                    modified.Add(ConferenceParticipantProperties.IsMuted);
                }

                if (sparkParticipant.participantVideoMutedSpecified && sparkParticipant.participantVideoMuted != this.IsVideoMuted)
                {
                    this.IsVideoMuted = sparkParticipant.participantVideoMuted;
                    this.IsParticipantVideoMuted = this.IsVideoMuted;
                    modified.Add(ConferenceParticipantProperties.IsVideoMuted);
                }

                if (sparkParticipant.participantSelfMutedSpecified && sparkParticipant.participantSelfMuted != this.IsSelfMuted)
                {
                    this.IsSelfMuted = sparkParticipant.participantSelfMuted;
                    this.IsParticipantSelfMuted = this.IsSelfMuted;
                    modified.Add(ConferenceParticipantProperties.IsSelfMuted);
                }

                if (sparkParticipant.participantOnHoldSpecified && sparkParticipant.participantOnHold != this.IsOnHold)
                {
                    this.IsOnHold = sparkParticipant.participantOnHold;
                    this.IsParticipantOnHold = this.IsOnHold;
                    modified.Add(ConferenceParticipantProperties.IsOnHold);
                }

                if (sparkParticipant.participantTalkingSpecified && sparkParticipant.participantTalking != this.IsTalking)
                {
                    this.IsTalking = sparkParticipant.participantTalking;
                    modified.Add(ConferenceParticipantProperties.IsTalking);
                }

                // HasVideo is applied whenever it is specified but is never reported as a change.
                if (sparkParticipant.participantHasVideoSpecified)
                {
                    this.HasVideo = sparkParticipant.participantHasVideo;
                    this.ParticipantHasVideo = this.HasVideo;
                }

                if (sparkParticipant.participantVideoIdSpecified && sparkParticipant.participantVideoId != this.EngineParticipantVideoId)
                {
                    this.EngineParticipantVideoId = sparkParticipant.participantVideoId;
                    modified.Add(ConferenceParticipantProperties.EngineParticipantVideoId);
                }

                if (sparkParticipant.participantAudioIdSpecified && sparkParticipant.participantAudioId != this.EngineParticipantAudioId)
                {
                    this.EngineParticipantAudioId = sparkParticipant.participantAudioId;
                    modified.Add(ConferenceParticipantProperties.EngineParticipantAudioId);
                }

                if (sparkParticipant.webConferenceJoinedSpecified && sparkParticipant.webConferenceJoined != this.HasJoinedWebConference)
                {
                    this.HasJoinedWebConference = sparkParticipant.webConferenceJoined;
                    modified.Add(ConferenceParticipantProperties.HasJoinedWebConference);
                }

                if (sparkParticipant.isPresenterSpecified && sparkParticipant.isPresenter != this.IsPresenter)
                {
                    this.IsPresenter = sparkParticipant.isPresenter;
                    modified.Add(ConferenceParticipantProperties.IsPresenter);
                }

                // Unlike the other fields, StartTime is listed whenever it is specified, even when
                // its value has not changed.
                if (sparkParticipant.startTimeSpecified)
                {
                    this.StartTime = sparkParticipant.startTime;
                    modified.Add(ConferenceParticipantProperties.StartTime);
                }
            }

            // Checked even without a bridge report. Example: Update(null, Connected) on a
            // Connecting participant returns only ParticipationState.
            if (participationState != this.ParticipationState)
            {
                this.ParticipationState = participationState;
                modified.Add(ConferenceParticipantProperties.ParticipationState);
            }

            return modified;
        }

        /// <summary>
        /// Takes the name the bridge reports when there is no contact to name the participant.
        /// </summary>
        public void UpdateName(SparkManager.ConferenceParticipant sparkParticipant)
        {
            // Uses the same name rule as Update, but nothing is compared or reported.
            if (this.ContactReference == null && !string.IsNullOrEmpty(sparkParticipant.participantName))
            {
                this.DisplayName = sparkParticipant.participantName;
            }
        }

        /// <summary>
        /// The call id (ccid) is read from the reported address; a participant invited again drops
        /// the address of its old leg, so it is matched by the new leg's ccid only.
        /// </summary>
        public void RefreshCcid()
        {
            // Only the address is cleared; AacParticipantId and the other bridge fields are kept.
            this.ParticipantAddress = string.Empty;
        }

        /// <summary>
        /// Marks a participant that left the conference.
        /// </summary>
        public void ApplyExitedStatus()
        {
            // Mute, hold, moderator and id fields are left as they were.
            this.IsDropped = true;
            this.IsActiveTalker = false;
            this.IsTalking = false;
        }

        /// <summary>
        /// A participant taken into a conference again starts as a new, not yet dropped one.
        /// </summary>
        public void RegisterEventHandlers()
        {
            // Clears only the dropped mark that ApplyExitedStatus sets; all other fields stay as
            // they are.
            this.IsDropped = false;
        }

        public void RaiseParticipantPropertyChangeInfoEvent(ParticipantPropertyEventType type, object value)
        {
            this.PublishPropertyChange(type, value);
        }

        public void CopyFrom(IConferenceParticipant conferenceParticipant)
        {
            // The base fields are copied first, then the conference fields, including IsDropped,
            // so a copy of a dropped participant is dropped too.
            base.CopyFrom(conferenceParticipant);
            this.AacParticipantId = conferenceParticipant.AacParticipantId;
            this.IsModerator = conferenceParticipant.IsModerator;
            this.IsLocalUser = conferenceParticipant.IsLocalUser;
            this.IsMuted = conferenceParticipant.IsMuted;
            this.IsVideoMuted = conferenceParticipant.IsVideoMuted;
            this.IsSelfMuted = conferenceParticipant.IsSelfMuted;
            this.IsOnHold = conferenceParticipant.IsOnHold;
            this.IsTalking = conferenceParticipant.IsTalking;
            this.HasVideo = conferenceParticipant.HasVideo;
            this.EngineParticipantAudioId = conferenceParticipant.EngineParticipantAudioId;
            this.EngineParticipantVideoId = conferenceParticipant.EngineParticipantVideoId;
            this.HasJoinedWebConference = conferenceParticipant.HasJoinedWebConference;
            this.IsPresenter = conferenceParticipant.IsPresenter;
            this.IsDropped = conferenceParticipant.IsDropped;
        }

        public bool EndsWithConferenceParticipantUriEquals(IConferenceParticipant participantToCompare)
        {
            return this.EndsWithUriEquals(participantToCompare);
        }

        public bool NetworkIdEquals(string networkId)
        {
            // An empty or null id never matches, even when NetworkId is also empty or null.
            // Example: NetworkIdEquals(null) is false for a participant with no bridge id yet.
            return !string.IsNullOrEmpty(networkId) && networkId == this.NetworkId;
        }

        #endregion
    }
}
