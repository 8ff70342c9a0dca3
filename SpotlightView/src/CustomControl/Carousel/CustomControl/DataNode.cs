using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using Flare.AggregatedContactsService.Constants;
using Flare.AggregatedContactsService.Enums;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using Flare.Framework.Utility;
using SpotlightView.CustomControl.Carousel.Interfaces;
using SpotlightView.Constants;
using CommonViews.Localization;

namespace SpotlightView.CustomControl.Carousel.CustomControl
{
    /// <summary>
    /// Holds one call participant for the carousel and mirrors most changes into PrimaryViewModel
    /// when one is attached. Attaching a view model pushes nothing by itself; values set earlier
    /// reach it only when they are set again. IsConnecting, IsManagedByLocalModerator, IsFocused,
    /// Uri, EmailAddress and InstantMessageAddress are kept on this node only.
    /// </summary>
    public class DataNode : IDataNode
    {
        /// <summary>
        /// Is this node managed by the local moderator (This value should only be set on conference promotion)
        /// </summary>
        private bool isManagedByLocalModerator;

        /// <summary>
        /// The contact associated with this node
        /// </summary>
        /// <value>The contact.</value>
        private IContact contact;

        /// <summary>
        /// The participant associated with this node.
        /// </summary>
        private IParticipant participant;

        /// <summary>
        /// The correlationId for this node. Used in moderator case
        /// </summary>
        /// <value>The CorrelationId</value>
        private Guid correlationId;

        /// <summary>
        /// The engine participant id for this node. Used in moderator case
        /// </summary>
        /// <value>The engine participant id for this node.</value>
        private string engineParticipantId;

        /// <summary>
        /// Gets or sets the uri.
        /// </summary>
        /// <value>The uri.</value>
        private string uri;

        /// <summary>
        /// The type of phone number uri is affiliated with.
        /// </summary>
        private ContactAddressSubtype selectedPhoneType;

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        /// <value>The email address.</value>
        private string emailAddress;

        /// <summary>
        /// Gets or sets the instant message address.
        /// </summary>
        private string instantMessageAddress;

        /// <summary>
        /// Gets or sets the content image.
        /// </summary>
        /// <value>The content image.</value>
        private Uri imageUri;

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>The first name.</value>
        private string firstName;

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        private string lastName;

        /// <summary>
        /// Is this control selected
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// Is this participant the conference moderator.
        /// </summary>
        private bool isModerator;

        /// <summary>
        /// Is this participant the conference presenter.
        /// </summary>
        private bool isPresenter;

        /// <summary>
        /// Is this participant on hold.
        /// </summary>
        private bool isOnHold;

        /// <summary>
        /// Is this conference participant muted.
        /// </summary>
        private bool isMuted;

        /// <summary>
        /// Is this participant the active talker.
        /// </summary>
        private bool isActiveTalker;

        /// <summary>
        /// Is the participant in the connecting state.
        /// </summary>
        private bool isConnecting;

        /// <summary>
        /// Is this participant in the connected state.
        /// </summary>
        private bool isPhoneSessionActive;

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DataNode"/> is in
        /// a video session.
        /// </summary>
        private bool isVideoSessionActive;

        /// <summary>
        /// Gets or sets a value indicating whether the participant has joined WCS.
        /// </summary>
        /// <value>
        ///     true if the participant has joined WCS, false otherwise.
        /// </value>
        /// <remarks>
        ///     This is used when you are in a WCS escalated call.
        /// </remarks>
        private bool hasJoinedWebCollaboration;

        /// <summary>
        /// The current participation state.
        /// </summary>
        private ParticipationState participationState;

        private string _contactGuid;

        private CarouselParticipantModel _viewModel;

        private bool isFocused;

        /// <summary>
        /// Creates a new instance of DataNode.
        /// </summary>
        public DataNode()
        {
            Init();
        }

        /// <summary>
        /// Create an instance of DataNode based on another node.
        /// </summary>
        /// <param name="node">The node.</param>
        public DataNode(DataNode node)
        {
            // Copies identity fields only. Call state starts over as Idle with every flag false
            // and no view model attached, so none of these assignments reaches a view model.
            Contact = node.Contact;
            EngineParticipantId = node.EngineParticipantId;
            ParticipationState = ParticipationState.Idle;
            Uri = node.Uri;
            // Copied after Contact so it replaces the phone type that the Contact assignment
            // derived.
            SelectedPhoneType = node.SelectedPhoneType;
            EmailAddress = node.EmailAddress;
            InstantMessageAddress = node.InstantMessageAddress;
            ImageUri = node.ImageUri;
            FirstName = node.FirstName;
            LastName = node.LastName;
            CorrelationId = node.CorrelationId;
            IsManagedByLocalModerator = node.IsManagedByLocalModerator;
            IsSelected = false;
            IsModerator = false;
            IsMuted = false;
            IsActiveTalker = false;
            IsOnHold = false;
            IsConnecting = false;
            IsPhoneSessionActive = false;
            IsVideoSessionActive = false;
            HasJoinedWebCollaboration = false;
            IsFocused = false;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Init()
        {
            // String fields start empty rather than null. UriHandle passes Uri to Regex.Replace,
            // which does not accept null.
            IsSelected = false;
            Uri = string.Empty;
            EmailAddress = string.Empty;
            FirstName = string.Empty;
            LastName = string.Empty;
            InstantMessageAddress = string.Empty;
            EngineParticipantId = string.Empty;
        }

        /// <summary>
        /// Gets or sets the contact.
        /// </summary>
        /// <value>The contact.</value>
        public IContact Contact
        {
            get
            {
                return contact;
            }

            set
            {
                // OriginalContactGuid is taken only from the first non-null contact, and later
                // replacements leave it unchanged.
                if (contact == null && value != null)
                {
                    OriginalContactGuid = value.ContactGuid;
                }

                // Null is ignored and the same instance is not re-applied, so email and phone type
                // are derived only when the contact actually changes.
                if (value != null && contact != value)
                {
                    contact = value;
                    // A contact without an email address leaves the previous EmailAddress in
                    // place.
                    if (contact.HasEmailAddress)
                    {
                        EmailAddress = contact.DefaultEmailAddress;
                    }

                    // Derives the phone type by matching against the current Uri, so Uri has to be
                    // set before Contact.
                    SetSelectedPhoneTypeForContact(contact);
                }
            }
        }

        /// <summary>
        /// Gets or sets the participant.
        /// </summary>
        /// <value>The participant.</value>
        public IParticipant Participant
        {
            get
            {
                return participant;
            }

            set
            {
                // Null is ignored. Uri is assigned before Contact so the phone type derived by the
                // Contact setter matches this participant's address.
                if (participant != value && value != null)
                {
                    participant = value;
                    Uri = participant.Uri;
                    // When ContactReference is null or the same instance, the existing contact
                    // stays.
                    Contact = participant.ContactReference;
                }
            }
        }

        /// <summary>
        /// Guid of the first contact ever assigned, as set by the Contact setter.
        /// </summary>
        public string OriginalContactGuid
        {
            get => _contactGuid;
            set => _contactGuid = value;
        }

        /// <summary>
        /// Gets or sets the CorrelationId for this node.
        /// </summary>
        /// <value>The CorrelationId</value>
        public Guid CorrelationId
        {
            get
            {
                return correlationId;
            }

            set
            {
                correlationId = value;
            }
        }

        /// <summary>
        /// Gets or sets the engine participant id.
        /// </summary>
        /// <value>The engine participant id.</value>
        public string EngineParticipantId
        {
            get
            {
                return engineParticipantId;
            }

            set
            {
                engineParticipantId = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the uri.
        /// </summary>
        /// <value>The uri.</value>
        public string Uri
        {
            get
            {
                return uri;
            }

            set
            {
                // Null is stored as empty. UriHandle, Equals and SetSelectedPhoneTypeForContact
                // read this value directly.
                uri = value ?? string.Empty;
            }
        }

        public string UriHandle
        {
            get
            {
                // Removes every part of Uri that the shared endpoint filter regex matches and
                // trims the rest. An empty Uri gives an empty handle.
                return AggregatedContactsServiceConstants.EndpointUriHandleFilterRegex
                                                         .Replace(Uri, string.Empty)
                                                         .Trim();
            }
        }

        /// <summary>
        /// Gets or sets the type of phone number uri is affiliated with.
        /// </summary>
        public ContactAddressSubtype SelectedPhoneType
        {
            get
            {
                return selectedPhoneType;
            }
            set
            {
                // The value is always stored, but it reaches the view model only when one is
                // attached.
                selectedPhoneType = value;

                if (PrimaryViewModel != null)
                {
                    switch (value)
                    {
                        // For Origin the view model shows the raw Uri instead of a type name, so
                        // Uri should already hold the final address when this is set.
                        case ContactAddressSubtype.Origin:
                            {
                                PrimaryViewModel.SelectedPhoneType = Uri;
                                break;
                            }
                        default:
                            {
                                PrimaryViewModel.SelectedPhoneType = value.GetLocalizedStringValueFromEnum();
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        /// <value>The email address.</value>
        public string EmailAddress
        {
            get
            {
                return emailAddress;
            }

            set
            {
                emailAddress = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the instant message address.
        /// </summary>
        public string InstantMessageAddress
        {
            get
            {
                return instantMessageAddress;
            }

            set
            {
                instantMessageAddress = value ?? string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the content image.
        /// </summary>
        /// <value>The content image.</value>
        public Uri ImageUri
        {
            get
            {
                return imageUri;
            }

            set
            {
                // Null falls back to the default participant image, so ImageUri is never null
                // after any assignment.
                imageUri = value ?? new Uri(SpotlightViewConstants.DefaultParticipantImageUri, UriKind.Absolute);

                if (PrimaryViewModel != null)
                {
                    PrimaryViewModel.ImageUri = imageUri;
                }
            }
        }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>The first name.</value>
        public string FirstName
        {
            get
            {
                return firstName;
            }

            set
            {
                firstName = value ?? string.Empty;

                if (PrimaryViewModel != null)
                {
                    PrimaryViewModel.FirstName = firstName;
                }
            }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        public string LastName
        {
            get
            {
                return lastName;
            }

            set
            {
                lastName = value ?? string.Empty;

                if (PrimaryViewModel != null)
                {
                    PrimaryViewModel.LastName = lastName;
                }
            }
        }

        public CarouselParticipantModel PrimaryViewModel
        {
            get => _viewModel;
             set => _viewModel = value;
        }

        public bool IsViewEnabled
        {
            get
            {
                // Without a view model the view counts as disabled, and assignments are dropped.
                return PrimaryViewModel != null ? PrimaryViewModel.ShouldEnableCarouselParticipant : false;
            }
            set
            {
                if (PrimaryViewModel != null)
                {
                    PrimaryViewModel.ShouldEnableCarouselParticipant = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the current participation state.
        /// </summary>
        /// <value>The participation state.</value>
        public ParticipationState ParticipationState
        {
            get
            {
                return participationState;
            }

            set
            {
                // Reacts only to a real change. Assigning the current state again does not reset
                // the flags below.
                if (participationState != value)
                {
                    participationState = value;

                    if (PrimaryViewModel != null)
                    {
                        // The view model gets the new state before the flags below are pushed.
                        PrimaryViewModel.ConferenceParticipantParticipationState = value;
                    }
    
                    // States not listed here leave all flags as they were.
                    switch (participationState)
                    {
                        case ParticipationState.PendingActive:
                            {
                                // IsConnecting stays local, and the view model learns of
                                // connecting only through the state pushed above.
                                IsConnecting = true;
                                IsPhoneSessionActive = false;
                                IsVideoSessionActive = false;
                                break;
                            }
                        // Active and PendingInactive leave IsVideoSessionActive as it was; only
                        // the other listed states clear it.
                        case ParticipationState.Active:
                            {
                                IsConnecting = false;
                                IsPhoneSessionActive = true;
                                break;
                            }
                        case ParticipationState.PendingInactive:
                            {
                                IsConnecting = false;
                                IsPhoneSessionActive = false;
                                break;
                            }
                        case ParticipationState.Inactive:
                        case ParticipationState.Idle:
                        case ParticipationState.InactiveNoResponse:
                            {
                                IsConnecting = false;
                                IsPhoneSessionActive = false;
                                IsVideoSessionActive = false;
                                break;
                            }
                        case ParticipationState.Dial:
                            {
                                // Dial drops the engine participant id. An id assigned just before
                                // a change to Dial is lost.
                                EngineParticipantId = string.Empty;

                                IsConnecting = false;
                                IsPhoneSessionActive = false;
                                IsVideoSessionActive = false;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Is this node managed by the local moderator (This value should only be set on conference promotion)
        /// </summary>
        public bool IsManagedByLocalModerator
        {
            get
            {
                return isManagedByLocalModerator;
            }

            set
            {
                // Not pushed to the view model; the flag lives only on this node.
                if (isManagedByLocalModerator != value)
                {
                    isManagedByLocalModerator = value;

                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }

            set
            {
                isSelected = value;

                if (PrimaryViewModel != null)
                {
                    PrimaryViewModel.IsSelected = value;
                }

            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is moderator.
        /// </summary>
        /// <value><c>true</c> if this instance is moderator; otherwise, <c>false</c>.</value>
        public bool IsModerator
        {
            get
            {
                return isModerator;
            }

            set
            {
                // Moderator and presenter push only on change, while muted, talker, hold, phone,
                // video and web collaboration push on every assignment.
                if (isModerator != value)
                {
                    isModerator = value;

                    if (PrimaryViewModel != null)
                    {
                        PrimaryViewModel.IsModerator = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is presenter.
        /// </summary>
        /// <value><c>true</c> if this instance is presenter; otherwise, <c>false</c>.</value>
        public bool IsPresenter
        {
            get
            {
                return isPresenter;
            }

            set
            {
                if (isPresenter != value)
                {
                    isPresenter = value;

                    if (PrimaryViewModel != null)
                    {
                        PrimaryViewModel.IsPresenter = value;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is muted.
        /// </summary>
        /// <value><c>true</c> if this instance is muted; otherwise, <c>false</c>.</value>
        public bool IsMuted
        {
            get
            {
                return isMuted;
            }

            set
            {
                isMuted = value;

                if (PrimaryViewModel != null)
                {
                    PrimaryViewModel.IsMuted = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is the active talker.
        /// </summary>
        /// <value><c>true</c> if this instance is active talker; otherwise, <c>false</c>.</value>
        public bool IsActiveTalker
        {
            get
            {
                return isActiveTalker;
            }

            set
            {
                isActiveTalker = value;

                if (PrimaryViewModel != null)
                {
                    PrimaryViewModel.IsActiveTalker = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is on hold.
        /// </summary>
        /// <value><c>true</c> if this instance is on hold; otherwise, <c>false</c>.</value>
        public bool IsOnHold
        {
            get
            {
                return isOnHold;
            }

            set
            {
                isOnHold = value;

                if (PrimaryViewModel != null)
                {
                    PrimaryViewModel.IsOnHold = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in the connecting state.
        /// </summary>
        public bool IsConnecting
        {
            get
            {
                return isConnecting;
            }

            set
            {
                isConnecting = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is phone session active.
        /// </summary>
        /// <value><c>true</c> if this instance is phone session active; otherwise, <c>false</c>.</value>
        public bool IsPhoneSessionActive
        {
            get
            {
                return isPhoneSessionActive;
            }

            set
            {
                isPhoneSessionActive = value;

                if (PrimaryViewModel != null)
                {
                    PrimaryViewModel.IsPhoneSessionActive = isPhoneSessionActive;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="DataNode"/> is in a video
        /// session.
        /// </summary>
        public bool IsVideoSessionActive
        {
            get
            {
                return isVideoSessionActive;
            }
            set
            {
                isVideoSessionActive = value;

                if (PrimaryViewModel != null)
                {
                    PrimaryViewModel.IsVideoSessionActive = isVideoSessionActive;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the participant has joined WCS.
        /// </summary>
        /// <value>
        ///     true if the participant has joined WCS, false otherwise.
        /// </value>
        /// <remarks>
        ///     This is used when you are in a WCS escalated call.
        /// </remarks>
        public bool HasJoinedWebCollaboration
        {
            get { return hasJoinedWebCollaboration; }
            set
            {
                hasJoinedWebCollaboration = value;

                if (PrimaryViewModel != null)
                {
                    PrimaryViewModel.HasJoinedWebCollaboration = value;
                }
            }
        }

        public bool IsFocused
        {
            get => isFocused;
            set => isFocused = value;
        }

        /// <summary>
        /// Updates the specified node information.
        /// </summary>
        /// <param name="updatedNode">The node.</param>
        public void Update(IDataNode updatedNode)
        {
            //We're reusing existing contact for unchanged participants, and it might even have our conference node.
            //The contact update has to happen outside of this method
            if (updatedNode.Participant != null)
            {
                // Adopts the update's contact only when this node has none. The Participant
                // assignment below can still replace it with the participant's ContactReference.
                if (Contact == null)
                {
                    Contact = updatedNode.Contact;
                }

                // Also copies the participant's Uri and contact reference when the instance
                // changes. CorrelationId, ImageUri and IsManagedByLocalModerator are not taken
                // from the update.
                Participant = updatedNode.Participant;

                // Blank values in the update never clear what this node already has. The same
                // holds for email, IM address and engine id below.
                if(!string.IsNullOrWhiteSpace(updatedNode.Uri))
                {
                    Uri = updatedNode.Uri;
                    // Set after Uri so that an Origin type shows the new address in the view
                    // model.
                    SelectedPhoneType = updatedNode.SelectedPhoneType;
                }
                
                if(!string.IsNullOrWhiteSpace(updatedNode.EmailAddress))
                {
                    EmailAddress = updatedNode.EmailAddress;
                }

                if (!string.IsNullOrWhiteSpace(updatedNode.InstantMessageAddress))
                {
                    InstantMessageAddress = updatedNode.InstantMessageAddress;
                }

                // Falls back to the participant's display name only when the contact has neither
                // first nor last name. The whole name goes into FirstName.
                if (Contact != null &&
                    string.IsNullOrWhiteSpace(Contact.ContactFirstName) &&
                    string.IsNullOrWhiteSpace(Contact.ContactLastName) &&
                    updatedNode.Participant != null &&
                    !string.IsNullOrWhiteSpace(updatedNode.Participant.DisplayName))
                {
                    FirstName = updatedNode.Participant.DisplayName;
                    LastName = string.Empty;
                }

                if (!string.IsNullOrWhiteSpace(updatedNode.EngineParticipantId))
                {
                    EngineParticipantId = updatedNode.EngineParticipantId;
                }

                // State is applied before the explicit flags, so the phone and video values from
                // the update override those the state switch derived. A change to Dial clears the
                // engine id set just above.
                ParticipationState = updatedNode.ParticipationState;
                IsModerator = updatedNode.IsModerator;
                IsPresenter = updatedNode.IsPresenter;
                IsMuted = updatedNode.IsMuted;
                IsActiveTalker = updatedNode.IsActiveTalker;
                IsOnHold = updatedNode.IsOnHold;
                IsPhoneSessionActive = updatedNode.IsPhoneSessionActive;
                IsVideoSessionActive = updatedNode.IsVideoSessionActive;
                HasJoinedWebCollaboration = updatedNode.HasJoinedWebCollaboration;
                IsFocused = updatedNode.IsFocused;
            }
        }

        /// <summary>
        /// Updates the specified participant.
        /// </summary>
        /// <param name="participant">The participant.</param>
        public void Update(IParticipant participant)
        {
            if (participant == null)
            {
                return;
            }

            //We're reusing existing contact for unchanged participants, and it might even have our conference node.
            //The contact update has to happen outside of this method
            if (Contact == null && participant.ContactReference != null)
            {
                Contact = participant.ContactReference;
            }

            // Replaces Uri and, when ContactReference is non-null and differs, the contact too.
            Participant = participant;

            CorrelationId = participant.CorrelationId;

            // A null participant image becomes the default image.
            ImageUri = participant.ImageUri;

            // Participant is the non-null argument at this point.
            if (Contact != null &&
                string.IsNullOrWhiteSpace(Contact.ContactFirstName) && 
                string.IsNullOrWhiteSpace(Contact.ContactLastName) && 
                !string.IsNullOrWhiteSpace(Participant.DisplayName))
            {
                FirstName = Participant.DisplayName;
                LastName = string.Empty;
            }

            // Only conference participants carry state and flags; for any other participant those
            // stay as they were. IsPresenter is not taken here, and phone and video activity
            // change only through ParticipationState.
            if (participant is IConferenceParticipant)
            {
                var conferenceParticipant = participant as IConferenceParticipant;

                if (!string.IsNullOrWhiteSpace(conferenceParticipant.NetworkId))
                {
                    EngineParticipantId = conferenceParticipant.NetworkId;
                }

                // A change to Dial clears the NetworkId assigned just above.
                ParticipationState = conferenceParticipant.ParticipationState;
                IsModerator = conferenceParticipant.IsModerator;
                IsMuted = conferenceParticipant.IsMuted;
                IsActiveTalker = conferenceParticipant.IsActiveTalker;
                IsOnHold = conferenceParticipant.IsOnHold;
                HasJoinedWebCollaboration = conferenceParticipant.HasJoinedWebConference;
            }

            // Focus is taken from every participant type.
            IsFocused = Participant.IsFocus;
        }

        /// <summary>
        /// This is a POC method and may be removed later.
        /// Temporary solution for updating the display name for CM Conferences ONLY. The SMContact
        /// in workstation is incapable of updating the display name after it is created. This is a
        /// problem when a new user joins a conference and is known in contacts locally. The engine
        /// cannot match against a wholly formed URI (which is what the scements follow) so when 
        /// this is the case, the contact ID returned is kept for each slot (ie. the display name
        /// is not updated and keeps the name on the first slot for every single slot). This method
        /// updates the participant display name when the participant names are update. Once a better
        /// method is known on how to effectively update the participant or how to clone effectively,
        /// this method will be removed along with callers.
        /// </summary>
        /// <param name="participant">The participant.</param>
        public void ForcedUpdateForCMConference(IParticipant participant)
        {
            if (participant == null)
            {
                return;
            }

            // The Participant setter already takes ContactReference when the instance changes. The
            // assignment below covers the same participant now referencing a different contact.
            Participant = participant;

            if (participant.ContactReference != null)
            {
                Contact = participant.ContactReference;
            }

            // Name and image are replaced only together and only for a non-blank display name,
            // overriding any contact names.
            if (!string.IsNullOrWhiteSpace(participant.DisplayName))
            {
                FirstName = participant.DisplayName;
                LastName = string.Empty;

                ImageUri = participant.ImageUri;
            }

            IsFocused = participant.IsFocus;
        }

        /// <summary>
        /// Update from contact related events
        /// </summary>
        /// <param name="contact">The contact.</param>
        public void Update(IContact contact)
        {
            // The contact must not be null. Null names become empty through the setters.
            FirstName = contact.ContactFirstName;
            LastName = contact.ContactLastName;
        }

        /// <summary>
        /// Determine if data node equals a string.
        /// </summary>
        /// <param name="uri">The uri.</param>
        /// <returns>'true' if they are equalivant, 'false' otherwise.</returns>
        public bool Equals(string uri)
        {
            // Because Uri is never null, an empty string matches a node whose Uri has not been
            // set.
            if (uri == null)
            {
                return false;
            }

            // Exact ordinal match. Any looser match is left to the participant's own Equals.
            if (Uri == uri)
            {
                return true;
            }

            if (Participant != null)
            {
                if (Participant.Equals(uri))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Determine if a data node equalse a participant.
        /// </summary>
        /// <param name="participant">The participant.</param>
        /// <returns>
        /// 'true' if they are eqivalent, 'false' otherwise.
        /// </returns>
        public bool Equals(IParticipant participant)
        {
            if (participant == null)
            {
                return false;
            }

            if (Participant != null)
            {
                // Reference equality first. Otherwise the participant's Uri is matched as in
                // Equals(string), which also consults this node's own participant.
                if (Participant == participant)
                {
                    return true;
                }
                else if (Equals(participant.Uri))
                {
                    return true;
                }
            }
            else
            {
                if (Equals(participant.Uri))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Resets all the properties back to default status.
        /// </summary>
        internal void ResetNodeProperties()
        {
            contact = null;
            participant = null;
            EmailAddress = string.Empty;
            InstantMessageAddress = string.Empty;
            FirstName = string.Empty;
            LastName = string.Empty;

            // The view model is reset and detached before the state and flags are cleared, so
            // those assignments stay on this node.
            if (PrimaryViewModel != null)
            {
                PrimaryViewModel.Reset();
                PrimaryViewModel = null;
            }

            ParticipationState = ParticipationState.Idle;

            // IsFocused is not cleared here. Phone, video and connecting flags are cleared only
            // through the move to Idle, which does nothing if the node is already Idle. Uri,
            // EngineParticipantId, CorrelationId and ImageUri keep their values.
            IsManagedByLocalModerator = false;
            IsSelected = false;
            IsModerator = false;
            IsPresenter = false;
            IsMuted = false;
            IsActiveTalker = false;
            IsOnHold = false;
            HasJoinedWebCollaboration = false;
        }

        /// <summary>
        /// Gets a clone of this Instance of DataNode.
        /// </summary>
        /// <returns></returns>
        public DataNode GetClone()
        {
            // The clone shares Contact, Participant and the same PrimaryViewModel instance, so its
            // assignments are pushed into this node's view model again. CorrelationId,
            // SelectedPhoneType and IsPresenter are not copied. The phone type is re-derived when
            // Contact is assigned while the clone's Uri is still empty, and OriginalContactGuid
            // comes from the current contact. ParticipationState precedes the phone and video
            // flags so the copied values win over those the state switch sets.
            return new DataNode
            {
                Contact = Contact,
                Participant = Participant,
                EngineParticipantId = EngineParticipantId,
                Uri = Uri,
                EmailAddress = EmailAddress,
                InstantMessageAddress = InstantMessageAddress,
                ImageUri = ImageUri,
                FirstName = FirstName,
                LastName = LastName,
                PrimaryViewModel = PrimaryViewModel,
                ParticipationState = ParticipationState,
                IsManagedByLocalModerator = IsManagedByLocalModerator,
                IsSelected = IsSelected,
                IsModerator = IsModerator,
                IsMuted = IsMuted,
                IsActiveTalker = IsActiveTalker,
                IsOnHold = IsOnHold,
                IsPhoneSessionActive = IsPhoneSessionActive,
                IsVideoSessionActive = IsVideoSessionActive,
                HasJoinedWebCollaboration = HasJoinedWebCollaboration,
                IsFocused = IsFocused
            };
        }

        /// <summary>
        /// ToString Implementation.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // base.ToString() gives the full type name with no separator before the first field,
            // as in "...CustomControl.DataNodeEngineParticipantId=7 Uri=...". Invariant culture
            // keeps the output the same on every locale.
            string dataNodeValue = base.ToString() +
                   string.Format(CultureInfo.InvariantCulture,
                                 "EngineParticipantId={0} Uri={1} Email={2} IM={3} FName={4} LName={5} " +
                                 "IsSelected={6} IsModerator={7} IsMuted={8} IsActiveTalker={9} IsOnHold={10} " +
                                 "IsPhoneSessionActive={11} IsVideoSessionActive={12} ConferenceParticipantParticipationState={13} " +
                                 "IsFocused={14} HasJoinedWebCollaboration={15}",
                                 EngineParticipantId,
                                 Uri,
                                 EmailAddress,
                                 InstantMessageAddress,
                                 FirstName,
                                 LastName,
                                 IsSelected,
                                 IsModerator,
                                 IsMuted,
                                 IsActiveTalker,
                                 IsOnHold,
                                 IsPhoneSessionActive,
                                 IsVideoSessionActive,
                                 ParticipationState,
                                 IsFocused,
                                 HasJoinedWebCollaboration
                                );

            return dataNodeValue;
        }

        /// <summary>
        /// A list of phone types are parsed by priority to make sure the correct type is displayed.
        /// Origin is always checked last due to Galdevia endpoint sessions working differently.
        /// </summary>
        /// <param name="contact">Owner of contact properties</param>
        private void SetSelectedPhoneTypeForContact(IContact contact)
        {
            var localizedType = ContactAddressSubtype.Unknown;

            // Exact comparison against Uri. Without an exact match the type is Origin, and
            // subtypes are not looked at. PhoneAddresses must not be null.
            bool hasMatchingAddress = contact.PhoneAddresses.ToList().Exists((IContactAddress contactAddress) => contactAddress.Address == Uri);

            if (!hasMatchingAddress)
            {
                localizedType = ContactAddressSubtype.Origin;
            }
            else
            {
                // Every address passing SipUriUtil.DoesEndWith overrides the previous choice, so
                // the last match in PhoneAddresses order wins.
                foreach (IContactAddress contactAddress in contact.PhoneAddresses)
                {
                    if (SipUriUtil.DoesEndWith(contactAddress.Address, Uri))
                    {
                        // Logs, in debug builds only, when a further match has the subtype already
                        // chosen. The result is unaffected.
                        if (localizedType == contactAddress.AddressSubtype)
                        {
                            System.Diagnostics.Debug.WriteLine("Multiple phone types match the number: {0} for contact: {1} => {2} and {3}, using {2}", Uri, contact.ContactId, localizedType.GetLocalizedStringValueFromEnum(), contactAddress.AddressSubtype.GetLocalizedStringValueFromEnum()); 
                        }
                        localizedType = contactAddress.AddressSubtype;
                    }
                }
            }

            // Goes through the setter, so the view model gets the type name, or the raw Uri for
            // Origin.
            SelectedPhoneType = localizedType;
        }
    }
}
