/*
 * Tracks one call party through two addresses: the one dialled out and the one the engine reports.
 * From them it derives the keys that tie a later engine update back to this object: UriHandle (the
 * address without its parameters), the rgslid and ccid parameters, and EngineParticipantId.
 * DoesAddressBelongToThisParticipant tries rgslid first, then ccid, then a URI suffix match.
 * Update and CopyFrom write through the same notifying setters that the UI uses, so engine data
 * and copied data take one change path. Nothing goes to the event aggregator until SessionProxy is
 * set; before that, only PropertyChanged fires.
 */
namespace Flare.SessionService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Flare.AggregatedContactsService;
    using Flare.AggregatedContactsService.Constants;
    using Flare.AggregatedContactsService.Enums;
    using Flare.AggregatedContactsService.Interfaces;
    using Flare.Framework.Enums;
    using Flare.Framework.Events;
    using Flare.Framework.Utility;
    using Flare.SessionService.Constants;
    using Flare.SessionService.Interfaces;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.ServiceLocation;
    using SparkManager;

    /// <summary>
    /// One party of a session as the engine reports it, joined to its contact. Changes of the
    /// properties the UI shows are raised as PropertyChanged and, once the participant belongs to
    /// a session, published as ParticipantPropertyChangeEvent with the session's proxy.
    /// </summary>
    public class Participant : IParticipant, INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// Name of the session property whose mere presence makes this participant the focus.
        /// Update compares it ordinally and never reads the property's value.
        /// </summary>
        private const string IsFocusPropertyName = "isfocus";

        /// <summary>
        /// A field initializer, so the service locator must already be configured when any
        /// Participant is constructed.
        /// </summary>
        private readonly IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

        private string displayName = string.Empty;
        /// <summary>
        /// Every participant starts with the default image until ImageUri is set. The constant must
        /// be an absolute URI, or this initializer throws when a participant is constructed.
        /// </summary>
        private Uri imageUri = new Uri(SessionServiceConstants.DefaultParticipantImageUri, UriKind.Absolute);
        private ParticipationState participationState = ParticipationState.New;
        /// <summary>
        /// Backing fields for the notifying properties. The constructors write them directly, so
        /// building a participant raises no PropertyChanged and publishes nothing.
        /// </summary>
        private bool isFocus;
        private bool isActiveTalker;
        private bool isDropped;

        #endregion

        #region Constructors

        /// <summary>
        /// Passes an empty display name, so the name falls back to the contact's display name or to
        /// UriHandle.
        /// </summary>
        public Participant(string dialedOutAddress, IContact contact)
            : this(dialedOutAddress, string.Empty, contact)
        {
        }

        /// <summary>
        /// An empty display name is taken from the contact, else from the address.
        /// </summary>
        public Participant(string dialedOutAddress, string displayName, IContact contact)
            : this(dialedOutAddress, string.Empty, displayName, contact, false, ParticipationState.New)
        {
        }

        /// <summary>
        /// Every other constructor ends up here. It assigns fields and plain properties without
        /// going through the notifying setters, and SessionProxy is still null, so construction is
        /// silent.
        /// </summary>
        public Participant(string dialedOutAddress, string participantAddress, string displayName, IContact contact, bool isFocus, ParticipationState participationState)
        {
            // Null addresses become empty strings, so UriHandle, Uri, EngineParticipantId and the
            // Extract helpers start from strings rather than null.
            this.DialedOutRemoteAddress = dialedOutAddress ?? string.Empty;
            this.ParticipantAddress = participantAddress ?? string.Empty;
            this.ContactReference = contact;
            // Defaults to the moment of construction. The seven-argument overload and CopyFrom
            // replace it afterwards.
            this.StartTime = DateTime.Now;
            // Must run after both addresses are assigned, because the last fallback reads
            // UriHandle. With displayName "" and a contact named "Ann", the name is "Ann". With
            // displayName "" and a null contact, it is UriHandle: the engine address if set, else
            // the dialled one, stripped of parameters.
            this.displayName = !string.IsNullOrEmpty(displayName) ? displayName
                : contact != null && !string.IsNullOrEmpty(contact.DisplayName) ? contact.DisplayName
                : this.UriHandle;
            this.isFocus = isFocus;
            this.participationState = participationState;
        }

        public Participant(string dialedOutAddress, string participantAddress, string displayName, ParticipationState participationState, DateTime startTime, bool isFocus, IContact contact)
            : this(dialedOutAddress, participantAddress, displayName, contact, isFocus, participationState)
        {
            // Runs after the chained constructor has set StartTime to now, and overwrites it with
            // the supplied time.
            this.StartTime = startTime;
        }

        /// <summary>
        /// A copy of another participant.
        /// </summary>
        public Participant(IParticipant participant)
            : this(participant.DialedOutRemoteAddress, participant.ParticipantAddress, participant.DisplayName, participant.ContactReference, participant.IsFocus, participant.ParticipationState)
        {
            // The chained call already took the addresses, contact, name, focus and state.
            // CopyFrom adds SelectedPhoneType, StartTime, ExitedTime,
            // IsInstantMessageSessionActive and ImageUri. Its setters raise PropertyChanged only
            // for values that differ, and nothing is published while SessionProxy is null.
            // AacParticipantId, the moderator flags and the media flags are not copied.
            this.CopyFrom(participant);
        }

        #endregion

        #region Events

        /// <summary>
        /// Starts with an empty delegate, so OnPropertyChanged can invoke it without a null check
        /// even when no one has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #endregion

        #region Properties

        /// <summary>
        /// The proxy of the session this participant belongs to; events are published with it.
        /// </summary>
        public IFlareSession SessionProxy { get; set; }

        public IContact ContactReference { get; set; }

        public Uri ImageUri
        {
            get { return this.imageUri; }
            set
            {
                // Uri overloads != to compare by value, so assigning an equal URI held in a new
                // Uri instance raises nothing.
                if (this.imageUri != value)
                {
                    this.imageUri = value;
                    this.OnPropertyChanged("ImageUri", ParticipantPropertyEventType.ImageUri, value);
                }
            }
        }

        public string DisplayName
        {
            get { return this.displayName; }
            set
            {
                // Ordinal comparison: a change of letter case alone counts as a change and is
                // raised and published.
                if (this.displayName != value)
                {
                    this.displayName = value;
                    this.OnPropertyChanged("DisplayName", ParticipantPropertyEventType.DisplayName, value);
                }
            }
        }

        public ParticipationState ParticipationState
        {
            get { return this.participationState; }
            set
            {
                if (this.participationState != value)
                {
                    this.participationState = value;
                    this.OnPropertyChanged("ParticipationState", ParticipantPropertyEventType.ParticipationState, value);
                }
            }
        }

        /// <summary>
        /// Update only ever sets this to true. Clearing it is left to callers of the setter or to
        /// CopyFrom.
        /// </summary>
        public bool IsFocus
        {
            get { return this.isFocus; }
            set
            {
                if (this.isFocus != value)
                {
                    this.isFocus = value;
                    this.OnPropertyChanged("IsFocus", ParticipantPropertyEventType.IsFocus, value);
                }
            }
        }

        public bool IsActiveTalker
        {
            get { return this.isActiveTalker; }
            set
            {
                if (this.isActiveTalker != value)
                {
                    this.isActiveTalker = value;
                    this.OnPropertyChanged("IsActiveTalker", ParticipantPropertyEventType.IsActiveTalker, value);
                }
            }
        }

        /// <summary>
        /// Raises only PropertyChanged. Unlike the other notifying properties, a change here is not
        /// published to the event aggregator, and BroadcastCurrentState does not resend it.
        /// </summary>
        public bool IsDropped
        {
            get { return this.isDropped; }
            set
            {
                if (this.isDropped != value)
                {
                    this.isDropped = value;
                    this.OnPropertyChanged("IsDropped");
                }
            }
        }

        /// <summary>
        /// What the engine knows the participant by: its bridge id once it is in a conference,
        /// else the address to dial.
        /// </summary>
        public string EngineParticipantId
        {
            // Example: with AacParticipantId empty and DialedOutRemoteAddress "sip:a@x", the
            // result is "sip:a@x". Once an id is assigned, the id wins.
            get { return !string.IsNullOrEmpty(this.AacParticipantId) ? this.AacParticipantId : this.DialedOutRemoteAddress; }
        }
        /// <summary>
        /// Recomputed on every read from ParticipantAddress. It is Guid.Empty when the engine
        /// address is empty or has no valid ccid.
        /// </summary>
        public Guid Ccid { get { return ExtractCcidFromAddress(this.ParticipantAddress); } }
        public ContactAddressSubtype SelectedPhoneType { get; set; }
        public string DialedOutRemoteAddress { get; set; }
        public string ParticipantAddress { get; set; }
        /// <summary>
        /// Empty until assigned from outside. While it is empty, EngineParticipantId falls back to
        /// the dialled address and AacParticipantIdEquals never matches.
        /// </summary>
        public string AacParticipantId { get; set; }
        public string Rgslid { get { return ExtractRgslidFromParticipantId(this.ParticipantAddress); } }
        /// <summary>
        /// Virtual, so a subclass can report an audio path on other grounds. Here it equals
        /// IsConnected.
        /// </summary>
        public virtual bool HasAudioPath { get { return this.IsConnected; } }
        public bool HasJoinedWebConference { get; set; }
        public bool IsModerator { get; set; }
        public bool IsPresenter { get; set; }
        public bool IsParticipantAudioMuted { get; set; }
        public bool ParticipantHasVideo { get; set; }
        public bool IsParticipantVideoMuted { get; set; }
        public uint EngineParticipantVideoId { get; set; }
        public uint EngineParticipantAudioId { get; set; }
        public bool IsLocalUser { get; set; }
        /// <summary>
        /// Holds default(DateTime) until something sets it. CopyFrom carries it over.
        /// </summary>
        public DateTime ExitedTime { get; set; }
        public DateTime StartTime { get; set; }
        public bool IsParticipantSelfMuted { get; set; }
        public bool IsParticipantOnHold { get; set; }
        public bool IsTalking { get; set; }
        public bool IsInstantMessageSessionActive { get; set; }

        /// <summary>
        /// The participant's address as dialled or reported by the engine.
        /// </summary>
        public string Uri
        {
            // Prefers the dialled address, the opposite order to UriHandle, and keeps the address
            // parameters.
            get { return string.IsNullOrEmpty(this.DialedOutRemoteAddress) ? this.ParticipantAddress : this.DialedOutRemoteAddress; }
        }

        /// <summary>
        /// Ties the participant to the carousel node it was created from; Guid.Empty when none.
        /// </summary>
        public Guid CorrelationId { get; set; }

        /// <summary>
        /// The address the engine reported, else the one dialled, without its parameters.
        /// </summary>
        public string UriHandle
        {
            get
            {
                // Engine address first, dialled address second. A null address becomes empty so
                // that Regex.Replace, which throws on null input, is not reached with null.
                string address = string.IsNullOrEmpty(this.ParticipantAddress) ? this.DialedOutRemoteAddress : this.ParticipantAddress;
                return AggregatedContactsServiceConstants.EndpointUriFilterRegex.Replace(address ?? string.Empty, string.Empty).Trim();
            }
        }

        public bool IsConnected
        {
            get { return this.ParticipationState == ParticipationState.Connected; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The rgslid parameter of an address ("...;rgslid=ID;..."), or an empty string.
        /// </summary>
        public static string ExtractRgslidFromParticipantId(string participantAddress)
        {
            // The rgslid value is recomputed from the given address on each call and is never
            // cached.
            return ExtractParameter(participantAddress, SessionServiceConstants.Rgslid);
        }

        /// <summary>
        /// The ccid parameter of an address, or Guid.Empty when there is none or it is no GUID.
        /// </summary>
        public static Guid ExtractCcidFromAddress(string participantAddress)
        {
            Guid ccid;
            // TryParse makes a malformed or missing value yield Guid.Empty instead of throwing.
            return Guid.TryParse(ExtractParameter(participantAddress, SessionServiceConstants.Ccid), out ccid) ? ccid : Guid.Empty;
        }

        public bool EndsWithUriEquals(string uri)
        {
            // Tests the given URI against this participant's parameter-free UriHandle through
            // SipUriUtil. A null or empty argument is never a match.
            return !string.IsNullOrEmpty(uri) && SipUriUtil.DoesEndWith(uri, this.UriHandle);
        }

        public bool EndsWithUriEquals(IParticipant participantToCompare)
        {
            // Uses the other participant's UriHandle, which already has its parameters stripped. A
            // null participant gives false.
            return participantToCompare != null && this.EndsWithUriEquals(participantToCompare.UriHandle);
        }

        public bool EndsWithConferenceParticipantUriEquals(IParticipant participantToCompare)
        {
            // Applies exactly the same test as EndsWithUriEquals; conference participants get no
            // separate rule.
            return this.EndsWithUriEquals(participantToCompare);
        }

        public bool UriEquals(string uri)
        {
            // Strips the argument with the same regex that builds UriHandle, then requires a
            // whole, case-insensitive match rather than a suffix match.
            return !string.IsNullOrEmpty(uri)
                && string.Equals(AggregatedContactsServiceConstants.EndpointUriFilterRegex.Replace(uri, string.Empty).Trim(), this.UriHandle, StringComparison.OrdinalIgnoreCase);
        }

        public bool AacParticipantIdEquals(string aacParticipantId)
        {
            // Ordinal equality. A null or empty argument is false even when AacParticipantId is
            // also empty, so two participants without ids never match.
            return !string.IsNullOrEmpty(aacParticipantId) && aacParticipantId == this.AacParticipantId;
        }

        /// <summary>
        /// Tries the keys from most to least specific. Example: an address carrying the same rgslid
        /// as ParticipantAddress returns true at once. If the rgslid differs or is absent, an equal
        /// non-empty ccid matches. Otherwise the raw address goes to the suffix test. A differing
        /// rgslid does not by itself rule out a match.
        /// </summary>
        public bool DoesAddressBelongToThisParticipant(string participantAddress)
        {
            if (string.IsNullOrEmpty(participantAddress))
            {
                return false;
            }

            string rgslid = ExtractRgslidFromParticipantId(participantAddress);
            // The length check stops two addresses that both lack rgslid from matching on a pair
            // of empty strings.
            if (rgslid.Length > 0 && rgslid == this.Rgslid)
            {
                return true;
            }

            Guid ccid = ExtractCcidFromAddress(participantAddress);
            // Likewise, Guid.Empty on both sides means "no ccid" and must not count as a match.
            if (ccid != Guid.Empty && ccid == this.Ccid)
            {
                return true;
            }

            return this.EndsWithUriEquals(participantAddress);
        }

        public void UpdateParticipantName(IContact contact, string sipHandle)
        {
            this.ContactReference = contact;
            // Goes through the DisplayName setter, so a different name is raised and published.
            // The contact reference is replaced even when the new contact is null.
            this.DisplayName = contact != null && !string.IsNullOrEmpty(contact.DisplayName) ? contact.DisplayName : sipHandle;
        }

        public void UpdateDefaultPhone(ContactAddressSubtype addressSubType, string dialedOutRemoteAddress)
        {
            this.SelectedPhoneType = addressSubType;
            // Neither property notifies. This changes Uri, and UriHandle as well when
            // ParticipantAddress is empty, without raising anything.
            this.DialedOutRemoteAddress = dialedOutRemoteAddress;
        }

        public void Update(string participantAddress, string remoteUserName, Property[] sessionPropertyList)
        {
            // An empty address leaves the known one in place, so a sparse update cannot erase it.
            // The address change does not appear in the returned list.
            if (!string.IsNullOrEmpty(participantAddress))
            {
                this.ParticipantAddress = participantAddress;
            }

            this.Update(remoteUserName, sessionPropertyList);
        }

        /// <summary>
        /// Takes the remote user name and the isfocus property of a session update (a participant
        /// that is the focus stays so); returns the properties that changed.
        /// </summary>
        public IList<ParticipantProperties> Update(string remoteUserName, Property[] sessionPropertyList)
        {
            var modified = new List<ParticipantProperties>();

            // Whitespace-only names are ignored. The ordinal test here decides whether DisplayName
            // is listed; the setter repeats it before raising.
            if (!string.IsNullOrWhiteSpace(remoteUserName) && remoteUserName != this.DisplayName)
            {
                this.DisplayName = remoteUserName;
                modified.Add(ParticipantProperties.DisplayName);
            }

            // Skipped once the participant is the focus, so focus is only ever switched on here,
            // never off, and IsFocus is listed at most once.
            if (sessionPropertyList != null && !this.IsFocus)
            {
                foreach (Property property in sessionPropertyList)
                {
                    // Null entries are skipped, and only the name is checked.
                    if (property != null && property.name == IsFocusPropertyName)
                    {
                        this.IsFocus = true;
                        modified.Add(ParticipantProperties.IsFocus);
                        // Stops at the first match, since further isfocus entries could change
                        // nothing.
                        break;
                    }
                }
            }

            // An empty list means nothing changed. When both changed, DisplayName comes before
            // IsFocus.
            return modified;
        }

        /// <summary>
        /// Plain properties are copied first and the notifying setters last. Listeners to
        /// DisplayName, ImageUri, IsFocus or ParticipationState therefore already see the copied
        /// addresses and contact. AacParticipantId, IsActiveTalker, IsDropped and the media and
        /// moderator flags are not copied.
        /// </summary>
        public void CopyFrom(IParticipant conferenceParticipant)
        {
            this.DialedOutRemoteAddress = conferenceParticipant.DialedOutRemoteAddress;
            this.ParticipantAddress = conferenceParticipant.ParticipantAddress;
            this.ContactReference = conferenceParticipant.ContactReference;
            this.SelectedPhoneType = conferenceParticipant.SelectedPhoneType;
            this.StartTime = conferenceParticipant.StartTime;
            this.ExitedTime = conferenceParticipant.ExitedTime;
            this.IsInstantMessageSessionActive = conferenceParticipant.IsInstantMessageSessionActive;
            this.DisplayName = conferenceParticipant.DisplayName;
            this.ImageUri = conferenceParticipant.ImageUri;
            this.IsFocus = conferenceParticipant.IsFocus;
            this.ParticipationState = conferenceParticipant.ParticipationState;
        }

        /// <summary>
        /// Re-sends the shown properties so that a newly attached listener can catch up.
        /// </summary>
        public void BroadcastCurrentState()
        {
            // Publishes each value whether or not it changed, and only to the event aggregator,
            // not to PropertyChanged. Nothing is sent while SessionProxy is null.
            this.PublishPropertyChange(ParticipantPropertyEventType.DisplayName, this.DisplayName);
            this.PublishPropertyChange(ParticipantPropertyEventType.ImageUri, this.ImageUri);
            this.PublishPropertyChange(ParticipantPropertyEventType.ParticipationState, this.ParticipationState);
            this.PublishPropertyChange(ParticipantPropertyEventType.IsFocus, this.IsFocus);
            this.PublishPropertyChange(ParticipantPropertyEventType.IsActiveTalker, this.IsActiveTalker);
        }

        public override string ToString()
        {
            return string.Format("Participant DisplayName={0}, ParticipantAddress={1}, DialedOutRemoteAddress={2}, ParticipationState={3}",
                this.DisplayName, this.ParticipantAddress, this.DialedOutRemoteAddress, this.ParticipationState);
        }

        #endregion

        #region Helpers

        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// PropertyChanged is raised before the aggregator event, so direct listeners run first.
        /// </summary>
        private void OnPropertyChanged(string propertyName, ParticipantPropertyEventType type, object value)
        {
            this.OnPropertyChanged(propertyName);
            this.PublishPropertyChange(type, value);
        }

        protected void PublishPropertyChange(ParticipantPropertyEventType type, object value)
        {
            // A participant not yet attached to a session raises only PropertyChanged, and its
            // changes are not published.
            if (this.SessionProxy != null)
            {
                this.eventAggregator.GetEvent<ParticipantPropertyChangeEvent>().Publish(
                    new ParticipantPropertyChangeInfo(this.SessionProxy, this, type, value));
            }
        }

        /// <summary>
        /// Finds the first case-insensitive occurrence of the parameter text anywhere in the
        /// address. It returns what follows, up to the next ';', '&gt;', '&amp;' or '?', trimmed.
        /// Example: parameter "ccid=" in "&lt;sip:a@x;ccid=ABC&gt;" gives "ABC". With no
        /// terminator, the rest of the string is returned; with no occurrence, "" is returned.
        /// </summary>
        private static string ExtractParameter(string address, string parameter)
        {
            if (string.IsNullOrEmpty(address))
            {
                return string.Empty;
            }

            int start = address.IndexOf(parameter, StringComparison.OrdinalIgnoreCase);
            if (start < 0)
            {
                return string.Empty;
            }

            start += parameter.Length;
            int end = address.IndexOfAny(new[] { ';', '>', '&', '?' }, start);
            return (end < 0 ? address.Substring(start) : address.Substring(start, end - start)).Trim();
        }

        #endregion
    }
}
