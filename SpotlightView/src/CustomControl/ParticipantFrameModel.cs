using System;
using System.Linq;
using System.Globalization;
using Framework.Base;
using SpotlightView.CustomControl.Enum;
using SpotlightView.Constants;
using SpotlightView.CustomControl.Carousel.CustomControl;
using Flare.ConfigurationService.Constants;

namespace SpotlightView.CustomControl
{
    /// <summary>
    /// View model for one participant card. Setting ParticipantCardMode, GroupConnectionState or
    /// ModeratorDataNode also rewrites the text blocks or indicator flags that depend on them, so
    /// the order of assignments matters.
    /// </summary>
    public class ParticipantFrameModel : ViewModelBase
    {
        #region - Private Variables -

        private SideSpotlightParticipantCardModes participantCardMode;
        private ParticipantFrameGroupConnectionState groupConnectionState;
        private DataNode moderatorDataNode;
        private string conferenceLabel;
        private string textBlock1;
        private string textBlock2;
        private string textBlock3;
        private Uri participantImgUri;
        private bool doShowParticipantFrame;
        private bool doShowConnectingStatus;
        private bool doShowModeratorIcon;
        private bool doShowUnknownStatusIcon;

        #endregion

        #region - Constructor -
        public ParticipantFrameModel()
        {
            // Fields are set directly so the constructor does not raise text notifications before
            // the mode setter below clears them.
            textBlock1 = string.Empty;
            textBlock2 = string.Empty;
            textBlock3 = string.Empty;
            ParticipantCardMode = SideSpotlightParticipantCardModes.NA;
            GroupConnectionState = ParticipantFrameGroupConnectionState.AllNotConnected;
            // Assigned to the field rather than the property, so TextBlock1 is not rewritten.
            conferenceLabel = string.Empty;
        }

        #endregion
        #region - ParticipantCardModel -
        /// <summary>
        /// Property for the Mode of Participnat Card.
        /// </summary>
        public SideSpotlightParticipantCardModes ParticipantCardMode
        {
            get
            {
                return participantCardMode;
            }

            set
            {
                participantCardMode = value;
                // The switch runs on every assignment, even when the mode is unchanged, so
                // assigning the same mode again refreshes the text blocks from the current names,
                // label and moderator.
                switch (participantCardMode)
                {
                    case SideSpotlightParticipantCardModes.TwoPartySetup:
                    case SideSpotlightParticipantCardModes.TwoPartyConnected:
                        // text for both the texblocks are populated based on the Display Name Order.
                        if (ContactParams.DisplayNameOrder.Equals("First, Last"))
                        {
                            // FirstName and LastName are read at this moment, so callers must set
                            // them before switching to a two-party mode.
                            TextBlock1 = FirstName;
                            TextBlock2 = LastName;
                        }
                        else
                        {
                            TextBlock1 = LastName;
                            TextBlock2 = FirstName;
                        }
                        TextBlock3 = string.Empty;
                        DoShowModeratorIcon = false;
                        break;

                    case SideSpotlightParticipantCardModes.MultiPartySetup:
                        // The card has a single textblock whige displaying the number of participants status.
                        // Image source is updated for multiplle participants.
                        // Two textblock are removed from the Card for this state.
                        ParticipantImgUri = SpotlightViewConstants.MultiPartyImageUri;
                        TextBlock1 = Properties.Resources.Label_SideSpotlightParticipantCard_MultipleParticipants;
                        TextBlock2 = string.Empty;
                        TextBlock3 = string.Empty;
                        DoShowModeratorIcon = false;
                        break;

                    case SideSpotlightParticipantCardModes.MultiPartyConnected:
                        //The conference label text is displayed. Mulitple participant image is displayed as profile.
                        // Third textblock displays the name of the Moderator in the conference.
                        ParticipantImgUri = SpotlightViewConstants.MultiPartyImageUri;
                        // Takes the label as it stands now. A later ConferenceLabel assignment
                        // writes TextBlock1 again on its own.
                        TextBlock1 = ConferenceLabel;
                        TextBlock2 = string.Empty;
                        TextBlock3 = ModeratorName;
                        DoShowModeratorIcon = true;
                        break;

                    case SideSpotlightParticipantCardModes.NA:
                        TextBlock1 = string.Empty;
                        TextBlock2 = string.Empty;
                        TextBlock3 = string.Empty;
                        DoShowModeratorIcon = false;
                        break;

                }
            }
        }

        /// <summary>
        /// A property to store the Group Connection state of the participants of the conference.
        /// </summary>
        public ParticipantFrameGroupConnectionState GroupConnectionState
        {
            get
            {
                return groupConnectionState;
            }
            set
            {
                // Flags are recomputed only on a real change, so assigning the current state does
                // nothing.
                if (groupConnectionState != value)
                {
                    groupConnectionState = value;
                    NotifyOfPropertyChanged(() => GroupConnectionState);

                    // At most one of the connecting indicator and the unknown-status icon is on
                    // for any state.
                    switch (groupConnectionState)
                    {
                        case ParticipantFrameGroupConnectionState.AtLeastOneFailed:
                        case ParticipantFrameGroupConnectionState.EmptyConference:
                            DoShowConnectingStatus = false;
                            DoShowUnknownStatusIcon = true;
                            break;
                        case ParticipantFrameGroupConnectionState.AtLeastOneConnected:
                        case ParticipantFrameGroupConnectionState.AllNotConnected:
                            DoShowConnectingStatus = false;
                            DoShowUnknownStatusIcon = false;
                            break;
                        case ParticipantFrameGroupConnectionState.AtLeastOneConnecting:
                            DoShowConnectingStatus = true;
                            DoShowUnknownStatusIcon = false;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Property to store the Moderator Data Node Detail.
        /// Setter function for the property initialises the full name of the moderator.
        /// </summary>
        public DataNode ModeratorDataNode
        {
            get
            {
                return moderatorDataNode;
            }
            set
            {
                if (value == null)
                {
                    moderatorDataNode = value;
                    ModeratorName = Properties.Resources.Label_SideSpotlightParticipantCard_Unknown;
                }
                else
                {
                    if (moderatorDataNode != null)
                    {
                        // The name is rebuilt only when the first or last name differs (ordinal,
                        // case-sensitive). A new node with the same names is not stored, and the
                        // earlier node is kept.
                        if (!moderatorDataNode.FirstName.Equals(value.FirstName) || !moderatorDataNode.LastName.Equals(value.LastName))
                        {
                            moderatorDataNode = value;
                            ModeratorName = string.Format("{0} {1}", moderatorDataNode.FirstName, moderatorDataNode.LastName);
                        }
                    }
                    else
                    {
                        moderatorDataNode = value;
                        ModeratorName = string.Format("{0} {1}", moderatorDataNode.FirstName, moderatorDataNode.LastName);
                    }

                    // Blank names format to a single space, for example "" and "" give " ", which
                    // falls back to the unknown label.
                    if (string.IsNullOrWhiteSpace(ModeratorName))
                    {
                        ModeratorName = Properties.Resources.Label_SideSpotlightParticipantCard_Unknown;
                    }
                }

                // The moderator name is shown in the third textblock for a connected multi party conference.
                if (SideSpotlightParticipantCardModes.MultiPartyConnected == ParticipantCardMode)
                {
                    TextBlock3 = ModeratorName; ;
                }
            }
        }

        /// <summary>
        /// Property to store the First Name of the participant.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Property to store the Last Name of the participant.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Property to store the Moderator's Name of the conference.
        /// This property is concatenation of the First Name and Last Name of the moderator.
        /// </summary>
        public string ModeratorName { get; set; }

        /// <summary>
        /// Property to store the Conference Label which is the identifier the of the conference.
        /// </summary>
        public string ConferenceLabel
        {
            get
            {
                return conferenceLabel;
            }
            set
            {
                // update conference id based on the following equatences.
                // 1. If confernece identifier is empty, then set the passed label.
                // 2. To handle to all kind of case insensitive confernces
                //    which are handled as invariant culture string comparission.
                if (string.IsNullOrWhiteSpace(conferenceLabel))
                {
                    conferenceLabel = value;
                }
                else if (string.Compare(ConferenceLabel, value, true, CultureInfo.InvariantCulture) != 0)
                {
                    conferenceLabel = value;
                }

                // textblock1 should also be updated with the confernce identifier.
                TextBlock1 = conferenceLabel;
            }
        }

        /// <summary>
        /// First TextBlock's text
        /// </summary>
        public string TextBlock1
        {
            get { return textBlock1; }
            set
            {
                // Whichever branch runs, the field ends up equal to value. The change notification
                // is raised even when the text did not change.
                if (string.IsNullOrEmpty(textBlock1))
                {
                    textBlock1 = value;
                }
                else
                {
                    if (!textBlock1.Equals(value))
                    {
                        textBlock1 = value;
                    }
                }
                NotifyOfPropertyChanged(() => TextBlock1);
            }
        }

        /// <summary>
        /// Second TextBlock's text
        /// </summary>
        public string TextBlock2
        {
            get { return textBlock2; }
            set
            {
                if (string.IsNullOrEmpty(textBlock2))
                {
                    textBlock2 = value;
                }
                else
                {
                    if (!textBlock2.Equals(value))
                    {
                        textBlock2 = value;
                    }
                }
                NotifyOfPropertyChanged(() => TextBlock2);
            }
        }

        /// <summary>
        /// Third TextBlock's text
        /// </summary>
        public string TextBlock3
        {
            get { return textBlock3; }
            set
            {
                if (string.IsNullOrEmpty(textBlock3))
                {
                    textBlock3 = value;
                }
                else
                {
                    if (!textBlock3.Equals(value))
                    {
                        textBlock3 = value;
                    }
                }
                NotifyOfPropertyChanged(() => TextBlock3);
            }
        }

        /// <summary>
        /// Property to store the Image Source for Participant Image.
        /// </summary>
        public Uri ParticipantImgUri
        {
            get
            {
                return participantImgUri;
            }
            set
            {
                // When the new URI equals the stored one by Uri.Equals, the existing instance is
                // kept. Listeners are notified in every case.
                if (participantImgUri != null)
                {
                    if (!participantImgUri.Equals(value))
                    {
                        participantImgUri = value;
                    }
                }
                else
                {
                    participantImgUri = value;
                }
                NotifyOfPropertyChanged(() => ParticipantImgUri);
            }
        }

        /// <summary>
        /// Property for binding to 'Visibility' property of 'ParticipantFrame'.
        /// </summary>
        public bool DoShowParticipantFrame
        {
            get
            {
                return doShowParticipantFrame;
            }
            set
            {
                if (doShowParticipantFrame != value)
                {
                    doShowParticipantFrame = value;
                    NotifyOfPropertyChanged(() => DoShowParticipantFrame);
                }
            }
        }

        /// <summary>
        /// Do display the Connecting group in Participant Card
        /// </summary>
        public bool DoShowConnectingStatus
        {
            get
            {
                return doShowConnectingStatus;
            }

            set
            {
                if (doShowConnectingStatus != value)
                {
                    doShowConnectingStatus = value;
                    NotifyOfPropertyChanged(() => DoShowConnectingStatus);
                }
            }
        }
        /// <summary>
        /// Property to show the Moderator Icon in the expanded last participant area.
        /// </summary>
        public bool DoShowModeratorIcon
        {
            get
            {
                return doShowModeratorIcon;
            }

            set
            {
                if (doShowModeratorIcon != value)
                {
                    doShowModeratorIcon = value;
                    NotifyOfPropertyChanged(() => DoShowModeratorIcon);
                }
            }
        }

        /// <summary>
        /// Do display the Unknow group status of the one connection in teh partcipant card.
        /// </summary>
        public bool DoShowUnknownStatusIcon
        {
            get
            {
                return doShowUnknownStatusIcon;
            }
            set
            {
                if (doShowUnknownStatusIcon != value)
                {
                    doShowUnknownStatusIcon = value;
                    NotifyOfPropertyChanged(() => DoShowUnknownStatusIcon);
                }
            }
        }
        #endregion

        #region - Public Methods -
        /// <summary>
        /// Method to reset the ViewModel properties.
        /// </summary>
        public void Reset()
        {
            DoShowParticipantFrame = false;
            DoShowConnectingStatus = false;
            DoShowModeratorIcon = false;
            DoShowUnknownStatusIcon = false;
            FirstName = string.Empty;
            LastName = string.Empty;
            // Clearing the moderator sets ModeratorName to the unknown label. The next line must
            // follow it so the name ends up empty.
            ModeratorDataNode = null;
            ModeratorName = string.Empty;
            // Goes through the setter, which copies the empty label into TextBlock1.
            ConferenceLabel = string.Empty;
            ParticipantImgUri = null;
            // Comes after the name and label resets so the NA branch leaves all three text blocks
            // empty.
            ParticipantCardMode = SideSpotlightParticipantCardModes.NA;
            GroupConnectionState = ParticipantFrameGroupConnectionState.AllNotConnected;
        }

        /// <summary>
        /// Method, updates ParticipantFrameModel on Two Party Active Conf call
        /// </summary>
        /// <param name="node">DataNode whose data is requried to update the ParticipantFrameModel</param>
        public void UpdateDisplayForTwoPartyCall(DataNode node)
        {
            // Names are copied before the mode change because the mode setter reads them into the
            // text blocks.
            ParticipantImgUri = node.ImageUri;
            FirstName = node.FirstName;
            LastName = node.LastName;
            ParticipantCardMode = SideSpotlightParticipantCardModes.TwoPartyConnected;
        }

        /// <summary>
        ///  Method, updates ParticipantFrameModel on CM Conf call
        /// </summary>
        /// <param name="node">DataNode whose data is requried to update the ParticipantFrameModel</param>
        public void UpdateDisplayForCMConference(DataNode node)
        {
            ParticipantImgUri = node.ImageUri;
            FirstName = node.FirstName;
            LastName = node.LastName;
            TextBlock1 = node.FirstName;
            TextBlock2 = string.Empty;
        }
        #endregion
    }
}
