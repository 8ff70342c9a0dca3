/*
 * Holds the roster state for one conference: the participant collection and a CollectionViewSource
 * over it, the selected item, the sort and filter choices, and a letter-count summary that is
 * recomputed each time the participant collection is set. The constructor builds one shared set of
 * delegate commands. SetLocalControls then builds a per-item context-menu list (LocalControls)
 * whose entries point at those shared commands, and the entries shown depend on whether the item
 * is the local user and whether the conference is locally moderated. Command handlers act on
 * SelectedRosterItem and forward requests to the session service, the instant message window
 * manager or the email sender. Promoting to moderator goes through a confirmation dialog whose
 * reference is kept, so a participant leaving can close it and raise an error dialog. Conference
 * must be set before UpdateRosterItemLocalCommands or LoadContextMenuCommand runs, because both
 * read its IsLocallyModerated flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Data;

using CommonViews;
using CommonViews.Localization;
using CommonViews.View;
using CommonViews.ViewModel;

using CustomControls;

using ConferenceRosterView.Enumerations;
using ConferenceRosterView.Models;
using ConferenceRosterView.Properties;

using Flare.AggregatedContactsService.Constants;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.InstantMessage.Interfaces;
using Flare.SessionService.Interfaces;

using DalteRix.Client.Library.Enumerations;

using Microsoft.Practices.Prism.Commands;

namespace ConferenceRosterView.ViewModels
{
    /// <summary>
    /// Stores the current state of the conference whose roster is shown by the roster view.
    /// </summary>
    public class ConferenceViewModelState : Framework.Base.ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Session service instance
        /// </summary>
        private readonly ISessionService sessionService;

        /// <summary>
        /// Instant message window manager instance.
        /// </summary>
        private readonly IInstantMessageWindowManager instantMessageWindowManager;

        /// <summary>
        /// Email sender instance
        /// </summary>
        private readonly IEmailSender emailSender;

        /// <summary>
        /// Starts as an empty list, so a binding made before the first count sees an empty summary
        /// rather than null.
        /// </summary>
        private List<KeyValuePair<string, int>> participantCountsGroupedByFirstLetterOfLastName = new List<KeyValuePair<string, int>>();
        /// <summary>
        /// <para>Summary of the number of participants in the conference, grouped by first letter of each participant's last name.</para>
        /// </summary>
        public List<KeyValuePair<string, int>> ParticipantCountsGroupedByFirstLetterOfLastName
        {
            get
            {
                return participantCountsGroupedByFirstLetterOfLastName;
            }
            set
            {
                participantCountsGroupedByFirstLetterOfLastName = value;
                // A List raises no change notifications of its own, so the view only learns of a
                // new summary when the whole list is replaced through this setter.
                OnPropertyChanged("ParticipantCountsGroupedByFirstLetterOfLastName");
            }
        }

        /// <summary>
        /// The underlying session.
        /// </summary>
        private IFlareSession session;
        /// <summary>
        /// PromoteParticipantToModeratorCommandExecute checks this value, not Conference, to decide
        /// whether to append the web-conference warning.
        /// </summary>
        public IFlareSession Session
        {
            get
            {
                return session;
            }
            set
            {
                session = value;
                OnPropertyChanged("Session");
            }
        }

        /// <summary>
        /// <para>Provides collections of participants with sorting and filtering capability.</para>
        /// </summary>
        private CollectionViewSource conferenceParticipantsViewSource;

        /// <summary>
        /// <para>Provides a view over the collection of participants.</para>
        /// </summary>
        public CollectionViewSource ConferenceParticipantsViewSource
        {
            get
            {
                // The view source has no setter because the constructor creates it once; the
                // ConferenceParticipants setter only swaps its Source.
                return conferenceParticipantsViewSource;
            }
        }

        /// <summary>
        /// Collection of ConferenceRosterItems.
        /// </summary>
        private ObservableCollection<ConferenceRosterItemViewModel> conferenceParticipants;

        /// <summary>
        /// <para>Collection of ConferenceRosterItems.</para>
        /// </summary>
        public ObservableCollection<ConferenceRosterItemViewModel> ConferenceParticipants
        {
            get
            {
                return conferenceParticipants;
            }
            set
            {
                // Source is rebound only when a different collection instance arrives. The count
                // and both notifications below still run when the same instance is assigned again,
                // so reassigning the current collection refreshes the letter summary after its
                // contents change.
                if (conferenceParticipants != value)
                {
                    conferenceParticipants = value;
                    ConferenceParticipantsViewSource.Source = conferenceParticipants;
                }
                // Must run after the field is assigned, because the count reads
                // ConferenceParticipants. Assigning null makes the LINQ query in the count throw
                // ArgumentNullException.
                CountParticipantsByFirstLetter();
                OnPropertyChanged("ConferenceParticipants");
                // Raised even though the view source instance is unchanged, because its Source may
                // now point at a new collection.
                OnPropertyChanged("ConferenceParticipantsViewSource");
            }
        }

        /// <summary>
        /// Conference described by the view.
        /// </summary>
        private IAacConference conference;
        public IAacConference Conference
        {
            get
            {
                return conference;
            }
            set
            {
                // Every session-service request in this class passes this conference, and menu
                // building reads its IsLocallyModerated flag.
                conference = value;
                OnPropertyChanged("Conference");
            }
        }

        /// <summary>
        /// Sort mode of the view.
        /// </summary>
        private SortMode selectedSortMode;
        /// <summary>
        /// Sort mode of the view.
        /// </summary>
        public SortMode SelectedSortMode
        {
            get
            {
                return selectedSortMode;
            }
            set
            {
                // Raises PropertyChanged on every assignment, including one that repeats the
                // current value.
                selectedSortMode = value;
                OnPropertyChanged("SelectedSortMode");
            }
        }

        /// <summary>
        /// Filter type of the view.
        /// </summary>
        private ParticipantFilterType selectedParticipantFilterType = ParticipantFilterType.All;
        /// <summary>
        /// Filter type of the view.
        /// </summary>
        public ParticipantFilterType SelectedParticipantFilterType
        {
            get
            {
                return selectedParticipantFilterType;
            }
            set
            {
                selectedParticipantFilterType = value;
                OnPropertyChanged("SelectedParticipantFilterType");
            }
        }

        /// <summary>
        /// Currently selected roster item.
        /// </summary>
        private ConferenceRosterItemViewModel selectedRosterItem;
        public ConferenceRosterItemViewModel SelectedRosterItem
        {
            get
            {
                return selectedRosterItem;
            }
            set
            {
                // Only PropertyChanged is raised here. Command enablement is refreshed through
                // RaiseCommandCanExecuteChanged, which UpdateRosterItemLocalCommands calls, so a
                // new selection alone does not re-query CanExecute.
                selectedRosterItem = value;
                OnPropertyChanged("SelectedRosterItem");
            }
        }

        /// <summary>
        /// Selected list of roster items.
        /// </summary>
        private List<ConferenceRosterItemViewModel> selectedParticipants;
        /// <summary>
        /// Selected list of roster items.
        /// </summary>
        public List<ConferenceRosterItemViewModel> SelectedParticipants
        {
            get
            {
                return selectedParticipants;
            }
        }

        /// <summary>
        /// <para>
        /// Constructor
        /// </para>
        /// <para>
        /// Creates a ObservableCollection of ConferenceRosterItemViewModels to serve as the source for the
        /// ConferenceParticipantsViewSource CollectionViewSource.
        /// </para>
        /// </summary>
        /// <param name="sessionService">Session Service instance.</param>
        /// <param name="instantMessageWindowManager">Instant message window manager that handles spawning instant message views.</param>
        /// <param name="emailSender">Email sender instance.</param>
        public ConferenceViewModelState(ISessionService sessionService,
            IInstantMessageWindowManager instantMessageWindowManager, IEmailSender emailSender)
        {
            this.sessionService = sessionService;
            this.instantMessageWindowManager = instantMessageWindowManager;
            this.emailSender = emailSender;

            // Assigned to the field directly rather than through the setter, so no letter count
            // runs yet and the summary stays the initial empty list.
            conferenceParticipants = new ObservableCollection<ConferenceRosterItemViewModel>();
            conferenceParticipantsViewSource = new CollectionViewSource();
            conferenceParticipantsViewSource.Source = conferenceParticipants;

            // Must run before any menu is built, because the menu items built by SetLocalControls
            // copy the command references created here; built earlier, they would hold nulls.
            InitializeLocalControls();

            // Set through the property so that bound controls receive a change notification for
            // the initial sort mode.
            SelectedSortMode = SortMode.Recent;
        }

        /// <summary>
        /// <para>
        /// Adds to local controls - the call menu item with a sub item for each phone address of the participant's contact
        /// </para>
        /// </summary>
        /// <param name="rosterItem"></param>
        private void AddPhoneNumbers(ConferenceRosterItemViewModel        rosterItem)
        {
            // Holds one checkable entry per phone address. It is attached to the header item only
            // when the contact has phone addresses.
            ObservableCollection<MenuItemModelBase> subMenuItems = new ObservableCollection<MenuItemModelBase>();

            // The contact may be null. In that case the Call header is still added, but without
            // sub-items.
            IContact contact = rosterItem.Participant.ContactReference;

            // The visible label is carried in InputGestureText while Header stays empty. This
            // item's command is enabled only when the selected contact has a phone address, so it
            // acts as a container for the numbers.
            MenuItemModel dialCommand = new MenuItemModel
            {
                InputGestureText = Properties.Resources.Header_Call,
                Header = string.Empty,
                MenuCommand = CallContactHeaderCommand,
                MenuCommandParameter = null,
                IsCheckable = false,
            };

            if ((contact != null)
                && (contact.HasPhoneAddress))
            {
                foreach (IContactAddress contactAddress in contact.PhoneAddresses)
                {
                    // Removes whatever EndpointUriHandleFilterRegex matches from the address and
                    // trims it, leaving a form that can be compared with the participant's
                    // UriHandle.
                    string uriHandleForAddress 
                        = AggregatedContactsServiceConstants.EndpointUriHandleFilterRegex.Replace(contactAddress.Address, string.Empty).Trim();

                    // The parameter is the IContactAddress object itself, which
                    // CallContactCommandExecute requires. The item is checked when the stripped
                    // address equals the participant's UriHandle, compared case-insensitively in
                    // the current culture, which marks the number the participant is reached on.
                    subMenuItems.Add(new MenuItemModel
                    {
                        InputGestureText = contactAddress.AddressSubtype.GetLocalizedStringValueFromEnum(),
                        Header = contactAddress.Address,
                        MenuCommand = CallContactCommand,
                        MenuCommandParameter = contactAddress,
                        IsCheckable = true,
                        IsChecked = string.Compare(uriHandleForAddress, rosterItem.Participant.UriHandle, true, System.Globalization.CultureInfo.CurrentCulture) == 0,
                        IconVisibility = Visibility.Collapsed
                    });
                }
                dialCommand.SubMenuItems = subMenuItems;
            }
            // Added even when there are no numbers, so the Call entry always appears in menus that
            // request it.
            rosterItem.LocalControls.Add(dialCommand);
        }


        /// <summary>
        /// Builds the IM menu entry. It has the same shape as AddPhoneNumbers, but each sub-item
        /// passes the address string, and no sub-item is ever shown as checked.
        /// </summary>
        private void AddIMAddresses(ConferenceRosterItemViewModel rosterItem)
        {
            ObservableCollection<MenuItemModelBase> subMenuItems = new ObservableCollection<MenuItemModelBase>();

            IContact contact = rosterItem.Participant.ContactReference;

            MenuItemModel imCommand = new MenuItemModel
            {
                InputGestureText = Properties.Resources.Header_IM,
                Header = string.Empty,
                MenuCommand = InstantMessageHeaderCommand,
                MenuCommandParameter = null,
                IsCheckable = false,
            };

            if ((contact != null)
                && (contact.HasChatAddress))
            {
                foreach (IContactAddress contactAddress in contact.ChatAddresses)
                {
                    // The parameter is the raw address string; InstantMessageCommandExecute casts
                    // it straight to string.
                    subMenuItems.Add(new MenuItemModel
                    {
                        InputGestureText = contactAddress.AddressSubtype.GetLocalizedStringValueFromEnum(),
                        Header = contactAddress.Address,
                        MenuCommand = InstantMessageCommand,
                        MenuCommandParameter = contactAddress.Address,
                        IsCheckable = true,
                        IsChecked = false,
                    });
                }
                imCommand.SubMenuItems = subMenuItems;
            }
            rosterItem.LocalControls.Add(imCommand);
        }


        /// <summary>
        /// Builds the Email menu entry. Each sub-item passes the address string to
        /// EmailContactCommand.
        /// </summary>
        private void AddEmailAddresses(ConferenceRosterItemViewModel rosterItem)
        {
            ObservableCollection<MenuItemModelBase> subMenuItems = new ObservableCollection<MenuItemModelBase>();

            IContact contact = rosterItem.Participant.ContactReference;

            MenuItemModel emailCommand = new MenuItemModel
            {
                InputGestureText = Properties.Resources.Header_Email,
                Header = string.Empty,
                MenuCommand = EmailHeaderCommand,
                MenuCommandParameter = null,
                IsCheckable = false,
            };

            if ((contact != null)
                && (contact.HasEmailAddress))   
            {
                foreach (IContactAddress contactAddress in contact.EmailAddresses)
                {
                    // Every sub-item uses the same Email label rather than the address subtype, so
                    // the addresses are told apart only by their Header text.
                    subMenuItems.Add(new MenuItemModel
                    {
                        InputGestureText = Properties.Resources.Header_Email, 
                        Header = contactAddress.Address,
                        MenuCommand = EmailContactCommand,
                        MenuCommandParameter = contactAddress.Address,
                        IsCheckable = false,
                        IsChecked = false,
                    });
                }
                emailCommand.SubMenuItems = subMenuItems;
            }
            rosterItem.LocalControls.Add(emailCommand);
        }

        /// <summary>
        /// <para>
        /// Adds to local controls - the commands that are available only to the presenter and moderators in the conference through the context menu
        /// </para>
        /// </summary>
        /// <param name="rosterItem"></param>
        private void SetLocalControls(ConferenceRosterItemViewModel        rosterItem, 
            bool isLocallyModerated)
        {
            // Clearing first lets the menu be rebuilt on each call without collecting duplicate
            // entries.
            rosterItem.LocalControls.Clear(); //Clear out local controls

            ObservableCollection<MenuItemModelBase> localControls = rosterItem.LocalControls;

            // The local user's own row gets only the raise-hand entry. Its CanExecute returns
            // false, so that entry shows disabled.
            if (rosterItem.Participant.IsLocalUser)
            {
                localControls.Add(new MenuItemModel
                {
                    InputGestureText = Properties.Resources.Header_RaiseHand,
                    IconType = FlareIconType.IDI_HAND,
                    IsChecked = false,
                    MenuCommand = RaiseHandCommand
                });
            }
            else
            {
                // Phone numbers, and the calling they allow, are offered only when the conference
                // is locally moderated. IM and Email entries follow for every remote participant.
                if ((isLocallyModerated) && (rosterItem != null) && (rosterItem.Participant != null))
	            {
                    AddPhoneNumbers(rosterItem);
	            }

                AddIMAddresses(rosterItem);

                AddEmailAddresses(rosterItem);

                // Moderator actions appear only in a locally moderated conference and only while
                // the participant is Connected or Retrieving. Each action's own CanExecute can
                // still disable it; mute and promote-to-moderator, for example, reject Retrieving.
                if ((isLocallyModerated)
                    && (rosterItem != null) && (rosterItem.Participant != null)
                    && ((rosterItem.Participant.ParticipationState == ParticipationState.Connected)
                    ||  (rosterItem.Participant.ParticipationState == ParticipationState.Retrieving)))
                {

                    localControls.Add(new MenuItemSeparator());

                    // The checked state and the command are both chosen from the current IsMuted
                    // value. The entry therefore goes stale if the mute state changes after the
                    // menu is built, which is why LoadContextMenuCommand rebuilds the menu.
                    localControls.Add(new MenuItemModel
                    {
                        InputGestureText = Properties.Resources.Header_Silence,
                        IconType = FlareIconType.ACTIVITY_ICON_MUTE,
                        IsCheckable = true,
                        IsChecked = rosterItem.Participant.IsMuted,
                        MenuCommand = rosterItem.Participant.IsMuted ? UnsilenceSelectedCommand : SilenceSelectedCommand
                    });

                    localControls.Add(new MenuItemModel
                    {
                        InputGestureText = Properties.Resources.Header_Promote,
                        IconType = FlareIconType.IDI_MOD_PART,
                        IsChecked = false,
                        MenuCommand = PromoteParticipantToModeratorCommand
                    });



                    // As with mute, IsPresenter picks both the check mark and whether the entry
                    // promotes or demotes.
                    localControls.Add(new MenuItemModel
                    {
                        InputGestureText = Properties.Resources.Header_Presenter,
                        IconType = FlareIconType.IDI_PRESENTER,
                        IsCheckable = true,
                        IsChecked = rosterItem.Participant.IsPresenter,
                        MenuCommand = rosterItem.Participant.IsPresenter ? DemotePresenterToParticipantCommand : PromoteParticipantToPresenterCommand
                    });

                    // ClearRaisedHandCommand's CanExecute returns false, so this entry shows
                    // disabled.
                    localControls.Add(new MenuItemModel
                    {
                        InputGestureText = Properties.Resources.Header_Clear,
                        IconType = FlareIconType.IDI_HAND,
                        IsChecked = false,
                        MenuCommand = ClearRaisedHandCommand
                    });

                    localControls.Add(new MenuItemSeparator());

                    localControls.Add(new MenuItemModel
                    {
                        InputGestureText = Properties.Resources.Header_Drop,
                        IconType = FlareIconType.ACTIVITY_ICON_DROP,
                        IsChecked = false,
                        MenuCommand = DropSelectedCommand
                    });
                }
            }
        }

        /// <summary>
        /// Updates the MenuItemModels available to each roster item.
        /// </summary>
        public void UpdateRosterItemLocalCommands()
        {
            // Rebuilds the menu of every participant using the conference's current moderation
            // flag. Conference must be non-null whenever the collection has items.
            foreach (ConferenceRosterItemViewModel participant in ConferenceParticipants)
            {
                SetLocalControls(participant, conference.IsLocallyModerated);
            }

            // After the rebuild, the menus hold the same shared command objects; this asks each of
            // them to re-evaluate its enablement against the current selection.
            RaiseCommandCanExecuteChanged();
        }

        /// <summary>
        /// Counts the participants grouped by the first letter of their last name.
        /// </summary>
        private void CountParticipantsByFirstLetter()
        {
            // Counts by FullName; whitespace-only and null names are dropped in the next step.
            IEnumerable<string> names = ConferenceParticipants.Select(item => item.FullName);

            // The name is split on whitespace, since String.Split treats an empty separator array
            // as whitespace. The key is the first character of the second word when there are two
            // or more words, otherwise of the only word. For example, "Ada Lovelace" gives 'L',
            // reported as "l"; "Plato" gives "p"; and "Mary Ann Smith" gives "a", from "Ann".
            // Groups keep the order in which each key first appears.
            ParticipantCountsGroupedByFirstLetterOfLastName = names.Where(name => !string.IsNullOrWhiteSpace(name))
                            .GroupBy(name => name.Split(new char[0], StringSplitOptions.RemoveEmptyEntries).Length > 1 ? name.Split(new char[0], StringSplitOptions.RemoveEmptyEntries)[1][0] : name.Split(new char[0], StringSplitOptions.RemoveEmptyEntries)[0][0])
                            .Select(g => new KeyValuePair<string, int>(g.Key.ToString().ToLower(System.Globalization.CultureInfo.CurrentCulture), g.Count()))
                            .ToList();   
        }
        /// <summary>
        /// Set from outside after construction. InstantMessageCommand stays disabled while it is
        /// null.
        /// </summary>
        private IInstantMessageService instantMessageService;
        /// <summary>
        /// Instant message service instance.
        /// </summary>
        public IInstantMessageService InstantMessageService
        {
            get { return instantMessageService; }
            set { instantMessageService = value; }
        }

        /// <summary>
        /// Each command is assigned through its property, so a PropertyChanged is raised for each
        /// one. The generic commands receive the sub-menu item's MenuCommandParameter.
        /// </summary>
        private void InitializeLocalControls()
        {
            CallContactCommand = new DelegateCommand<object>(CallContactCommandExecute, CallContactCommandCanExecute);
            CallContactHeaderCommand = new DelegateCommand(CallContactHeaderCommandExecute, CallContactHeaderCommandCanExecute);
            InstantMessageCommand = new DelegateCommand<object>(InstantMessageCommandExecute, InstantMessageCommandCanExecute);
            InstantMessageHeaderCommand = new DelegateCommand(InstantMessageHeaderCommandExecute, InstantMessageHeaderCommandCanExecute);
            EmailContactCommand = new DelegateCommand<object>(EmailContactCommandExecute, EmailContactCommandCanExecute);
            EmailHeaderCommand = new DelegateCommand(EmailHeaderCommandExecute, EmailHeaderCommandCanExecute);
            SilenceSelectedCommand = new DelegateCommand(MuteSelectedCommandExecute, MuteSelectedCommandCanExecute);
            UnsilenceSelectedCommand = new DelegateCommand(UnmuteSelectedCommandExecute, UnmuteSelectedCommandCanExecute);
            DropSelectedCommand = new DelegateCommand(DropSelectedCommandExecute, DropSelectedCommandCanExecute);
            PromoteParticipantToModeratorCommand = new DelegateCommand(PromoteParticipantToModeratorCommandExecute, PromoteParticipantToModeratorCommandCanExecute);
            PromoteParticipantToPresenterCommand = new DelegateCommand(PromoteParticipantToPresenterCommandExecute, PromoteParticipantToPresenterCommandCanExecute);
            DemotePresenterToParticipantCommand = new DelegateCommand(DemotePresenterToParticipantCommandExecute, DemotePresenterToParticipantCommandCanExecute);
            ClearRaisedHandCommand = new DelegateCommand(ClearRaisedHandCommandExecute, ClearRaisedHandCommandCanExecute);
            RaiseHandCommand = new DelegateCommand(RaiseHandCommandExecute, RaiseHandCommandCanExecute);
            UnholdSelectedCommand = new DelegateCommand(UnholdSelectedCommandExecute, UnholdSelectedCommandCanExecute);
            // Used to rebuild the selected item's menu when it is loaded, so its check marks and
            // entries match the participant's current state.
            LoadContextMenuCommand = new DelegateCommand(LoadContextMenuCommandExecute, LoadContextMenuCommandCanExecute);
        }

        /// <summary>
        /// <para>Dial the selected participant's phone number. </para>
        /// </summary>
        private DelegateCommand<object> callContactCommand;

        /// <summary>
        /// <para>Dial the selected participant's phone number. </para>
        /// </summary>
        public DelegateCommand<object> CallContactCommand
        {
            get
            {
                return callContactCommand;
            }
            set
            {
                callContactCommand = value;
                OnPropertyChanged("CallContactCommand");
            }
        }

        /// <summary>
        /// The phone-number parameter is ignored. Dialing is allowed only when a row is selected
        /// and its participant is not already connected.
        /// </summary>
        private bool CallContactCommandCanExecute(object phoneNumber)
        {
            return (SelectedRosterItem != null)
                    && !SelectedRosterItem.Participant.IsConnected;
        }

        private void CallContactCommandExecute(object phoneNumber)
        {
            // Only an IContactAddress is acted on, as supplied by AddPhoneNumbers; any other
            // parameter does nothing.
            IContactAddress contactAddress = phoneNumber as IContactAddress;
            if (contactAddress != null)
            {
                // The participant's address is temporarily replaced with the chosen number,
                // because the request reads the address from the participant object. On success
                // the new address is kept.
                string originalPhoneAddress = SelectedRosterItem.Participant.ParticipantAddress;
                SelectedRosterItem.Participant.ParticipantAddress = contactAddress.Address;
                try
                {
                    sessionService.RequestConferenceAddParticipantIntoSpotlightAndConference(conference, SelectedRosterItem.Participant);
                }
                catch (InvalidOperationException)
                {
                    // an invalid operation exception occurs when
                    // a user attempts to call a handle which already
                    // exists in the conference (for instance if they double click)
                    DisplayErrorDialog(string.Empty, Properties.Resources.Dialog_ErrorWhileProcessingRequest_AttentionText,
                        Properties.Resources.RosterError_SelectedHandleAlreadyExists);

                    // Restores the previous address, so a rejected request leaves the participant
                    // unchanged. Exception types other than InvalidOperationException are not
                    // caught here.
                    SelectedRosterItem.Participant.ParticipantAddress = originalPhoneAddress;
                }
            }
        }

        private DelegateCommand callContactHeaderCommand;

        public DelegateCommand CallContactHeaderCommand
        {
            get
            {
                return callContactHeaderCommand;
            }
            set
            {
                callContactHeaderCommand = value;
                OnPropertyChanged("callContactHeaderCommand");
            }
        }

        /// <summary>
        /// Enables the Call header only when the selected participant's contact exists and has at
        /// least one phone address.
        /// </summary>
        private bool CallContactHeaderCommandCanExecute()
        {
            return (SelectedRosterItem != null)
                    && (SelectedRosterItem.Participant.ContactReference != null)
                    && (SelectedRosterItem.Participant.ContactReference.HasPhoneAddress);
        }

        private void CallContactHeaderCommandExecute()
        {
        }

        private DelegateCommand<object> instantMessageCommand;

        public DelegateCommand<object> InstantMessageCommand
        {
            get
            {
                return instantMessageCommand;
            }
            set
            {
                instantMessageCommand = value;
                OnPropertyChanged("InstantMessageCommand");
            }
        }

        /// <summary>
        /// The address parameter is ignored. IM is allowed when a row is selected and an instant
        /// message service is set with messaging enabled.
        /// </summary>
        private bool InstantMessageCommandCanExecute(object IMAddress)
        {
            return (SelectedRosterItem != null)
                    && (InstantMessageService != null)
                    && InstantMessageService.IsInstantMessagingEnabled;
        }

        private void InstantMessageCommandExecute(object IMAddress)
        {
            // The parameter must be a string, as supplied by AddIMAddresses; any other type throws
            // InvalidCastException.
            instantMessageWindowManager.RequestInstantMessageWindow((string)IMAddress);
        }

        private DelegateCommand instantMessageHeaderCommand;
        public DelegateCommand InstantMessageHeaderCommand
        {
            get
            {
                return instantMessageHeaderCommand;
            }
            set
            {
                instantMessageHeaderCommand = value;
                OnPropertyChanged("InstantMessageHeaderCommand");
            }
        }

        /// <summary>
        /// Enables the IM header only when the selected participant's contact exists and has a chat
        /// address.
        /// </summary>
        private bool InstantMessageHeaderCommandCanExecute()
        {
            return (SelectedRosterItem != null)
                    && (SelectedRosterItem.Participant.ContactReference != null)
                    && (SelectedRosterItem.Participant.ContactReference.HasChatAddress);
        }

        private void InstantMessageHeaderCommandExecute()
        {
        }

        private DelegateCommand<object> emailContactCommand;

        public DelegateCommand<object> EmailContactCommand
        {
            get
            {
                return emailContactCommand;
            }
            set
            {
                emailContactCommand = value;
                OnPropertyChanged("EmailContactCommand");
            }
        }

        private bool EmailContactCommandCanExecute(object emailAddress)
        {
            // Email sub-items are always enabled. The header's own CanExecute decides whether the
            // submenu is reachable.
            return true;
        }

        private void EmailContactCommandExecute(object emailAddress)
        {
            // Expects the address string supplied by AddEmailAddresses.
            emailSender.SendEmailMessage((string)emailAddress);
        }

        private DelegateCommand emailHeaderCommand;

        public DelegateCommand EmailHeaderCommand
        {
            get
            {
                return emailHeaderCommand;
            }
            set
            {
                emailHeaderCommand = value;
                OnPropertyChanged("EmailHeaderCommand");
            }
        }

        private bool EmailHeaderCommandCanExecute()
        {
            // Enables the Email header only when the selected participant's contact exists and has
            // an email address.
            return (SelectedRosterItem != null)
                    && (SelectedRosterItem.Participant.ContactReference != null)
                    && (SelectedRosterItem.Participant.ContactReference.HasEmailAddress);
        }

        private void EmailHeaderCommandExecute()
        {
        }

        private DelegateCommand muteSelectedCommand;

        public DelegateCommand SilenceSelectedCommand
        {
            get
            {
                return muteSelectedCommand;
            }
            set
            {
                muteSelectedCommand = value;
                OnPropertyChanged("MuteSelectedCommand");
            }
        }

        private bool MuteSelectedCommandCanExecute()
        {
            // Muting needs a network id, an audio path, and a participant that is not in the
            // Retrieving state, even though SetLocalControls shows the entry for Retrieving
            // participants.
            return
                SelectedRosterItem != null &&
                SelectedRosterItem.Participant != null &&
                SelectedRosterItem.Participant.ParticipationState != ParticipationState.Retrieving &&
                !String.IsNullOrEmpty(SelectedRosterItem.Participant.NetworkId) &&
                SelectedRosterItem.Participant.HasAudioPath;
        }

        private void MuteSelectedCommandExecute()
        {
            // The service takes an array of network ids; a single-element array targets only the
            // selected participant, and true requests mute.
            sessionService.RequestConferenceMuteParticipant(conference, new[] { SelectedRosterItem.Participant.NetworkId }, true);
        }

        private DelegateCommand unmuteSelectedCommand;

        public DelegateCommand UnsilenceSelectedCommand
        {
            get
            {
                return unmuteSelectedCommand;
            }
            set
            {
                unmuteSelectedCommand = value;
                OnPropertyChanged("UnmuteSelectedCommand");
            }
        }

        private bool UnmuteSelectedCommandCanExecute()
        {
            // Unmute checks only for a selected participant with a network id; it does not check
            // the audio path or the Retrieving state.
            return
                SelectedRosterItem != null &&
                SelectedRosterItem.Participant != null &&
                !String.IsNullOrEmpty(SelectedRosterItem.Participant.NetworkId);
        }

        private void UnmuteSelectedCommandExecute()
        {
            // Same call as mute, with false to lift the mute.
            sessionService.RequestConferenceMuteParticipant(conference, new[]{SelectedRosterItem.Participant.NetworkId}, false);
        }

        private DelegateCommand dropSelectedCommand;

        public DelegateCommand DropSelectedCommand
        {
            get
            {
                return dropSelectedCommand;
            }
            set
            {
                dropSelectedCommand = value;
                OnPropertyChanged("DropSelectedCommand");
            }
        }

        private bool DropSelectedCommandCanExecute()
        {
            // Dropping requires a network id, because the drop request identifies the participant
            // by it.
            return
                SelectedRosterItem != null &&
                SelectedRosterItem.Participant != null &&
                !String.IsNullOrEmpty(SelectedRosterItem.Participant.NetworkId);
        }

        private void DropSelectedCommandExecute()
        {
            // Sends the drop request for the selected participant's network id.
            sessionService.RequestConferenceDropParticipant(conference, SelectedRosterItem.Participant.NetworkId);
        }

        private DelegateCommand promoteParticipantToModeratorCommand;

        public DelegateCommand PromoteParticipantToModeratorCommand
        {
            get { return promoteParticipantToModeratorCommand; }
            set
            {
                promoteParticipantToModeratorCommand = value;
                OnPropertyChanged("PromoteParticipantToModeratorCommand");
            }
        }

        private bool PromoteParticipantToModeratorCommandCanExecute()
        {
            // Like mute, promotion is refused while the participant is Retrieving or has no
            // network id.
            return
                SelectedRosterItem != null &&
                SelectedRosterItem.Participant != null &&
                SelectedRosterItem.Participant.ParticipationState != ParticipationState.Retrieving &&
                !String.IsNullOrEmpty(SelectedRosterItem.Participant.NetworkId);
        }

        private void PromoteParticipantToModeratorCommandExecute()
        {
            // DialogData holds the target's network id. The
            // ShowErrorDialogIfParticipantDisconnectsWhileBeingPromoted methods compare leaving
            // participants against it to close this dialog.
            ConfirmationDialogViewModel dialogDataContext =
                new ConfirmationDialogViewModel
                {
                    Title = Properties.Resources.Dialog_PromoteParticipantToModeratorConfirmation_WindowTitle,
                    ConfirmButtonText   = Properties.Resources.ButtonText_Confirm,
                    CancelButtonText    = Properties.Resources.ButtonText_Cancel,
                    DialogData          = SelectedRosterItem.Participant.NetworkId
                };

            // Formats the confirmation text with the selected participant's full name, using the
            // UI culture.
            dialogDataContext.Message = string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                Properties.Resources.Dialog_PromoteParticipantToModerator_AttentionText, SelectedRosterItem.FullName);

            // When Session is a conference with an active web conference, the extra warning text
            // is appended on a new line.
            if (Session is IAacConference)
            {
                IAacConference currentConference = (IAacConference)Session;
                if (currentConference.IsWebConferenceActive)
                {
                    dialogDataContext.Message = string.Format("{0}{1}{2}",
                        dialogDataContext.Message, "\r\n", Properties.Resources.Dialog_PromoteParticipantToModerator_WarningText);
                }
            }

            // The confirmed handler sends the request. It reads SelectedRosterItem at confirmation
            // time rather than the id stored in DialogData.
            dialogDataContext.ExecuteConfirmed += new EventHandler(PromoteDialogDataContextExecuteConfirmedEventHandler);

            // Shows the dialog and keeps a reference to it in confirmationDialogWindow.
            CreateModalDialogAndNotifyUser(dialogDataContext);
        }

        private DelegateCommand promoteParticipantToPresenterCommand;
        public DelegateCommand PromoteParticipantToPresenterCommand
        {
            get { return promoteParticipantToPresenterCommand; }
            set
            {
                promoteParticipantToPresenterCommand = value;
                OnPropertyChanged("PromoteParticipantToPresenterCommand");
            }
        }

        private DelegateCommand demoteCommand;

        public DelegateCommand DemotePresenterToParticipantCommand
        {
            get { return demoteCommand; }
            set
            {
                demoteCommand = value;
                OnPropertyChanged("DemotePresenterToParticipantCommand");
            }
        }

        private bool PromoteParticipantToPresenterCommandCanExecute()
        {
            // Presenter promotion needs a participant with a network id who has joined the web
            // conference and is neither presenter nor moderator.
            return
                SelectedRosterItem != null &&
                SelectedRosterItem.Participant != null &&
                !String.IsNullOrEmpty(SelectedRosterItem.Participant.NetworkId) &&
                SelectedRosterItem.Participant.HasJoinedWebConference &&
                (SelectedRosterItem.Participant.IsPresenter == false && SelectedRosterItem.Participant.IsModerator == false);
        }

        private bool DemotePresenterToParticipantCommandCanExecute()
        {
            // Demotion needs the same network id and web-conference conditions, and a participant
            // who is currently presenter.
            return
                SelectedRosterItem != null &&
                SelectedRosterItem.Participant != null &&
                !String.IsNullOrEmpty(SelectedRosterItem.Participant.NetworkId) &&
                SelectedRosterItem.Participant.HasJoinedWebConference &&
                SelectedRosterItem.Participant.IsPresenter;
        }

        private void PromoteParticipantToPresenterCommandExecute()
        {
            // Sends a single-id array as the presenter request.
            sessionService.RequestConferenceMakePresenter(conference, new[] { SelectedRosterItem.Participant.NetworkId });
        }

        private void DemotePresenterToParticipantCommandExecute()
        {
            // Sends a single-id array to return the presenter to participant.
            sessionService.RequestConferenceMakeParticipant(conference, new[] { SelectedRosterItem.Participant.NetworkId });
        }

        private DelegateCommand raiseHandCommand;

        public DelegateCommand RaiseHandCommand
        {
            get
            {
                return raiseHandCommand;
            }
            set
            {
                raiseHandCommand = value;
                OnPropertyChanged("RaiseHandCommand");
            }
        }

        private bool RaiseHandCommandCanExecute()
        {
            // Returns false, so the raise-hand entry never becomes enabled.
            return false;
        }

        private void RaiseHandCommandExecute()
        {
            Debug.WriteLine(SelectedRosterItem.Participant.DisplayName);
        }

        private DelegateCommand clearRaisedHandCommand;

        public DelegateCommand ClearRaisedHandCommand
        {
            get
            {
                return clearRaisedHandCommand;
            }
            set
            {
                clearRaisedHandCommand = value;
                OnPropertyChanged("ClearRaisedHandCommand");
            }
        }

        private bool ClearRaisedHandCommandCanExecute()
        {
            // Returns false, so the clear-hand entry in the moderator menu stays disabled.
            return false;
        }

        private void ClearRaisedHandCommandExecute()
        {
            Debug.WriteLine(SelectedRosterItem.Participant.DisplayName);
        }

        private DelegateCommand unholdSelectedCommand;

        public DelegateCommand UnholdSelectedCommand
        {
            get
            {
                return unholdSelectedCommand;
            }
            set
            {
                unholdSelectedCommand = value;
                OnPropertyChanged("UnholdSelectedCommand");
            }
        }

        private bool UnholdSelectedCommandCanExecute()
        {
            // Returns false; this command is not placed in any menu built here.
            return false;
        }

        private void UnholdSelectedCommandExecute()
        {
        }

        private DelegateCommand loadContextMenuCommand;
        public DelegateCommand LoadContextMenuCommand
        {
            get { return loadContextMenuCommand; }
            set
            {
                loadContextMenuCommand = value;
                OnPropertyChanged("LoadContextMenuCommand");
            }
        }

        private bool LoadContextMenuCommandCanExecute()
        {
            // Rebuilding needs a selected row to work on.
            return (null != SelectedRosterItem);
        }

        private void LoadContextMenuCommandExecute()
        {
            // Rebuilds only the selected row's menu from the current moderation flag; Conference
            // must be set.
            SetLocalControls(SelectedRosterItem, Conference.IsLocallyModerated);
        }

        /// <summary>
        /// The currently open confirmation dialog, if any.
        /// </summary>
        private CommonViews.View.ConfirmationDialog confirmationDialogWindow;

        /// <summary>
        /// Closing raises the dialog's Closed event, whose handler clears confirmationDialogWindow.
        /// </summary>
        public void CloseOpenModals()
        {
            if (confirmationDialogWindow != null)
            {
                confirmationDialogWindow.Close();
            }
        }

        /// <summary>
        /// <para>Shows an error dialog if a participant disconnects while a promote command
        /// is being processed.</para>
        /// </summary>
        /// <param name="exitedParticipants">Collection containing exited participants</param>
        public void ShowErrorDialogIfParticipantDisconnectsWhileBeingPromoted(List<IConferenceParticipant> exitedParticipants)
        {
            // Acts only when the list has entries and a confirmation dialog is open.
            if ( (exitedParticipants != null) && exitedParticipants.Count > 0 )
            {
                if (confirmationDialogWindow != null)
                {
                    // Finds the first leaving participant whose non-blank network id equals the id
                    // stored in the open dialog's DialogData. For example, if the dialog was
                    // opened for id "42" and the list holds ids "7" and "42", the second one
                    // matches.
                    IConferenceParticipant participant = exitedParticipants.Find(exitedParticipant =>
                        !string.IsNullOrWhiteSpace(exitedParticipant.NetworkId) &&
                        exitedParticipant.NetworkId == confirmationDialogWindow.ConfirmationDialogViewModel.DialogData as string
                        );

                    if (participant != null)
                    {
                        // Closes the pending confirmation before reporting the error, so the
                        // promotion can no longer be confirmed for a participant who has left.
                        confirmationDialogWindow.Close();

                        ErrorDialog errorView = new ErrorDialog
                        {
                            ErrorDialogViewModel = new ErrorDialogViewModel
                            {
                                Title               = Properties.Resources.Dialog_ErrorWhileProcessingRequest_WindowTitle,
                                ErrorMessage        = Properties.Resources.Dialog_ErrorWhileProcessingRequest_AttentionText,
                                ConfirmButtonText   = Properties.Resources.ButtonText_Confirm
                            }
                        };
                        // The error dialog is shown without an owner window here, unlike the one
                        // from DisplayErrorDialog.
                        errorView.ShowErrorDialog();
                    }
                }
            }
        }

        /// <summary>
        /// <para>Shows an error dialog if a participant disconnects while a promote command
        /// is being processed.</para>
        /// </summary>
        /// <param name="disconnectedParticipant">The disconnected participant</param>
        public void ShowErrorDialogIfParticipantDisconnectsWhileBeingPromoted(IConferenceParticipant disconnectedParticipant)
        {
            // Handles a single departure the same way as the list overload, but does not check the
            // network id for blanks.
            if (disconnectedParticipant != null)
            {
                if ((confirmationDialogWindow != null) &&
                    (disconnectedParticipant.NetworkId == confirmationDialogWindow.ConfirmationDialogViewModel.DialogData as string))
                {
                    // Closing clears confirmationDialogWindow through the Closed handler before
                    // the error dialog appears.
                    confirmationDialogWindow.Close();
                    ErrorDialog errorView = new ErrorDialog
                    {
                        ErrorDialogViewModel = new ErrorDialogViewModel
                        {
                            Title               = Properties.Resources.Dialog_ErrorWhileProcessingRequest_WindowTitle,
                            ErrorMessage        = Properties.Resources.Dialog_ErrorWhileProcessingRequest_AttentionText,
                            ConfirmButtonText   = Properties.Resources.ButtonText_Confirm
                        }
                    };
                    errorView.ShowErrorDialog();
                }
            }
        }

        /// <summary>
        /// <para>
        /// Creates a modal confirmation dialog and displays it.
        /// </para>
        /// <para>
        /// Subscribes to the dialog's Closed event.
        /// </para>
        /// </summary>
        /// <param name="dialogDataContext">An instance of ConfirmationDialogViewModel used as the dialog's view model.</param>
        private void CreateModalDialogAndNotifyUser(ConfirmationDialogViewModel dialogDataContext)
        {
            // The reference is kept so that CloseOpenModals and the disconnect checks can reach
            // the open dialog.
            confirmationDialogWindow = new ConfirmationDialog
            {
                ConfirmationDialogViewModel = dialogDataContext
            };
            // Subscribed before showing, so the field is cleared however the dialog ends.
            confirmationDialogWindow.Closed += new System.EventHandler(ConfirmationDialogClosedEventHandler);
            confirmationDialogWindow.ShowConfirmationDialog();
        }

        private void PromoteDialogDataContextExecuteConfirmedEventHandler(object sender, EventArgs e)
        {
            // Sends the moderator request for whichever row is selected when the user confirms.
            sessionService.RequestConferenceMakeModerator(conference, SelectedRosterItem.Participant.NetworkId);
        }

        private void ConfirmationDialogClosedEventHandler(object sender, EventArgs e)
        {
            // Once this is null, the disconnect checks and CloseOpenModals treat no dialog as
            // open.
            confirmationDialogWindow = null;
        }

        /// <summary>
        /// Re-queries CanExecute on every command placed in the roster menus.
        /// </summary>
        private void RaiseCommandCanExecuteChanged()
        {
            CallContactCommand.RaiseCanExecuteChanged();
            CallContactHeaderCommand.RaiseCanExecuteChanged();
            InstantMessageCommand.RaiseCanExecuteChanged();
            instantMessageHeaderCommand.RaiseCanExecuteChanged();
            EmailContactCommand.RaiseCanExecuteChanged();
            EmailHeaderCommand.RaiseCanExecuteChanged();
            SilenceSelectedCommand.RaiseCanExecuteChanged();
            UnsilenceSelectedCommand.RaiseCanExecuteChanged();
            DropSelectedCommand.RaiseCanExecuteChanged();
            PromoteParticipantToModeratorCommand.RaiseCanExecuteChanged();
            PromoteParticipantToPresenterCommand.RaiseCanExecuteChanged();
            DemotePresenterToParticipantCommand.RaiseCanExecuteChanged();
            ClearRaisedHandCommand.RaiseCanExecuteChanged();
            RaiseHandCommand.RaiseCanExecuteChanged();
            UnholdSelectedCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// An instance of the error dialog window that informs users of errors
        /// not raised back to the client by the conferencing server.
        /// </summary>
        private CommonViews.View.ErrorDialog errorWindow;
        /// <summary>
        /// Builds an error dialog owned by the application's main window and keeps it in
        /// errorWindow, replacing any earlier one. CallContactCommandExecute passes an empty title.
        /// </summary>
        private void DisplayErrorDialog(string title, string subject, string text)
        {
            errorWindow = new CommonViews.View.ErrorDialog
            {
                ErrorDialogViewModel = new CommonViews.ViewModel.ErrorDialogViewModel
                {
                    Title               = title,
                    ErrorSubject        = subject,
                    ErrorMessage        = text,
                    ConfirmButtonText   = Properties.Resources.ButtonText_Confirm
                },
                Owner = System.Windows.Application.Current.MainWindow
            };

            // Shows the dialog that was just built and stored in errorWindow.
            errorWindow.ShowErrorDialog();
        }
    }
}
