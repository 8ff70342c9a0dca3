/*
 * Wraps one conference participant as a roster row and mirrors its state into bindable properties:
 * a microphone icon from the mute flag, a role or state icon, and a status text. The item listens
 * to the participant's PropertyChanged event and recomputes all three values on every change,
 * whatever property changed. Replacing Participant moves that subscription to the new object.
 * Sorting and grouping keys come from the contact's key or the display name, and from the first
 * letter of the name's second word.
 */
namespace ConferenceRosterView.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using Flare.SessionService.Interfaces;
    using DalteRix.Client.Library.Base;
    using DalteRix.Client.Library.Controls.Enumerations;
    using DalteRix.Client.Library.Enumerations;
    using CommonViews.Localization;
    using Flare.AggregatedContactsService.Enums;
    using Flare.AggregatedContactsService.Interfaces;
    using Flare.Framework.Enums;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using CustomControls;
    using DalteRix.Client.Library;
    using Flare.AggregatedContactsService.Constants;
    using DalteRix.Client.Library.Module;

    public class ConferenceRosterItemViewModel : ViewModel, DalteRix.Client.Modules.Contacts.Models.IFanBladeModel
    {
        /// <summary>
        /// Must be non-null from construction onward, because the constructor and the Participant
        /// setter subscribe to its events directly.
        /// </summary>
        private IConferenceParticipant participant;

        private FlareIconType callChannelIcon;

        private FlareIconType roleIcon;

        private string statusText;

        private bool isVideoEnabled;

        private string title;

        private ObservableCollection<MenuItemModelBase> localControls = new ObservableCollection<MenuItemModelBase>();

        private BladeState bladeState = BladeState.Normal;

        /// <summary>
        /// The participant is dereferenced at once, so null is not accepted. The three derived
        /// values are computed here so the row is complete before any change event arrives.
        /// </summary>
        public ConferenceRosterItemViewModel(bool isVideoEnabled, IConferenceParticipant participant)
        {
            this.isVideoEnabled = isVideoEnabled;
            this.participant = participant;
            this.participant.PropertyChanged += this.ParticipantPropertyChanged;
            this.SetCallChannelIcon();
            this.SetRoleIcon();
            this.SetStatusText();
        }

        public ObservableCollection<MenuItemModelBase> LocalControls
        {
            get
            {
                return this.localControls;
            }
        }

        /// <summary>
        /// Contact has no storage of its own and reads and writes the participant's
        /// ContactReference.
        /// </summary>
        public IContact Contact
        {
            get
            {
                return this.participant.ContactReference;
            }

            set
            {
                this.participant.ContactReference = value;
                this.OnPropertyChanged("Contact");
                this.OnPropertyChanged("FullName");
            }
        }

        public string FullName
        {
            get
            {
                var displayName = string.Empty;

                if (this.Participant != null)
                {
                    displayName = this.Participant.DisplayName;
                }

                return displayName;
            }
        }

        /// <summary>
        /// Falls back to the participant's display name when no contact is attached.
        /// </summary>
        public string SortableKey
        {
            get
            {
                if (this.Contact != null)
                {
                    return this.Contact.SortableKey;
                }
                else
                {
                    return this.participant.DisplayName;
                }
            }
        }

        /// <summary>
        /// Names whose FirstCharacter is a digit get 2 and everything else gets 1. For example,
        /// "Ann Lee" gives 'L' and so 1, while an empty name yields '0' from FirstCharacter and so
        /// 2.
        /// </summary>
        public int GroupingKey
        {
            get
            {
                int grouping = 0;

                if (this.FirstCharacter >= '0' && this.FirstCharacter <= '9')
                {
                    grouping = 2;
                }
                else
                {
                    grouping = 1;
                }

                return grouping;
            }
        }

        public IConferenceParticipant Participant
        {
            get
            {
                return this.participant;
            }

            // The handler is detached from the old participant before the swap so it no longer
            // drives this row. The new value must be non-null because it is subscribed to
            // immediately.
            set
            {
                this.participant.PropertyChanged -= this.ParticipantPropertyChanged;
                this.participant = value;
                this.participant.PropertyChanged += this.ParticipantPropertyChanged;
                this.OnPropertyChanged("Participant");
                this.OnPropertyChanged("FullName");
                this.SetCallChannelIcon();
                this.SetRoleIcon();
                this.SetStatusText();
            }
        }

        public FlareIconType CallChannelIcon
        {
            get
            {
                return this.callChannelIcon;
            }

            set
            {
                this.callChannelIcon = value;
                this.OnPropertyChanged("CallChannelIcon");
            }
        }

        public FlareIconType RoleIcon
        {
            get
            {
                return this.roleIcon;
            }

            set
            {
                this.roleIcon = value;
                this.OnPropertyChanged("RoleIcon");
            }
        }

        public string StatusText
        {
            get
            {
                return this.statusText;
            }

            set
            {
                this.statusText = value;
                this.OnPropertyChanged("StatusText");
            }
        }

        /// <summary>
        /// Splitting with a null separator array splits on whitespace, and RemoveEmptyEntries drops
        /// repeated blanks. With more than one word the second word's first letter is used, so "Ann
        /// Marie Lee" gives 'M' and "Cher" gives 'C'.
        /// </summary>
        public char FirstCharacter
        {
            get
            {
                if (!string.IsNullOrEmpty(this.FullName))
                {
                    var words = this.FullName.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    return words.Length > 1
                               ? words[1][0]
                               : words[0][0];
                }

                // Empty or null names return '0', which places them in the digit group of
                // GroupingKey.
                return '0';
            }
        }

        public bool IsVideoEnabled
        {
            get
            {
                return this.isVideoEnabled;
            }

            set
            {
                this.isVideoEnabled = value;
                this.OnPropertyChanged("IsVideoEnabled");
            }
        }

        public override string Title 
        {
            get
            {
                return this.title;
            }

            set
            {
                this.title = value;
                this.OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Reformatted with the current culture's default format on every read, so it always
        /// reports today's date rather than a stored value.
        /// </summary>
        public string CallDate
        {
            get
            {
                return DateTime.Today.ToString();
            }
        }

        public string Duration
        {
            get
            {
                return string.Empty;
            }
        }

        public BladeState BladeState 
        {
            get
            {
                return this.bladeState;
            }

            set
            {
                this.bladeState = value;
                this.OnPropertyChanged("BladeState");
            }
        }

        /// <summary>
        /// Every participant property change recomputes all derived values and raises notifications
        /// for Participant and FullName, regardless of e.PropertyName.
        /// </summary>
        private void ParticipantPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged("Participant");
            this.OnPropertyChanged("FullName");
            this.SetRoleIcon();
            this.SetStatusText();
            this.SetCallChannelIcon();
        }

        /// <summary>
        /// Starts from the localized "Other" subtype and then applies the first matching rule in
        /// priority order. A state other than Connected or OnHold shows the state name. Otherwise
        /// moderator, presenter, and local user come in that order. Finally the contact's phone
        /// addresses are checked.
        /// </summary>
        private void SetStatusText()
        {
            this.StatusText = ContactAddressSubtype.Other.GetLocalizedStringValueFromEnum();
            if (this.Participant.ParticipationState != ParticipationState.Connected && this.Participant.ParticipationState != ParticipationState.OnHold)
            {
                this.StatusText = this.GetParticipantStateStringFromEnumeration(this.Participant.ParticipationState);
            }
            else if (this.Participant.IsModerator)
            {
                this.StatusText = Properties.Resources.ConferenceStatusText_Moderator;
            }
            else if (this.Participant.IsPresenter)
            {
                this.StatusText = Properties.Resources.ConferenceStatusText_Presenter;
            }
            else if (this.Participant.IsLocalUser)
            {
                this.StatusText = Properties.Resources.ConferenceStatusText_LocalUser;
            }
            else 
            {
                // This branch reads ContactReference.PhoneAddresses, so a contact must be attached
                // to reach it. Each matching address overwrites StatusText, so the last match
                // wins; with no match the "Other" text stays.
                foreach (var phoneAddress in this.Participant.ContactReference.PhoneAddresses)
                {
                    // Characters matched by the endpoint filter regex are stripped and the result
                    // is trimmed. It is then compared case-insensitively, under the current
                    // culture, with the participant's UriHandle.
                    string cleanedAddress = AggregatedContactsServiceConstants.EndpointUriHandleFilterRegex.Replace(phoneAddress.Address, string.Empty).Trim();

                    if (string.Compare(cleanedAddress, this.Participant.UriHandle, true, CultureInfo.CurrentCulture) == 0)
                    {
                        this.StatusText = phoneAddress.AddressSubtype.GetLocalizedStringValueFromEnum();
                    }
                }
            }
        }

        /// <summary>
        /// The resource key is the enum member's name, so Queued looks up a resource named
        /// "Queued". ResourceManager.GetString returns null when no such resource exists.
        /// </summary>
        private string GetParticipantStateStringFromEnumeration(ParticipationState participantState)
        {
            return Properties.Resources.ResourceManager.GetString(
                Enum.GetName(typeof(ParticipationState), participantState),
                CultureInfo.CurrentCulture);
        }

        private void SetRoleIcon()
        {
            this.RoleIcon = this.GetParticipationStateIcon();
        }

        /// <summary>
        /// Queued, Consulting and Consulted each map to their own icon. The remaining listed states
        /// and any unlisted state keep None.
        /// </summary>
        private FlareIconType GetParticipationStateIcon()
        {
            FlareIconType iconType = FlareIconType.None;
            switch (this.Participant.ParticipationState)
            {
                case ParticipationState.Unknown:
                case ParticipationState.Invited:
                case ParticipationState.Connected:
                case ParticipationState.OnHold:
                    iconType = FlareIconType.None; 
                    break;
                case ParticipationState.Queued:
                    iconType = FlareIconType.In_Queue;
                    break;
                case ParticipationState.Consulting:
                    iconType = FlareIconType.Conference_Consult_Consulting;
                    break;
                case ParticipationState.Consulted:
                    iconType = FlareIconType.Transferring;
                    break;
                default:
                    break;
            }

            // Only Connected or OnHold participants can show a role icon. The moderator check runs
            // after the presenter check, so someone who is both gets the moderator icon, matching
            // the priority used in SetStatusText.
            if (this.Participant.ParticipationState == ParticipationState.Connected ||
                this.Participant.ParticipationState == ParticipationState.OnHold)
            {
                if (this.Participant.IsPresenter)
                {
                    iconType = FlareIconType.Conference_Presenter;
                }

                if (this.Participant.IsModerator)
                {
                    iconType = FlareIconType.Conference_Moderator;
                }
            }

            return iconType;
        }

        /// <summary>
        /// A muted participant shows Mic; anyone else shows Mic_Listening.
        /// </summary>
        private void SetCallChannelIcon()
        {
            this.CallChannelIcon = this.Participant.IsMuted ? FlareIconType.Mic : FlareIconType.Mic_Listening;
        }
    }
}
