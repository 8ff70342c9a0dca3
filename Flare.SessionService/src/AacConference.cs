/*
 * Represents a conference session as one flare session that keeps several participant collections:
 * the live Participants list, participants waiting to be added, participants waiting to be merged,
 * participants carried over from a transfer source, and participants who have exited. Server data
 * arrives as SparkManager conference and participant objects. The Update,
 * UpdateParticipantsEntered, UpdateParticipant and UpdateParticipantsExited methods apply that
 * data through change-guarded property setters that raise session events, and they return lists of
 * what changed so the session service can notify further. When a participant enters, the code
 * looks for a matching pending entry in a fixed order before it builds a new participant. Focus
 * participants are kept as RemoteSessionParticipant rather than in Participants. Moderator actions
 * such as hold, unhold, end, accept and ignore are sent as framework commands.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Flare.AggregatedContactsService.Interfaces;
using Flare.AggregatedContactsService.Constants;
using Flare.Framework;
using Flare.Framework.Base;
using Flare.Framework.Commands.Response;
using Flare.Framework.Enums;
using Flare.Framework.Events;
using Flare.Framework.Interfaces;
using Flare.Framework.Utility;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service;
using Flare.SessionService.Service.Mementos;
using SparkManager;
using Microsoft.Practices.ServiceLocation;
namespace Flare.SessionService
{
    public class AacConference : FlareSession, IAacConference
    {
        private readonly List<Interfaces.IParticipant> participantsToAdd = new List<Interfaces.IParticipant>();

        /// <summary>
        /// Created on first use through the ActiveTalkerNotifier property. Participants are added
        /// to it when they enter or start talking, and removed from it when they exit.
        /// </summary>
        private ActiveTalkerNotifier activeTalkerNotifier;

        /// <summary>
        /// Changed only by UpdateIsCreated, which assigns it only while it is still false.
        /// </summary>
        private bool isCreated;

        private bool isConferenceAudioMuted;

        private string conferenceLabel;

        /// <summary>
        /// Holds the local participant while it is moderator. UpdateParticipant treats a non-null
        /// value as "local moderation was in effect", and clearing it there is what reports a
        /// LocallyModeratedChanged property.
        /// </summary>
        private Interfaces.IParticipant localModerator;

        private bool isCollabLocallyConnected;

        private bool isLectureModeOn;

        private bool isLocked;

        private bool isLocallyModerated;

        private bool isConferenceMusicOn;

        private bool continueAfterModeratorHangup;

        private bool isConferenceVideoEnabled;

        private bool maxNumberOfParticipantsReached;

        /// <summary>
        /// Count reported by the server in Update. It is kept apart from the size of the local
        /// Participants list.
        /// </summary>
        private int conferenceParticipantCount;

        private int maxNumberOfParticipantsAllowed;

        private bool isEntryExitTonesOn;

        private Uri webConferenceUri;

        private bool isWebConferenceActive;

        /// <summary>
        /// Kept free of duplicates by AddParticipantFromTransferSource, which matches entries by
        /// URI suffix. Entries leave this list when UpdateParticipantsEntered matches them to an
        /// entering server participant.
        /// </summary>
        private readonly List<Interfaces.IParticipant> fromTransferTargetParticipants = new List<Interfaces.IParticipant>();

        /// <summary>
        /// Created on first read through the ExitedParticipants getter, so it is never observed as
        /// null.
        /// </summary>
        private IList<Interfaces.IParticipant> exitedParticipants;

        /// <summary>
        /// Taken only by UpdateParticipant and UpdateParticipantsExited. The other methods that
        /// read or change the participant lists do not lock it.
        /// </summary>
        private readonly object participantsLockObject = new object();

        #region Constructors
        /// <summary>
        /// Builds a new conference for a spotlight session id. The label becomes both
        /// ConferenceLabel and the displayed session name. If the label is empty, Start later
        /// replaces it with a generated one.
        /// </summary>
        public AacConference(SessionDirection direction, int spotlightSessionId, int connectionId, string conferenceLabel)
            : base(SessionType.Conference, connectionId, direction, spotlightSessionId)
        {
            this.ConferenceLabel = conferenceLabel;
            this.SetSessionName(conferenceLabel);
        }

        /// <summary>
        /// Escalates an existing session into a conference. A source that is not already a
        /// conference may hold plain participants, and AddParticipant here rejects anything that is
        /// not a ConferenceParticipant. For that reason they are re-wrapped right after the base
        /// constructor runs.
        /// </summary>
        public AacConference(FlareSession session, int connectionId, string conferenceLabel)
            : base(SessionType.Conference, connectionId, session)
        {
            this.ConferenceLabel = conferenceLabel;
            this.SetSessionName(conferenceLabel);

            if (!(session is AacConference))
            {
                this.ConvertAllToConferenceParticipant();
            }
        }

        /// <summary>
        /// Copy constructor used only by SaveToMemento. Values go through the property setters, so
        /// each change-guarded setter whose value differs from the field default raises its session
        /// change event on the new copy.
        /// </summary>
        private AacConference(AacConference conference)
            : base(SessionType.Conference, conference)
        {
            this.ConferenceId = conference.ConferenceId;
            this.ParticipantsToAdd.AddRange(conference.ParticipantsToAdd);
            this.LaunchWebCollabWhenEscalationComplete = conference.LaunchWebCollabWhenEscalationComplete;
            this.IsLocallyModerated = conference.IsLocallyModerated;
            this.IsLectureModeOn = conference.IsLectureModeOn;
            this.IsLocked = conference.IsLocked;
            this.IsEntryExitTonesOn = conference.IsEntryExitTonesOn;
            this.IsConferenceVideoEnabled = conference.IsConferenceVideoEnabled;
            this.MaxNumberOfParticipantsReached = conference.MaxNumberOfParticipantsReached;
            this.ConferenceParticipantCount = conference.ConferenceParticipantCount;
            this.MaxNumberOfParticipantsAllowed = conference.MaxNumberOfParticipantsAllowed;
            this.ContinueAfterModeratorHangup = conference.ContinueAfterModeratorHangup;
            // The snapshot's lists receive the same participant entries as the source's lists.
            this.Participants.AddRange(conference.Participants);
            this.ToBeMergedParticipants.AddRange(conference.ToBeMergedParticipants);
            this.WebConferenceUri = conference.WebConferenceUri;
            this.IsWebConferenceActive = conference.IsWebConferenceActive;
            this.IsInitializingWebConference = conference.IsInitializingWebConference;
            this.ConferenceLabel = conference.ConferenceLabel;
            // SetSessionName reads the backing field, which the ConferenceLabel assignment just
            // above has already set.
            this.SetSessionName(this.conferenceLabel);
            this.RemoteSessionParticipant = conference.RemoteSessionParticipant;
        }
        #endregion Constructors

        #region Interface for internal framework use only

        /// <summary>
        /// Changed only by Update, and only when the server marks the video stream count as
        /// specified.
        /// </summary>
        public int MaxNumberOfVideoStreams { get; private set; }

        public bool LaunchWebCollabWhenEscalationComplete { get; set; }

        public bool IsP2PPromotionInProgress { get; set; }

        /// <summary>
        /// Participants that were transferred from the source to target - can't add to the coference view as replacements, but we will request to add them to the conferenceServer (if they are still valid)
        /// when we become the focus
        /// </summary>
        public IList<Interfaces.IParticipant> FromTransferTargetParticipants
        {
            get
            {
                return this.fromTransferTargetParticipants;
            }
        }

        /// <summary>
        /// Cleared by Update once the server reports the web conference as active.
        /// </summary>
        public override bool IsInitializingWebConference { get; set; }

        /// <summary>
        /// The participants of the conference as conference participants.
        /// </summary>
        public IEnumerable<IConferenceParticipant> ConferenceParticipants
        {
            // Filters lazily on every enumeration. Participants that do not implement
            // IConferenceParticipant are skipped rather than cast.
            get { return this.Participants.OfType<IConferenceParticipant>(); }
        }

        /// <summary>
        /// Set when the web collaboration moved to another address while the conference was not
        /// locally moderated.
        /// </summary>
        public bool HasCollaborationFailoverOccurred { get; set; }
        /// <summary>
        /// The setter is change-guarded but raises no event. Callers that need the session name to
        /// follow the label call SetSessionName themselves.
        /// </summary>
        public override string ConferenceLabel
        {
            get
            {
                return this.conferenceLabel;
            }

            internal set
            {
                if (this.conferenceLabel != value)
                {
                    this.conferenceLabel = value;
                }
            }
        }

        /// <summary>
        /// Guid.Empty is treated as "no ccid", so participants without a ccid are never found
        /// through this lookup. Returns the first match in insertion order, or null.
        /// </summary>
        private Interfaces.IParticipant GetParticipantFromToBeAddedByCcid(Guid ccid)
        {
            if (ccid != Guid.Empty)
            {
                foreach (IParticipant participant in this.ParticipantsToAdd)
                {
                    if (participant.Ccid.Equals(ccid))
                    {
                        return participant;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Conversions are collected into a map first and applied afterwards. Removing from or
        /// adding to Participants while enumerating it would invalidate the enumerator.
        /// </summary>
        private void ConvertAllToConferenceParticipant()
        {
            Dictionary<Interfaces.IParticipant, Interfaces.IParticipant> conversionMap = new Dictionary<Interfaces.IParticipant, Interfaces.IParticipant>();

            foreach (var participant in this.Participants)
            {
                Interfaces.IParticipant participantToConvert = participant;
                if (!(participantToConvert is ConferenceParticipant))
                {
                    Interfaces.IParticipant convertedParticipant = new ConferenceParticipant(participantToConvert);
                    conversionMap[participantToConvert] = convertedParticipant;
                }
            }

            foreach (Interfaces.IParticipant p in conversionMap.Keys)
            {
                // Goes through the overridden RemoveParticipant, which also drops the participant
                // from ParticipantsToAdd when the session is Active.
                this.RemoveParticipant(p);
                // AddParticipant sends a converted focus participant to RemoteSessionParticipant
                // instead of back into Participants.
                this.AddParticipant(conversionMap[p]);
            }
        }

        /// <summary>
        /// On an actual change, raises both the bindable property notification and the
        /// IsCollabConnectedChanged session event. Setting the same value again raises neither.
        /// </summary>
        public override bool IsCollabLocallyConnected
        {

            get
            {
                return this.isCollabLocallyConnected;
            }

            set
            {

                if (this.isCollabLocallyConnected != value)
                {
                    this.isCollabLocallyConnected = value;
                    this.OnPropertyChanged(() => this.IsCollabLocallyConnected);
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.IsCollabConnectedChanged, value);
                }

            }

        }

        /// <summary>
        /// Returns the first participant flagged as the local user, or null when the local user has
        /// not entered yet.
        /// </summary>
        public override IParticipant GetLocalParticipant()
        {
            foreach (Interfaces.IParticipant participant in this.Participants)
            {
                if (participant.IsLocalUser)
                {
                    return participant;
                }
            }

            return null;
        }

        /// <summary>
        /// Strips whatever the endpoint handle filter regex matches from the address, then compares
        /// by URI. Because the loop stops at the first hit, the returned list holds zero or one
        /// participant. A blank address throws ArgumentException.
        /// </summary>
        public override IList<IParticipant> GetExitedParticipants(string participantAddress)
        {
            string participantAddressMunged = AggregatedContactsServiceConstants.EndpointUriHandleFilterRegex.Replace(participantAddress, string.Empty).Trim();
            IList<IParticipant> returnList = new List<IParticipant>();
            if (string.IsNullOrWhiteSpace(participantAddress))
            {
                throw new ArgumentException("participantAddress=null or empty");
            }

            // The foreach casts each exited entry to ConferenceParticipant, so any other
            // participant type in the exited list causes an InvalidCastException here.
            foreach (ConferenceParticipant p in this.ExitedParticipants)
            {
                if (p.UriEquals(participantAddressMunged))
                {
                    returnList.Add(p);
                    break;
                }
            }

            return returnList;
        }

        /// <summary>
        /// Moves the first focus participant out of the visible Participants list and into
        /// RemoteSessionParticipant. Nothing changes when no participant is flagged as focus.
        /// </summary>
        internal void UpdateRemoteSessionParticipant()
        {
            Interfaces.IParticipant participantInFocus = null;
            foreach (Interfaces.IParticipant conferenceParticipant in this.Participants)
            {
                if (conferenceParticipant.IsFocus)
                {
                    participantInFocus = conferenceParticipant;
                    break;
                }
            }

            if (participantInFocus != null)
            {
                this.RemoveParticipant(participantInFocus);
                this.RemoteSessionParticipant = participantInFocus;
            }
        }

        /// <summary>
        /// Search for aacParticipantId in current participants list
        /// Use this method for finding participants we already added to the Conference, NOT participants that have not been added yet (ie to be added list)
        /// </summary>
        /// <param name="aacParticipantId"></param>
        /// <returns>Participant if found, or null if not found</returns>
        internal ConferenceParticipant GetParticipantByAacParticipantId(string aacParticipantId)
        {
            // Blank ids are rejected up front. DoesParticipantExist, and through it
            // UpdateParticipantsExited, therefore throw ArgumentException on a blank id instead of
            // returning false.
            if (string.IsNullOrWhiteSpace(aacParticipantId))
            {
                throw new ArgumentException("aacParticipantId=null or empty");
            }

            foreach (ConferenceParticipant p in this.Participants)
            {
                // Participants that have no server id yet are skipped, and the comparison is an
                // exact, case-sensitive string match.
                if (!string.IsNullOrWhiteSpace(p.AacParticipantId))
                {
                    if (p.AacParticipantId == aacParticipantId)
                    {
                        return p;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Get a list of matching participants, Rgslid comparison first, then Ccid comparison and finally Uri comparison
        /// </summary>
        /// <param name="participantAddress"></param>
        /// <returns></returns>
        internal List<Interfaces.IParticipant> GetAllMatchingParticipantsFromToBeMergedList(string participantAddress)
        {
            // Throws ArgumentException for a blank address. For an address that goes through URI
            // matching, entries that already carry an AacParticipantId are excluded.
            return this.GetAllMatchingParticipants(this.ToBeMergedParticipants, participantAddress);
        }

        /// <summary>
        /// A match is the same instance, the same non-empty ccid, or the same non-blank
        /// AacParticipantId. See GetParticipantFromProvidedList.
        /// </summary>
        internal Interfaces.IParticipant GetParticipantFromToBeMergedList(Interfaces.IParticipant participantToFind)
        {
            return this.GetParticipantFromProvidedList(participantToFind, this.ToBeMergedParticipants);
        }

        internal List<Interfaces.IParticipant> GetAllMatchingParticipantsFromToBeAddedList(string participantAddress)
        {
            return this.GetAllMatchingParticipants(this.ParticipantsToAdd, participantAddress);
        }

        internal Interfaces.IParticipant GetParticipantFromToBeAddedList(Interfaces.IParticipant participantToFind)
        {
            return this.GetParticipantFromProvidedList(participantToFind, this.ParticipantsToAdd);
        }

        /// <summary>
        /// Looks first for the exact instance in ParticipantsToAdd, then for a pending entry with
        /// the same non-empty ccid. Returns null when neither is found, and throws when the
        /// argument is null.
        /// </summary>
        internal Interfaces.IParticipant GetParticipantReferenceToBeAdded(Interfaces.IParticipant participant)
        {
            Interfaces.IParticipant foundParticipant = null;

            if (participant == null)
            {
                throw new ArgumentException("participant=null");
            }

            if (this.ParticipantsToAdd.Contains(participant))
            {
                foundParticipant = participant;
            }
            else
            {
                foundParticipant = this.GetParticipantFromToBeAddedByCcid(participant.Ccid);
            }

            return foundParticipant;
        }

        /// <summary>
        /// Picks the first matching to-be-merged entry that is not already Connected, so an entry
        /// that has already joined is not claimed twice.
        /// </summary>
        internal Interfaces.IParticipant GetNotConnectedParticipantFromToBeMergedList(string participantAddress)
        {
            List<Interfaces.IParticipant> allMatches = this.GetAllMatchingParticipants(this.ToBeMergedParticipants, participantAddress);
            foreach (IParticipant p in allMatches)
            {
                if (!(p.ParticipationState == ParticipationState.Connected))
                {
                    return p;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the argument itself. A focus participant ends up as RemoteSessionParticipant
        /// rather than in Participants.
        /// </summary>
        internal Interfaces.IParticipant AddIncomingConferenceParticipant(Interfaces.IParticipant participant)
        {
            this.AddParticipant(participant);
            return participant;
        }

        /// <summary>
        /// After removing from Participants, an Active session also drops the participant from
        /// ParticipantsToAdd. That step marks it Removed and raises ParticipantToAddRemoved when it
        /// was pending.
        /// </summary>
        public override void RemoveParticipant(Interfaces.IParticipant participant)
        {
            if (participant == null)
            {
                throw new ArgumentException("parameter participant==null");
            }

            base.RemoveParticipant(participant);
            if (SessionState.Active == this.CallState)
            {
                this.RemoveParticipantToBeAdded(participant);
            }
        }

        /// <summary>
        /// The instance stored and returned may differ from the argument. An exited participant is
        /// reused after its identity is reset, and any other participant is wrapped in a new
        /// ConferenceParticipant. Unlike the address-based overload, this path does not set
        /// NotYetInvited.
        /// </summary>
        internal Interfaces.IParticipant AddParticipantToBeAdded(Interfaces.IParticipant participant)
        {
            Interfaces.IParticipant generatedParticipant = this.GenerateNextParticipantToAdd(participant);
            ((Participant)generatedParticipant).SessionProxy = this.Proxy;
            this.ParticipantsToAdd.Add(generatedParticipant);

            this.OnPropertyChanged(() => this.ParticipantsToAdd);
            this.RaiseSessionChangeEvent(FlareSessionEventType.ParticipantToAddAdded, generatedParticipant);
            return generatedParticipant;
        }

        /// <summary>
        /// Does nothing when the participant is not pending, so repeated calls raise no duplicate
        /// events. Otherwise the participant is marked Removed before listeners are told.
        /// </summary>
        internal void RemoveParticipantToBeAdded(Interfaces.IParticipant participant)
        {
            if (this.ParticipantsToAdd.Contains(participant))
            {
                this.ParticipantsToAdd.Remove(participant);
                participant.ParticipationState = ParticipationState.Removed;
                this.OnPropertyChanged(() => this.ParticipantsToAdd);
                this.RaiseSessionChangeEvent(FlareSessionEventType.ParticipantToAddRemoved, participant);
            }
        }

        /// <summary>
        /// Iterates over a copy, because each RemoveParticipantToBeAdded call removes from
        /// ParticipantsToAdd.
        /// </summary>
        internal void RemoveAllParticipantToBeAdded()
        {
            IList<IParticipant> tempList = new List<IParticipant>(this.ParticipantsToAdd);
            foreach (Interfaces.IParticipant participant in tempList)
            {
                this.RemoveParticipantToBeAdded(participant);
            }
        }

        /// <summary>
        /// Skips the participant when an entry with a matching URI suffix is already held. The
        /// existing entry is kept, and the new one gets no proxy assignment.
        /// </summary>
        internal void AddParticipantFromTransferSource(Interfaces.IParticipant participant)
        {
            foreach (IParticipant p in this.FromTransferTargetParticipants)
            {
                if (p.EndsWithUriEquals(participant))
                {
                    return;
                }
            }
            ((Participant)participant).SessionProxy = this.Proxy;
            this.FromTransferTargetParticipants.Add(participant);
        }

        /// <summary>
        /// Returns the first held participant whose URI ends with the given address, or null.
        /// </summary>
        internal Interfaces.IParticipant GetParticipantFromTransferSource(string uri)
        {
            return this.FromTransferTargetParticipants.FirstOrDefault(matchingParticipant => matchingParticipant.EndsWithUriEquals(uri));
        }

        /// <summary>
        /// The participant is marked Removed even when it was not in the list.
        /// </summary>
        internal void RemoveParticipantFromTransferSource(Interfaces.IParticipant participant)
        {
            this.FromTransferTargetParticipants.Remove(participant);
            participant.ParticipationState = ParticipationState.Removed;
        }

        /// <summary>
        /// Applies a server conference snapshot. Each field that the server flags as specified and
        /// that differs from the current value is assigned through its property, whose setter
        /// raises the matching session event, and the changed property is appended to the returned
        /// list. An empty list means nothing changed.
        /// </summary>
        internal List<ConferenceProperties> Update(SparkManager.Conference conference)
        {
            List<ConferenceProperties> modifiedProperties = new List<Flare.SessionService.Enums.ConferenceProperties>();

            if (conference == null)
            {
                throw new ArgumentNullException("conference");
            }

            if (conference.conferenceLectureOnSpecified
                && !this.IsLectureModeOn.Equals(conference.conferenceLectureOn))
            {
                this.IsLectureModeOn = conference.conferenceLectureOn;
                modifiedProperties.Add(ConferenceProperties.IsLectureModeOn);
            }

            if (conference.conferenceLockedSpecified
                && !this.IsLocked.Equals(conference.conferenceLocked))
            {
                this.IsLocked = conference.conferenceLocked;
                modifiedProperties.Add(ConferenceProperties.IsLocked);
            }

            if (conference.conferenceMusicOnSpecified
                && !this.IsConferenceMusicOn.Equals(conference.conferenceMusicOn))
            {
                this.IsConferenceMusicOn = conference.conferenceMusicOn;
                modifiedProperties.Add(ConferenceProperties.IsConferenceMusicOn);
            }

            if (conference.conferenceEntryExitTonesOnSpecified
                && !this.IsEntryExitTonesOn.Equals(conference.conferenceEntryExitTonesOn))
            {
                this.IsEntryExitTonesOn = conference.conferenceEntryExitTonesOn;
                modifiedProperties.Add(ConferenceProperties.IsEntryExitTonesOn);
            }

            // The server sends a "disabled" flag while this class stores "enabled", so the value
            // is inverted both in the comparison and in the assignment.
            if (conference.conferenceVideoDisabledSpecified
                && !this.IsConferenceVideoEnabled.Equals(!conference.conferenceVideoDisabled))
            {
                this.IsConferenceVideoEnabled = !conference.conferenceVideoDisabled;
                modifiedProperties.Add(ConferenceProperties.IsConferenceVideoEnabled);
            }

            if (conference.conferenceMutedSpecified
                && !this.IsConferenceAudioMuted.Equals(conference.conferenceMuted))
            {
                this.IsConferenceAudioMuted = conference.conferenceMuted;
                modifiedProperties.Add(ConferenceProperties.ConferenceMuted);
            }

            // This field has no "specified" flag to check, so it is compared and taken from every
            // update.
            if (!(this.MaxNumberOfParticipantsReached == conference.maxNumParticipantsReached))
            {
                this.MaxNumberOfParticipantsReached = conference.maxNumParticipantsReached;
                modifiedProperties.Add(ConferenceProperties.NumberOfParticipantsReached);
            }

            if (conference.conferenceParticipantCountSpecified
                && (conference.conferenceParticipantCount != this.ConferenceParticipantCount))
            {
                this.ConferenceParticipantCount = conference.conferenceParticipantCount;
                modifiedProperties.Add(ConferenceProperties.ConferenceParticipantCount);
            }

            if (conference.maxNumParticipantsAllowedSpecified
                && !this.MaxNumberOfParticipantsAllowed.Equals((int)conference.maxNumParticipantsAllowed))
            {
                this.MaxNumberOfParticipantsAllowed = (int)conference.maxNumParticipantsAllowed;
                modifiedProperties.Add(ConferenceProperties.MaxNumberOfParticipantsAllowed);
            }

            if (conference.conferenceContinueAfterModeratorHangupSpecified
                && !this.ContinueAfterModeratorHangup.Equals(conference.conferenceContinueAfterModeratorHangup))
            {
                this.ContinueAfterModeratorHangup = conference.conferenceContinueAfterModeratorHangup;
                modifiedProperties.Add(ConferenceProperties.ContinueAfterModeratorHangup);
            }

            // Any specified, non-zero start time stamps StartTime with the local clock and reports
            // StartTime, including on later updates that carry the same server value.
            if (conference.startTimeSpecified
                && !conference.startTime.Equals(0UL))
            {
                // Flare as AAC client doesn't get real conference start time from server
                // Use this conference gets to be added/created as conference start time
                this.StartTime = DateTime.Now;
                modifiedProperties.Add(ConferenceProperties.StartTime);
            }

            Uri tempUri = null;
            //Need to add language setting when initializing the URL for web collaboration client.
            if (!string.IsNullOrWhiteSpace(conference.webConferenceURI) && Uri.IsWellFormedUriString(conference.webConferenceURI, UriKind.Absolute))
            {
                string locale = ServiceLocator.Current.GetInstance<IApplicationSettings>().GetActiveCultureName().Replace('-', '_');
                tempUri = new Uri(string.Format("{0}&locale={1}", conference.webConferenceURI, locale));
            }

            // Uri equality compares values, not references. A blank or malformed server URI leaves
            // tempUri null, so a previously stored URI is cleared and reported as changed.
            if (tempUri != this.WebConferenceUri)
            {
                this.WebConferenceUri = tempUri;
                modifiedProperties.Add(ConferenceProperties.WebConferenceUri);
            }

            if (conference.webConferenceActiveSpecified
                && (conference.webConferenceActive != this.IsWebConferenceActive))
            {
                this.IsWebConferenceActive = conference.webConferenceActive;

                // The initializing flag is cleared when the web conference turns active and left
                // as it was when it turns inactive.
                this.IsInitializingWebConference &= !this.IsWebConferenceActive;

                modifiedProperties.Add(ConferenceProperties.IsWebConferenceActive);
            }

            if (conference.conferenceVideoStreamSpecified
                && conference.conferenceVideoStream != this.MaxNumberOfVideoStreams)
            {
                this.MaxNumberOfVideoStreams = conference.conferenceVideoStream;

                modifiedProperties.Add(ConferenceProperties.MaxNumberOfVideoStreams);
            }

            return modifiedProperties;
        }

        /// <summary>
        /// Returns either an empty list or a list holding only IsLocallyModerated. The setter
        /// raises the property notification and the session event.
        /// </summary>
        internal List<ConferenceProperties> UpdateIsModerator(bool isLocallyModerated)
        {
            List<ConferenceProperties> modifiedProperties = new List<Flare.SessionService.Enums.ConferenceProperties>();

            if (!this.IsLocallyModerated.Equals(isLocallyModerated))
            {
                this.IsLocallyModerated = isLocallyModerated;
                modifiedProperties.Add(ConferenceProperties.IsLocallyModerated);
            }

            return modifiedProperties;
        }


        /// <summary>
        /// Acts only while isCreated is false. In that case it stores the argument and reports
        /// IsCreated even when the argument is false. Once true, every later call returns an empty
        /// list.
        /// </summary>
        internal List<ConferenceProperties> UpdateIsCreated(bool isCreated)
        {
            List<ConferenceProperties> modifiedProperties = new List<Flare.SessionService.Enums.ConferenceProperties>();
            if (this.isCreated.Equals(false))
            {
                this.isCreated = isCreated;

                modifiedProperties.Add(ConferenceProperties.IsCreated);
            }
            return modifiedProperties;
        }

        /// <summary>
        /// Reports ConferenceHeldStatusChanged only when the held flag actually flips.
        /// </summary>
        internal List<ConferenceProperties> UpdateIsHeld(bool isHeld)
        {
            List<ConferenceProperties> modifiedProperties = new List<Flare.SessionService.Enums.ConferenceProperties>();
            if (!this.IsHeld.Equals(isHeld))
            {
                this.IsHeld = isHeld;
                modifiedProperties.Add(ConferenceProperties.ConferenceHeldStatusChanged);
            }

            return modifiedProperties;
        }

        /// <summary>
        /// Handles one server participant entering. A connected remote participant is matched
        /// against the to-be-merged list first and then against the to-be-added list, removed from
        /// whichever list held it, updated from server data and added. The local user always gets a
        /// fresh participant built from the server data. In any other server state the returned
        /// list is empty.
        /// </summary>
        internal List<Interfaces.IParticipant> UpdateParticipantEntered(SparkManager.ConferenceParticipant sparkParticipant, Interfaces.IParticipant participant)
        {
            List<Interfaces.IParticipant> modifiedParticipants = new List<Interfaces.IParticipant>();

            Interfaces.IParticipant enteredParticipant = null;

            // Server participants that are neither connected nor the local user produce no change.
            if ((sparkParticipant.participationState == ConferenceParticipationState.TYPE.CONNECTED) && !sparkParticipant.localUser)
            {
                enteredParticipant = this.GetParticipantFromToBeMergedList(participant);
                if (enteredParticipant == null)
                {
                    enteredParticipant = this.GetParticipantFromToBeAddedList(participant);
                    if (enteredParticipant != null)
                    {
                        this.RemoveParticipantToBeAdded(enteredParticipant);
                    }
                }
                else
                {
                    this.RemoveParticipantFromToBeMergedList(enteredParticipant);
                }

                if (enteredParticipant != null)
                {
                    // The state mapped from the server is applied first, and the block below then
                    // overrides it for a connected participant.
                    ParticipationState participationState = ConferenceParticipant.MapSparkStateToInternal(sparkParticipant);
                    ((ConferenceParticipant)enteredParticipant).Update(sparkParticipant, participationState);
                    this.AddParticipant(enteredParticipant);
                    modifiedParticipants.Add(enteredParticipant);
                    this.ActiveTalkerNotifier.AddParticipant(enteredParticipant);
                    if (sparkParticipant.participationState == ConferenceParticipationState.TYPE.CONNECTED)
                    {
                        // A connected participant with an audio path ends Connected, and one
                        // without an audio path ends Talking.
                        if (enteredParticipant.HasAudioPath)
                        {
                            enteredParticipant.ParticipationState = ParticipationState.Connected;
                        }
                        else
                        {
                            enteredParticipant.ParticipationState = ParticipationState.Talking;
                        }
                    }
                }
                else
                {
                    logger.Write(TraceEventType.Warning, "No participant to process for {0}", sparkParticipant.participantUserId);
                }
            }
            else if (sparkParticipant.localUser)
            {
                // local user is not captured as participant in the system. Create a participant and add to the conference for the UI.
                ConferenceParticipant resultParticipant = new ConferenceParticipant(sparkParticipant, null);
                // The passed participant is marked I_Joined, while the participant added to the
                // conference is a new one built from the server data with no contact.
                participant.ParticipationState = ParticipationState.I_Joined;
                this.AddParticipant(resultParticipant);
                modifiedParticipants.Add(resultParticipant);
                this.ActiveTalkerNotifier.AddParticipant(resultParticipant);
                // Records the local moderator so that UpdateParticipant can detect a later loss of
                // moderation.
                if (resultParticipant.IsLocalUser && resultParticipant.IsModerator)
                {
                    this.localModerator = resultParticipant;
                }
            }
            return modifiedParticipants;
        }

        /// <summary>
        /// Handles a batch of server participants. An id already in the conference only refreshes
        /// the display name. Otherwise only connected or local entries are processed, and each
        /// looks for an existing participant in order: to-be-merged, to-be-added, exited, transfer
        /// source. A new participant is created when no lookup finds one. Each participant that is
        /// added is returned.
        /// </summary>
        internal List<Interfaces.IParticipant> UpdateParticipantsEntered(SessionService sessionService, SparkManager.ConferenceParticipant[] sparkParticipants)
        {
            List<Interfaces.IParticipant> modifiedParticipants = new List<Interfaces.IParticipant>();
            foreach (SparkManager.ConferenceParticipant cp in sparkParticipants)
            {
                Interfaces.IParticipant result = this.GetParticipantByAacParticipantId(cp.participantId);
                if (result != null)
                {
                    ((ConferenceParticipant)result).UpdateName(cp);
                }
                else if (cp.participationState == ConferenceParticipationState.TYPE.CONNECTED || cp.localUser)
                {
                    // Throws ArgumentException when the server sends a blank participantAddress.
                    // Matching by rgslid or ccid returns at most one entry, while URI matching
                    // returns only entries without a server id.
                    List<Interfaces.IParticipant> allMatches = this.GetAllMatchingParticipantsFromToBeMergedList(cp.participantAddress);
                    foreach (IParticipant p in allMatches)
                    {
                        if (!((ConferenceParticipant)p).ParticipationState.Equals(ParticipationState.Connected))
                        {
                            result = (ConferenceParticipant)p;
                            this.RemoveParticipantFromToBeMergedList((ConferenceParticipant)p);
                            break;
                        }
                    }

                    if (result == null)
                    {
                        allMatches = this.GetAllMatchingParticipantsFromToBeAddedList(cp.participantAddress);
                        foreach (IParticipant p in allMatches)
                        {
                            if (!p.ParticipationState.Equals(ParticipationState.Connected))
                            {
                                result = (ConferenceParticipant)p;
                                this.RemoveParticipantToBeAdded(result);
                                break;
                            }
                        }
                    }

                    if (result == null)
                    {
                        IList<IParticipant> exitedMatches = this.GetExitedParticipants(cp.participantAddress);

                        // GetExitedParticipants returns at most one entry. That entry's dropped
                        // flag is reset, and a new conference participant built from it is used
                        // while the old entry leaves the exited list.
                        if (exitedMatches.Count > 0)
                        {
                            ((Participant)exitedMatches[0]).IsDropped = false;
                            result = new ConferenceParticipant(exitedMatches[0]);
                            this.RemoveExitedParticipant(exitedMatches[0]);
                        }
                    }

                    if (result == null)
                    {
                        IParticipant participantFromTransferTargetList = this.GetParticipantFromTransferSource(cp.participantAddress);
                        if (participantFromTransferTargetList != null)
                        {
                            // The as-cast yields null for a transfer-source entry that is not a
                            // ConferenceParticipant. In that case the entry is still removed, and
                            // the next step creates a new participant.
                            result = participantFromTransferTargetList as ConferenceParticipant;
                            this.RemoveParticipantFromTransferSource(participantFromTransferTargetList);
                        }
                    }

                    if (result == null)
                    {
                        // Must be pre-existing participant, probably from a transfer case
                        IContact contact = null;

                        // The contact lookup is skipped only when the entry is both the local user
                        // and the moderator, because the condition is false only in that case.
                        if (!cp.localUser || !cp.participantModerator)
                        {
                            contact = sessionService.AggregatedContactsService.GetContact(cp.participantAddress);
                        }

                        ConferenceParticipant participant = new ConferenceParticipant(cp, contact);
                        this.AddParticipant(participant);
                        modifiedParticipants.Add(participant);
                        this.ActiveTalkerNotifier.AddParticipant(participant);
                        if (participant.IsLocalUser && participant.IsModerator)
                        {
                            this.localModerator = participant;
                        }
                    }
                    else
                    {
                        // Same handling as UpdateParticipantEntered: map and apply the server
                        // state, add the participant, register it for active-talker tracking, then
                        // set Connected or Talking from the audio path.
                        ParticipationState participationState = ConferenceParticipant.MapSparkStateToInternal(cp);
                        ((ConferenceParticipant)result).Update(cp, participationState);
                        this.AddParticipant(result);
                        modifiedParticipants.Add(result);
                        this.ActiveTalkerNotifier.AddParticipant(result);
                        if (result.IsLocalUser && result.IsModerator)
                        {
                            this.localModerator = result;
                        }

                        if (cp.participationState == ConferenceParticipationState.TYPE.CONNECTED)
                        {
                            if (result.HasAudioPath)
                            {
                                result.ParticipationState = ParticipationState.Connected;
                            }
                            else
                            {
                                result.ParticipationState = ParticipationState.Talking;
                            }
                        }                       
                    }
                }
            }
            return modifiedParticipants;
        }

        /// <summary>
        /// Applies only a state change. Passing null server data leaves the other participant
        /// fields to ConferenceParticipant.Update. The cast fails for non-conference participants.
        /// </summary>
        internal List<Flare.SessionService.Enums.ConferenceParticipantProperties> UpdateParticipantState(Interfaces.IParticipant participant, Flare.Framework.Enums.ParticipationState newParticipantState)
        {
            return ((ConferenceParticipant)participant).Update(null, newParticipantState);
        }

        /// <summary>
        /// Updates a participant already in the conference from server data and appends its changed
        /// properties to the caller's list. Returns null when either argument is null or when the
        /// server id is not found. Otherwise it returns the participant whether or not anything
        /// changed.
        /// </summary>
        internal Interfaces.IParticipant UpdateParticipant(SparkManager.ConferenceParticipant sparkParticipant, ref List<Flare.SessionService.Enums.ConferenceParticipantProperties> modifiedProperties)
        {
            if ((sparkParticipant == null) || (modifiedProperties == null))
            {
                return null;
            }

            lock (this.participantsLockObject)
            {
                // Update the aac participant already in the conference
                ConferenceParticipant participant = this.GetParticipantByAacParticipantId(sparkParticipant.participantId);
                if (participant == null)
                {
                    return null;
                }

                var participationState = ConferenceParticipant.MapSparkStateToInternal(sparkParticipant);
                modifiedProperties.AddRange(participant.Update(sparkParticipant, participationState));

                // Only changes in talking activity are forwarded to the active-talker notifier.
                if (modifiedProperties.Contains(Flare.SessionService.Enums.ConferenceParticipantProperties.ActiveAudioInputTalking)
                    || modifiedProperties.Contains(Flare.SessionService.Enums.ConferenceParticipantProperties.ActiveAudioOutputTalking))
                {
                    this.ActiveTalkerNotifier.AddParticipant(participant);
                }

                // A remote participant reported as moderator while a local moderator was recorded
                // means moderation moved away. The record is cleared, LocallyModeratedChanged is
                // reported, and ConferenceOwnerChange is raised on that participant.
                if (participant.IsModerator && !participant.IsLocalUser && this.localModerator != null)
                {
                    this.localModerator = null;
                    modifiedProperties.Add(Flare.SessionService.Enums.ConferenceParticipantProperties.LocallyModeratedChanged);
                    participant.RaiseParticipantPropertyChangeInfoEvent(ParticipantPropertyEventType.ConferenceOwnerChange, true);
                }

                // If the local user is no longer moderator while a local moderator was recorded,
                // the same clearing and reporting happens. If the local user is moderator, it
                // becomes the recorded local moderator, so a later loss can be detected.
                if (!participant.IsModerator && participant.IsLocalUser && this.localModerator != null)
                {
                    this.localModerator = null;
                    modifiedProperties.Add(Flare.SessionService.Enums.ConferenceParticipantProperties.LocallyModeratedChanged);
                    participant.RaiseParticipantPropertyChangeInfoEvent(ParticipantPropertyEventType.ConferenceOwnerChange, true);
                }
                else if (participant.IsModerator && participant.IsLocalUser)
                {
                    this.localModerator = participant;
                }

                if (modifiedProperties.Count == 0)
                {
                    return participant;
                }

                return participant;
            }
        }

        /// <summary>
        /// Moves every listed server id out of the conference into the exited list. Ids not present
        /// are skipped, so repeated ids take effect once. A blank id throws through
        /// DoesParticipantExist. The exit time is parsed from the server string, and the local
        /// clock is used with an error log when parsing fails.
        /// </summary>
        internal List<Interfaces.IParticipant> UpdateParticipantsExited(string[] participantIds, SessionService sessionService, string exitedTime)
        {
            List<Interfaces.IParticipant> participantExitedList = new List<Interfaces.IParticipant>();
            lock (this.participantsLockObject)
            {
                foreach (string participantId in participantIds)
                {
                    if (!this.DoesParticipantExist(participantId))
                    {
                        continue;
                    }

                    ConferenceParticipant existingParticipant = this.RemoveParticipant(participantId);
                    this.ActiveTalkerNotifier.RemoveParticipant(existingParticipant);
                    if (existingParticipant != null)
                    {
                        DateTime parsedTime;
                        if (DateTime.TryParse(exitedTime, out parsedTime))
                        {
                            existingParticipant.ExitedTime = parsedTime;
                        }
                        else
                        {
                            logger.Write(TraceEventType.Error, "{0} does not contain a valid string representation of a date and time", exitedTime);
                            existingParticipant.ExitedTime = DateTime.Now;
                        }

                        // The participant returned by AddExitedParticipant is what goes into the
                        // returned list.
                        participantExitedList.Add(this.AddExitedParticipant(existingParticipant, true));

                        List<Flare.SessionService.Enums.ConferenceParticipantProperties> modifiedProperties = existingParticipant.Update(null, ParticipationState.Removed);
                        // ParticipantMutedChange is always appended, so the count check below
                        // always passes and the service is notified for each exited participant.
                        modifiedProperties.Add(Flare.SessionService.Enums.ConferenceParticipantProperties.ParticipantMutedChange);

                        // The mute flag is reset after the property list is built, so a
                        // participant who later re-enters does not start out muted.
                        existingParticipant.IsParticipantAudioMuted = false;
                        if (modifiedProperties.Count > 0)
                        {
                            sessionService.ProcessConferenceParticipantUpdated(this, existingParticipant, modifiedProperties);
                        }
                    }
                }

                // Returns a new list built from the collected exited participants.
                return new List<Interfaces.IParticipant>(participantExitedList);
            }
        }

        /// <summary>
        /// A null id array means silence and produces a single silence notification. Otherwise each
        /// source id is reported in array order, and an empty array reports nothing.
        /// </summary>
        internal void ProcessActiveTalkerIdChange(SessionService sessionService, uint[] sourceIds)
        {
            if (sourceIds == null)
            {
                this.ActiveTalkerNotifier.NotifySilenceStatusChange(sessionService, this);
            }
            else
            {
                foreach (uint sourceId in sourceIds)
                {
                    this.ActiveTalkerNotifier.NotifyActiveTalkerChange(sessionService, this, sourceId);
                }
            }
        }

        /// <summary>
        /// Returns the argument unchanged when that instance is already in the list. Otherwise it
        /// wraps the participant in a new ConferenceParticipant, gives it this session's proxy,
        /// marks it ToBeMerged and raises ParticipantToMergeAdded. Callers must keep the returned
        /// wrapper and not the argument.
        /// </summary>
        internal Interfaces.IParticipant AddParticipantToBeMerged(Interfaces.IParticipant participant)
        {
            Interfaces.IParticipant addedParticipant = participant;
            if (!this.ToBeMergedParticipants.Contains(participant))
            {
                addedParticipant = new ConferenceParticipant(participant);
                ((Participant)addedParticipant).SessionProxy = this.Proxy;
                this.ToBeMergedParticipants.Add(addedParticipant);
                addedParticipant.ParticipationState = ParticipationState.ToBeMerged;
                this.RaiseSessionChangeEvent(FlareSessionEventType.ParticipantToMergeAdded, addedParticipant);
            }

            return addedParticipant;
        }

        /// <summary>
        /// Null and absent participants are ignored. A participant that is removed is marked
        /// Removed before listeners are told.
        /// </summary>
        internal void RemoveParticipantFromToBeMergedList(Interfaces.IParticipant participant)
        {
            if (participant == null)
            {
                return;
            }

            if (this.ToBeMergedParticipants.Contains(participant))
            {
                this.ToBeMergedParticipants.Remove(participant);
                participant.ParticipationState = ParticipationState.Removed;
                this.RaiseSessionChangeEvent(FlareSessionEventType.ParticipantToMergeRemoved, participant);
            }
        }

        /// <summary>
        /// Finds the first pending merge whose UriHandle matches exactly. It is marked
        /// FailedMerging and dropped from the list without a ParticipantToMergeRemoved event, so it
        /// keeps the failed state rather than Removed.
        /// </summary>
        internal void MarkToBeMergedParticipantFailed(string uriHandle)
        {
            Interfaces.IParticipant participant = this.ToBeMergedParticipants.FirstOrDefault(x => x.UriHandle == uriHandle);
            if (participant != null)
            {
                // Indicate that it was marked as Failed Merging
                participant.ParticipationState = ParticipationState.FailedMerging;

                this.ToBeMergedParticipants.Remove(participant);
            }
        }

        internal void RemoveAllToBeMergedParticipants()
        {
            // Iterates over a copy, because each removal changes ToBeMergedParticipants.
            IList<Interfaces.IParticipant> tempList = new List<Interfaces.IParticipant>(this.ToBeMergedParticipants);
            foreach (Interfaces.IParticipant participant in tempList)
            {
                this.RemoveParticipantFromToBeMergedList(participant);
            }
        }

        /// <summary>
        /// Throws for a blank id, through GetParticipantByAacParticipantId.
        /// </summary>
        internal bool DoesParticipantExist(string participantId)
        {
            return !(this.GetParticipantByAacParticipantId(participantId)  == null);
        }

        internal Interfaces.IParticipant GetConferenceParticipantInFocus()
        {
            foreach (Interfaces.IParticipant participant in this.Participants)
            {
                if (participant.IsFocus)
                {
                    return participant;
                }
            }

            return null;
        }

        /// <summary>
        /// Goes straight to the base removal, so unlike the RemoveParticipant override it never
        /// touches ParticipantsToAdd. Returns null when the id is not in the conference.
        /// </summary>
        internal ConferenceParticipant RemoveParticipant(string participantId)
        {
            ConferenceParticipant existingParticipant = this.GetParticipantByAacParticipantId(participantId);
            if (existingParticipant != null)
            {
                base.RemoveParticipant(existingParticipant);

                return existingParticipant;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Captures a snapshot through the private copy constructor, which raises events on the
        /// copy and not on this session.
        /// </summary>
        internal override Flare.Framework.Base.BasicMemento SaveToMemento()
        {
            return new ConferenceMemento(new AacConference(this));
        }

        internal override void RestoreFromMemento(Flare.Framework.Base.BasicMemento memento)
        {
            ConferenceMemento cm = null;
            if ((cm = memento as ConferenceMemento) != null)
            {
                AacConference restoreImage = cm.RestoreConferenceImage;
                if (restoreImage.ConferenceId != this.ConferenceId)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Strips the endpoint handle filter from the address and returns the first exited
        /// participant whose UriHandle ends with the result, or null.
        /// </summary>
        internal override IParticipant GetExitedParticipant(string participantAddress, IContact contact)
        {
            Interfaces.IParticipant exitedParticipant = null;
            string participantAddressMunged = AggregatedContactsServiceConstants.EndpointUriHandleFilterRegex.Replace(participantAddress, string.Empty).Trim();

            foreach (Interfaces.IParticipant p in this.ExitedParticipants)
            {
                if (SipUriUtil.DoesEndWith(p.UriHandle, participantAddressMunged))
                {
                    exitedParticipant = p;
                    break;
                }
            }

            return exitedParticipant;
        }

        /// <summary>
        /// Matching runs in priority order. If the address carries "rgslid=" (checked
        /// case-insensitively), the first participant with that rgslid is returned alone. Next,
        /// "ccid=" is handled the same way. If neither key finds a match, every participant whose
        /// URI ends with the cleaned address is collected, and only those without a server id are
        /// kept.
        /// </summary>
        private List<Interfaces.IParticipant> GetAllMatchingParticipants(IList<Interfaces.IParticipant> participantList, string participantAddress)
        {
            if (string.IsNullOrWhiteSpace(participantAddress))
            {
                throw new ArgumentException("participantAddress={0}", participantAddress);
            }

            List<Interfaces.IParticipant> matchingParticipants = new List<Interfaces.IParticipant>();

            if (participantAddress.ToLower().Contains("rgslid="))
            {
                string rgslid = Flare.SessionService.Participant.ExtractRgslidFromParticipantId(participantAddress);
                foreach (Interfaces.IParticipant p in participantList)
                {
                    // Each entry is cast to ConferenceParticipant, so the lists passed in must
                    // hold only that type.
                    ConferenceParticipant pp = (ConferenceParticipant)p;
                    if (pp.Rgslid == rgslid)
                    {
                        matchingParticipants.Add(pp);
                        return matchingParticipants;
                    }
                }
            }

            if (participantAddress.ToLower().Contains("ccid="))
            {
                Guid ccid = Flare.SessionService.Participant.ExtractCcidFromAddress(participantAddress);
                foreach (Interfaces.IParticipant p in participantList)
                {
                    ConferenceParticipant pp = (ConferenceParticipant)p;
                    if (pp.Ccid.Equals(ccid))
                    {
                        matchingParticipants.Add(pp);
                        return matchingParticipants;
                    }
                }
            }

            string participantAddressMunged = AggregatedContactsServiceConstants.EndpointUriHandleFilterRegex.Replace(participantAddress, string.Empty).Trim();
            foreach (Interfaces.IParticipant p in participantList)
            {
                ConferenceParticipant pp = (ConferenceParticipant)p;
                if (pp.EndsWithUriEquals(participantAddressMunged))
                {
                    matchingParticipants.Add(pp);
                }
            }

            // Returns only the ones without AacParticipantIds set
            return (List<Interfaces.IParticipant>) this.GetConferenceParticipantsWithoutAacParticipantId(matchingParticipants);
        }

        /// <summary>
        /// Keeps entries that have no server id yet, meaning they are still unclaimed by any server
        /// participant.
        /// </summary>
        private IList<Interfaces.IParticipant> GetConferenceParticipantsWithoutAacParticipantId(IList<Interfaces.IParticipant> list)
        {
            List<Interfaces.IParticipant> newList = new List<Interfaces.IParticipant>();
            foreach (Interfaces.IParticipant p in list)
            {
                if (string.IsNullOrWhiteSpace(p.AacParticipantId))
                {
                    newList.Add(p);
                }
            }

            return newList;
        }

        /// <summary>
        /// Returns the first entry that is the same instance, or has the same non-empty ccid, or
        /// has the same non-blank AacParticipantId. For example, a participant with an empty ccid
        /// and a blank id matches only itself. Throws when the argument is null.
        /// </summary>
        private Interfaces.IParticipant GetParticipantFromProvidedList(Interfaces.IParticipant participantToFind, IList<Interfaces.IParticipant> sourceList)
        {
            if (participantToFind == null)
            {
                throw new ArgumentException("participantToFind=null");
            }

            foreach (ConferenceParticipant p in sourceList)
            {
                if ((participantToFind != p)
                    && ((participantToFind.Ccid != p.Ccid) || (participantToFind.Ccid == Guid.Empty))
                    && ((participantToFind.AacParticipantId != p.AacParticipantId) || String.IsNullOrWhiteSpace(participantToFind.AacParticipantId)))
                {
                    continue;
                }

                return p;
            }

            return null;
        }


        private ConferenceParticipant GenerateNextParticipantToAdd(string uri, IContact contact, Interfaces.IParticipant participant, Guid ccid)
        {
            ConferenceParticipant nextParticipant = null;
            Interfaces.IParticipant exitedParticipant = this.GetExitedParticipant(uri, contact);
            if (exitedParticipant != null)
            {
                this.RemoveExitedParticipant(exitedParticipant);
                nextParticipant = new ConferenceParticipant(exitedParticipant.DialedOutRemoteAddress, string.Empty, exitedParticipant.ContactReference);
            }
            else if (participant != null)
            {
                nextParticipant = new ConferenceParticipant(participant);
            }

            return nextParticipant;
        }

        /// <summary>
        /// Reports false when there is no local participant yet.
        /// </summary>
        public override bool IsLocalConferenceParticipantNetworkAudioMuted()
        {
            Interfaces.IParticipant localConferenceParticipant = this.GetLocalParticipant();
            if (localConferenceParticipant != null)
            {
                return localConferenceParticipant.IsParticipantAudioMuted;
            }
            else
            {
                return false;
            }
        }
        #endregion Interface for internal framework use only


        #region Interface
        #region Framework Internal Use Only

        /// <summary>
        /// Creates a conference with only a label and a direction. The label is also used as the
        /// session name.
        /// </summary>
        internal AacConference(string conferenceLabel, SessionDirection dir)
            : base(SessionType.Conference, dir)
        {
            this.ConferenceLabel = conferenceLabel;
            this.SetSessionName(conferenceLabel);
        }

        /// <summary>
        /// Used by AddParticipant while the session is Active. The invitation is sent through the
        /// session service rather than added locally.
        /// </summary>
        internal override void InviteParticipant(string dialedOutAddress, IContact contact)
        {
            ((SessionService)service).InviteParticipant(this, dialedOutAddress, contact);
        }

        /// <summary>
        /// A conference without a label gets the next generated label before it starts. The service
        /// starts it with the pending participants and the video flag, and then
        /// CreateConferenceMediaRequested is raised.
        /// </summary>
        public override void Start()
        {
            if (this.ConferenceLabel == string.Empty)
            {
                this.ConferenceLabel = this.proxyManager.GetNextConferenceLabel();
                this.SetSessionName(this.conferenceLabel);
            }

            ((SessionService)service).StartAACConference(this, this.ParticipantsToAdd, this.IsVideo);
            RaiseSessionChangeEvent(FlareSessionEventType.CreateConferenceMediaRequested);
        }
        #endregion Framework Internal Use Only

        #region ToBeRemoved

        /// <summary>
        /// Both sessions are flagged as merge-pending before the service request.
        /// HandleCommandRequestResponse clears both flags on AACMergeSessionSuccessful.
        /// </summary>
        public override void Merge(IFlareSession session)
        {
            this.IsMergePending = true;
            ((FlareSession)session.CurrentSession).IsMergePending = true;
            RaiseSessionChangeEvent(session, FlareSessionEventType.MergeSessionsRequestInitiated);
            this.service.RequestMoveSessionToConference(this, session.CurrentSession);

            // When the response come, set the IsMergePending to false
        }

        public override void AddParticipants(IList<IContact> contacts)
        {
        }
        #endregion ToBeRemoved

        /// <summary>
        /// The list is created on first read and then kept.
        /// </summary>
        public override IList<IParticipant> ExitedParticipants
        {
            get
            {
                return this.exitedParticipants ?? (this.exitedParticipants = new List<IParticipant>());
            }
        }

        /// <summary>
        /// The notifier is created on first use and then kept.
        /// </summary>
        private ActiveTalkerNotifier ActiveTalkerNotifier
        {
            get
            {
                return this.activeTalkerNotifier ?? (this.activeTalkerNotifier = new ActiveTalkerNotifier());
            }
        }

        /// <summary>
        /// Change-guarded. It raises only the session event, with no bindable property
        /// notification. The lock, music, mute, count and tone properties below follow the same
        /// pattern.
        /// </summary>
        public override bool IsLectureModeOn
        {
            get
            {
                return this.isLectureModeOn;
            }

            set
            {
                if (this.isLectureModeOn != value)
                {
                    this.isLectureModeOn = value;
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.IsLectureModeChanged, this.isLectureModeOn);
                }
            }
        }

        public override bool IsLocked
        {
            get
            {
                return this.isLocked;
            }

            set
            {
                if (this.isLocked != value)
                {
                    this.isLocked = value;
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.IsLockedChanged, this.isLocked);
                }
            }
        }

        /// <summary>
        /// Raises both the bindable property notification and the session event, but only when the
        /// value actually changes.
        /// </summary>
        public override bool IsLocallyModerated
        {
            get
            {
                return this.isLocallyModerated;
            }

            internal set
            {
                if (this.isLocallyModerated != value)
                {
                    this.isLocallyModerated = value;
                    this.OnPropertyChanged(() => this.IsLocallyModerated);
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.IsLocallyModeratedChanged, this.isLocallyModerated);
                }
            }
        }

        public override bool IsConferenceMusicOn
        {
            get
            {
                return this.isConferenceMusicOn;
            }

            internal set
            {
                if (this.isConferenceMusicOn != value)
                {
                    this.isConferenceMusicOn = value;
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.IsConferenceMusicOnChanged, this.isConferenceMusicOn);
                }
            }
        }

        public override bool IsConferenceAudioMuted
        {
            get
            {
                return this.isConferenceAudioMuted;
            }

            internal set
            {
                if (this.isConferenceAudioMuted != value)
                {
                    this.isConferenceAudioMuted = value;
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.IsMutedChanged, this.isConferenceAudioMuted);
                }
            }
        }

        public override bool MaxNumberOfParticipantsReached
        {
            get
            {
                return this.maxNumberOfParticipantsReached;
            }

            internal set
            {
                if (this.maxNumberOfParticipantsReached != value)
                {
                    this.maxNumberOfParticipantsReached = value;
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.MaxNumberOfParticipantsReachedChanged, this.maxNumberOfParticipantsReached);
                }
            }
        }

        public override int ConferenceParticipantCount
        {
            get
            {
                return this.conferenceParticipantCount;
            }

            internal set
            {
                if (this.conferenceParticipantCount != value)
                {
                    this.conferenceParticipantCount = value;
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.ConferenceParticipantCountChanged, this.conferenceParticipantCount);
                }
            }
        }

        public override int MaxNumberOfParticipantsAllowed
        {
            get
            {
                return this.maxNumberOfParticipantsAllowed;
            }

            internal set
            {
                if (this.maxNumberOfParticipantsAllowed != value)
                {
                    this.maxNumberOfParticipantsAllowed = value;
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.MaxNumberOfParticipantsAllowedChanged, this.maxNumberOfParticipantsAllowed);
                }
            }
        }

        public override bool ContinueAfterModeratorHangup
        {
            get
            {
                return this.continueAfterModeratorHangup;
            }

            set
            {
                if (this.continueAfterModeratorHangup != value)
                {
                    this.continueAfterModeratorHangup = value;
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.ContinueAfterModeratorHangupChanged, this.continueAfterModeratorHangup);
                }
            }
        }

        public override bool IsConferenceVideoEnabled
        {
            get
            {
                return this.isConferenceVideoEnabled;
            }

            // The guard reads through the property while the assignment writes the field. Both
            // refer to the same value.
            set
            {
                if (this.IsConferenceVideoEnabled != value)
                {
                    this.isConferenceVideoEnabled = value;
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.IsConferenceVideoEnabledChanged, this.isConferenceVideoEnabled);
                }
            }
        }

        public override bool IsEntryExitTonesOn
        {
            get
            {
                return this.isEntryExitTonesOn;
            }

            set
            {
                if (this.isEntryExitTonesOn != value)
                {
                    this.isEntryExitTonesOn = value;
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.IsEntryExitTonesOnChanged, this.isEntryExitTonesOn);
                }
            }
        }

        public override Uri WebConferenceUri
        {
            get
            {
                return this.webConferenceUri;
            }

            set
            {
                // Compares by Uri value equality, so assigning an equal URI raises no events.
                if (this.webConferenceUri != value)
                {
                    this.webConferenceUri = value;
                    this.OnPropertyChanged(() => this.WebConferenceUri);
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.WebConferenceUriChanged, this.webConferenceUri);
                }
            }
        }

        public override bool IsWebConferenceActive
        {
            get
            {
                return this.isWebConferenceActive;
            }

            set
            {
                if (this.isWebConferenceActive != value)
                {
                    this.isWebConferenceActive = value;
                    this.OnPropertyChanged(() => this.IsWebConferenceActive);
                    this.RaisePropertyChangeEvent(SessionPropertyEventType.IsWebConferenceActiveChanged, this.isWebConferenceActive);
                }
            }
        }

        /// <summary>
        /// Each contact is added with an empty dialed address. The returned participants keep the
        /// contacts' order.
        /// </summary>
        internal IList<Interfaces.IParticipant> AddParticipantsToBeAdded(IList<IContact> contacts)
        {
            IList<Interfaces.IParticipant> newParticipants = new List<Interfaces.IParticipant>();
            foreach (IContact c in contacts)
            {
                newParticipants.Add(this.AddParticipantToBeAdded(string.Empty, c));
            }

            return newParticipants;
        }

        /// <summary>
        /// Unlike the participant-based overload, this path marks the new entry NotYetInvited
        /// before it is stored and announced.
        /// </summary>
        internal Interfaces.IParticipant AddParticipantToBeAdded(string dialedOutRemoteAddress, IContact contact)
        {
            Interfaces.IParticipant newParticipant = this.GenerateNextParticipantToAdd(dialedOutRemoteAddress, contact);
            newParticipant.ParticipationState = ParticipationState.NotYetInvited;
            this.ParticipantsToAdd.Add(newParticipant);

            this.OnPropertyChanged(() => this.ParticipantsToAdd);
            this.RaiseSessionChangeEvent(FlareSessionEventType.ParticipantToAddAdded, newParticipant);
            return newParticipant;
        }

        /// <summary>
        /// An exited participant is reused with a new ccid, a cleared server id and its dropped
        /// flag reset. The cleared id lets URI matching, which skips participants with ids, claim
        /// it again when it re-enters, and GetParticipantByAacParticipantId no longer finds it by
        /// its old id. Any other participant is wrapped in a new ConferenceParticipant.
        /// </summary>
        internal Interfaces.IParticipant GenerateNextParticipantToAdd(Interfaces.IParticipant participant)
        {
            Interfaces.IParticipant nextParticipant;
            if (this.ExitedParticipants.Contains(participant))
            {
                this.RemoveExitedParticipant(participant);
                ((ConferenceParticipant)participant).RefreshCcid();
                ((ConferenceParticipant)participant).AacParticipantId = string.Empty;
                ((ConferenceParticipant) participant).IsDropped = false;
                nextParticipant = participant;
            }
            else
            {
                nextParticipant = new ConferenceParticipant(participant);
            }

            return nextParticipant;
        }

        /// <summary>
        /// Looks up an exited participant by address suffix and reuses it after resetting its drop
        /// flag, ccid and server id and registering its event handlers again. Otherwise a new
        /// participant is created for the address and contact. Both results get this session's
        /// proxy.
        /// </summary>
        internal Interfaces.IParticipant GenerateNextParticipantToAdd(string dialedOutAddress, IContact contact)
        {
            Interfaces.IParticipant nextParticipant;
            Interfaces.IParticipant exitedParticipant = this.GetExitedParticipant(dialedOutAddress, contact);
            if (exitedParticipant != null)
            {
                ((Participant)exitedParticipant).IsDropped = false;
                this.RemoveExitedParticipant(exitedParticipant);
                ((ConferenceParticipant)exitedParticipant).RefreshCcid();
                ((ConferenceParticipant)exitedParticipant).AacParticipantId = string.Empty;
                nextParticipant = exitedParticipant;
                ((ConferenceParticipant) nextParticipant).RegisterEventHandlers();
            }
            else
            {
                nextParticipant = new ConferenceParticipant(dialedOutAddress, string.Empty, contact);
            }

            ((Participant)nextParticipant).SessionProxy = this.Proxy;
            return nextParticipant;
        }

        /// <summary>
        /// Pushes the current proxy into every participant in all five collections. It should run
        /// after the session's Proxy changes so that participants do not keep the old one.
        /// </summary>
        internal override void UpdateSessionProxyOnParticipants()
        {
            foreach (var participant in this.Participants)
            {
                // The as-cast followed by a direct dereference assumes every entry derives from
                // Participant. Any other type makes the assignment throw a NullReferenceException.
                var castParticipant = participant as Participant;
                castParticipant.SessionProxy = this.Proxy;
            }

            foreach (var participant in this.ParticipantsToAdd)
            {
                var castParticipant = participant as Participant;
                castParticipant.SessionProxy = this.Proxy;
            }

            foreach (var participant in this.ToBeMergedParticipants)
            {
                var castParticipant = participant as Participant;

                castParticipant.SessionProxy = this.Proxy;
            }

            foreach (var participant in this.FromTransferTargetParticipants)
            {
                var castParticipant = participant as Participant;
                castParticipant.SessionProxy = this.Proxy;
            }

            foreach (var participant in this.ExitedParticipants)
            {
                var castParticipant = participant as Participant;
                castParticipant.SessionProxy = this.Proxy;
            }
        }
        #endregion Interface


        #region IModeratorControlsFunctions
        public override void Hold()
        {
            // The command is executed before HoldMediaRequestInitiated is raised. Completion is
            // reported later through HandleCommandRequestResponse.
            AbstractCommand command = new Flare.Framework.Commands.HoldConferenceCommand(this, this);
            command.ExecuteNext();
            this.RaiseSessionChangeEvent(FlareSessionEventType.HoldMediaRequestInitiated);
        }

        public override void Unhold()
        {
            // Passes the managed sessions and the device mute state along, so the unhold command
            // has both available.
            AbstractCommand command = new Flare.Framework.Commands.UnholdConferenceCommand(this, this.proxyManager.SessionsManaged, this.proxyManager.IsDeviceAudioMuted, this);
            command.ExecuteNext();
            this.RaiseSessionChangeEvent(FlareSessionEventType.UnHoldMediaRequestInitiated);
        }

        public override void AddCollabMedia()
        {
            logger.Write(TraceEventType.Information, "Adding collab into Session=>{0}", this);

            // Publishes the same CollabToggleActionEvent, carrying this session, that
            // RemoveCollabMedia publishes. The event payload holds no add or remove flag, and this
            // method differs only in writing a log entry.
            this.eventAggregator.GetEvent<CollabToggleActionEvent>().Publish(this);
        }

        public override void RemoveCollabMedia()
        {
            this.eventAggregator.GetEvent<CollabToggleActionEvent>().Publish(this);
        }

        public override void End(bool dropAllParticipants)
        {
            // The request event is raised first in both branches.
            this.RaiseSessionChangeEvent(FlareSessionEventType.EndSessionMediaRequestInitiated);
            // In the Active state, the same state in which GetParticipants returns only
            // ParticipantsToAdd, the session is just marked Ended and no end command is sent.
            if (SessionState.Active == this.CallState)
            {
                this.CallState = SessionState.Ended;
                return;
            }
            AbstractCommand command = new Flare.Framework.Commands.EndConferenceSessionCommand(this, dropAllParticipants, this);
            command.ExecuteNext();
        }

        public override void Accept()
        {
            // The accept command is executed before the locally held participants are cleared.
            AbstractCommand command = new Flare.Framework.Commands.AcceptIncomingAACConferenceCommand(this, this);
            command.ExecuteNext();
            this.RemoveAllParticipants();
        }

        public override void Ignore()
        {
            // Passes the conference id to the ignore command.
            AbstractCommand command = new Flare.Framework.Commands.IgnoreIncomingConferenceCommand(this, this.ConferenceId, this);
            command.ExecuteNext();
        }
        #endregion IModeratorControlsFunctions

        #region IFlareSession
        /// <summary>
        /// Returns the first focus participant still in Participants, or null. Focus participants
        /// added through AddParticipant are held in RemoteSessionParticipant instead.
        /// </summary>
        public override IParticipant GetParticipantInFocus()
        {
            foreach (var participant in this.Participants)
            {
                if (participant.IsFocus)
                {
                    return participant;
                }
            }

            return null;
        }

        public override IList<IParticipant> GetParticipants(Flare.Framework.Enums.ParticipationState participationState = Flare.Framework.Enums.ParticipationState.Any)
        {
            // An Active session returns its pending participants whatever filter is requested.
            if (SessionState.Active == this.CallState)
            {
                return this.ParticipantsToAdd;
            }

            List<IParticipant> returnList = new List<IParticipant>();

            switch (participationState)
            {
                // NotYetInvited and Connected filter the live participants by exact state.
                case Flare.Framework.Enums.ParticipationState.NotYetInvited:
                case Flare.Framework.Enums.ParticipationState.Connected:
                    returnList.AddRange(this.Participants.FindAll(x => x.ParticipationState == participationState));
                    break;

                case Flare.Framework.Enums.ParticipationState.Removed:
                    returnList.AddRange(this.ExitedParticipants);
                    break;

                // Any concatenates live, pending-add, pending-merge and exited participants in
                // that order.
                case Flare.Framework.Enums.ParticipationState.Any:
                    returnList.AddRange(this.Participants);
                    returnList.AddRange(this.ParticipantsToAdd);
                    returnList.AddRange(this.ToBeMergedParticipants);
                    returnList.AddRange(this.ExitedParticipants);
                    break;

                // ToBeMerged, Talking and any state not listed return an empty list.
                case Flare.Framework.Enums.ParticipationState.ToBeMerged:
                    break;
                case Flare.Framework.Enums.ParticipationState.Talking:
                    break;
            }

            return returnList;
        }

        public override void AddParticipant(IParticipant participant)
        {
            // Only conference participants are accepted. Other types throw
            // InvalidOperationException, which is why the escalation constructor converts
            // participants first.
            if (!(participant is ConferenceParticipant))
            {
                throw new InvalidOperationException(string.Format("AacConference session type only accpets ConferenceParticipant type.  ParticipantType={0}", participant.GetType()));
            }

            // A focus participant replaces RemoteSessionParticipant and never enters Participants.
            if (participant.IsFocus)
            {
                logger.Write(TraceEventType.Information, "Assigning Focus RemoteSessionParticipant. Participant={0}", participant);
                this.RemoteSessionParticipant = participant;
            }
            else
            {
                base.AddParticipant(participant);
            }
        }

        public override void AddParticipant(string dialedOutAddress, IContact contact)
        {
            // While Active, the address is invited through the service. Otherwise a participant is
            // created and added through the base method, which skips the focus check of the
            // override.
            if (SessionState.Active == this.CallState)
            {
                this.InviteParticipant(dialedOutAddress, contact);
            }
            else
            {
                IParticipant participant = new ConferenceParticipant(dialedOutAddress, contact);
                base.AddParticipant(participant);
            }
        }

        /// <summary>
        /// Builds the participant from raw address data. A focus participant becomes
        /// RemoteSessionParticipant, and any other participant goes through the overridden
        /// AddParticipant.
        /// </summary>
        public override void AddParticipant(string participantAddress, string displayName, bool isFocus, Flare.Framework.Enums.ParticipationState participationState)
        {
            IParticipant participant = new ConferenceParticipant(participantAddress, displayName, isFocus, participationState);
            if (isFocus)
            {
                logger.Write(TraceEventType.Information, "Assigning Focus RemoteSessionParticipant. Participant={0}", participant);
                this.RemoteSessionParticipant = participant;
            }
            else
            {
                this.AddParticipant(participant);
            }
        }

        /// <summary>
        /// Only Active, MergePending and MergeFailed count pending participants as inviting. Every
        /// other state returns 0.
        /// </summary>
        public override int GetInvitingParticipantCount()
        {
            if ((this.CallState == SessionState.Active)
                 || (SessionState.MergePending == this.CallState)
                 || (SessionState.MergeFailed == this.CallState))
            {
                return this.ParticipantsToAdd.Count;
            }
            
            return 0;
        }

        public override void HandleCommandRequestResponse(Flare.Framework.Base.CommandBaseResponse requestResponse)
        {
            // Each response is logged, and the base handling runs before the conference-specific
            // events below.
            logger.Write(TraceEventType.Information, "Handling responseType={0}", requestResponse.ResponseType);
            base.HandleCommandRequestResponse(requestResponse);

            switch (requestResponse.ResponseType)
            {
                case SparkResponseStatusType.AACNetworkUnmuteRequestComplete:
                    this.RaiseSessionChangeEvent(FlareSessionEventType.NetworkUnMuteMediaCompleted);
                    break;

                case SparkResponseStatusType.AACNetworkMuteRequestComplete:
                    this.RaiseSessionChangeEvent(FlareSessionEventType.NetworkMuteMediaCompleted);
                    break;

                case SparkResponseStatusType.AACEndSessionRequestComplete:
                    this.RaiseSessionChangeEvent(FlareSessionEventType.EndSessionMediaCompleted);
                    break;

                case SparkResponseStatusType.AACConferenceAddParticipantComplete:
                    this.RaiseSessionChangeEvent(FlareSessionEventType.AddParticipantMediaCompleted);
                    break;

                // On a successful merge, both sessions drop their merge-pending flag and their
                // proxies' TargetSession link is cleared. MergeSessionsCompleted is then raised
                // with the source session's proxy.
                case SparkResponseStatusType.AACMergeSessionSuccessful:
                    {
                        MultiSessionOperationResponse sh = (MultiSessionOperationResponse)requestResponse;
                        ((FlareSession)sh.SourceSession).IsMergePending = false;
                        if (((FlareSession)sh.SourceSession).Proxy != null)
                        {
                            ((SessionProxy)((FlareSession)sh.SourceSession).Proxy).TargetSession = null;
                        }
                        
                        ((FlareSession)sh.TargetSession).IsMergePending = false;
                        if (((FlareSession)sh.TargetSession).Proxy != null)
                        {
                            ((SessionProxy)((FlareSession)sh.TargetSession).Proxy).TargetSession = null;
                        }

                        this.RaiseSessionChangeEvent((sh.SourceSession).Proxy, FlareSessionEventType.MergeSessionsCompleted);
                        break;
                    }

                // An AACLock response raises LockRequestInitiated. Security code updates and
                // unlisted response types get no conference-specific event.
                case SparkResponseStatusType.AACLock:
                    this.RaiseSessionChangeEvent(FlareSessionEventType.LockRequestInitiated);
                    break;

                case SparkResponseStatusType.AACSecurityCodeUpdate:
                    break;

                default:
                    break;
            }
        }

        public override void UnMute(bool isVideo)
        {
            // The base unmute runs before the video check, so a video request has already been
            // passed to the base method when the exception is thrown.
            base.UnMute(isVideo);

            if (isVideo)
            {
                throw new InvalidOperationException("video network unmute not supported yet");
            }

            IParticipant localParticipant = this.GetLocalParticipant();

            // A network unmute is requested only when the local participant exists and is
            // currently muted. It is identified by its server participant id.
            if (localParticipant != null && localParticipant.IsParticipantAudioMuted)
            {
                this.service.RequestConferenceMuteParticipant(this, new[] { localParticipant.AacParticipantId }, false);
            }
        }
        #endregion IFlareSession
    }
}
