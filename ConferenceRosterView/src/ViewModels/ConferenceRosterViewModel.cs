using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using DalteRix.Client.Library.Base;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Core;
using Flare.Framework.Interfaces;
using Flare.InstantMessage.Interfaces;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace ConferenceRosterView.ViewModels
{
    /// <summary>
    /// Roster panel view model: follows the conference that became active last and keeps one
    /// ConferenceRosterItemViewModel per participant in CurrentConference, whose commands act on
    /// the selected participant. CurrentConference is null while no conference is active.
    /// </summary>
    public class ConferenceRosterViewModel : FanViewModelBase, IConferenceRosterViewModel
    {
        private readonly ISessionService sessionService;
        private readonly IInstantMessageWindowManager instantMessageWindowManager;
        private readonly IEmailSender emailSender;
        private readonly IInstantMessageService instantMessageService;
        private readonly IConfigurationService configurationService;
        private ConferenceViewModelState currentConference;
        private ConferenceRosterItemViewModel selectedRosterItem;

        public ConferenceRosterViewModel(ISessionService sessionService,
            IInstantMessageWindowManager instantMessageWindowManager,
            IEmailSender emailSender,
            IInstantMessageService instantMessageService,
            IConfigurationService configurationService)
        {
            this.sessionService = sessionService;
            this.instantMessageWindowManager = instantMessageWindowManager;
            this.emailSender = emailSender;
            this.instantMessageService = instantMessageService;
            this.configurationService = configurationService;

            Title = Properties.Resources.Label_Conference;
            ConferenceParticipantsSelectionChangedCommand = new ListViewSelectionChangedCommand<ConferenceRosterItemViewModel>(ConferenceParticipantsSelectionChanged);
            JumpCommand = new DelegateCommand<string>(JumpCommandExecute, JumpCommandCanExecute);

            // JumpCommand must exist before any handler runs, because the handlers reach the
            // CurrentConference setter, which calls JumpCommand.RaiseCanExecuteChanged.
            sessionService.SessionStateChanged += SessionStateChangedEventHandler;
            sessionService.ConferenceParticipantsListChanged += ConferenceParticipantsListChangedEventHandler;
            sessionService.ConferenceChanged += ConferenceChangedEventHandler;
        }

        #region Properties

        public ListViewSelectionChangedCommand<ConferenceRosterItemViewModel> ConferenceParticipantsSelectionChangedCommand { get; set; }

        public DelegateCommand<string> JumpCommand { get; set; }

        /// <summary>
        /// The selection is handed on to CurrentConference, whose commands read it there.
        /// </summary>
        public ConferenceRosterItemViewModel SelectedRosterItem
        {
            get
            {
                return selectedRosterItem;
            }

            set
            {
                selectedRosterItem = value;
                // While no conference is shown, only the local field changes. ShowConference
                // clears the selection again before a new state is attached.
                if (CurrentConference != null)
                {
                    CurrentConference.SelectedRosterItem = value;
                }

                OnPropertyChanged("SelectedRosterItem");
            }
        }

        public ConferenceViewModelState CurrentConference
        {
            get
            {
                return currentConference;
            }

            set
            {
                currentConference = value;
                OnPropertyChanged("CurrentConference");
                // The letter buttons depend on the conference, so their enabled state is requeried
                // whenever it is replaced or cleared.
                JumpCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Commands

        private void ConferenceParticipantsSelectionChanged(IList<ConferenceRosterItemViewModel> itemsAdded, IList<ConferenceRosterItemViewModel> itemsRemoved)
        {
            // When several items are added at once, the first one wins. A removal clears the
            // selection only if the removed items include the current one, so other removals leave
            // it in place.
            if (itemsAdded.Count > 0)
            {
                SelectedRosterItem = itemsAdded[0];
            }
            else if (itemsRemoved.Contains(SelectedRosterItem))
            {
                SelectedRosterItem = null;
            }
        }

        /// <summary>
        /// Selects the first participant whose index letter (FirstCharacter) is the given one,
        /// ignoring case; "#" selects the first whose letter is a digit.
        /// </summary>
        private void JumpCommandExecute(string letter)
        {
            // This searches ConferenceParticipants in collection order, not the sorted view, and
            // selects null when nothing matches. For example, "S" matches a participant whose
            // FirstCharacter is 's'.
            SelectedRosterItem = CurrentConference.ConferenceParticipants.FirstOrDefault(item => letter == "#"
                ? char.IsDigit(item.FirstCharacter)
                : string.Compare(item.FirstCharacter.ToString(), letter, true, CultureInfo.CurrentCulture) == 0);
        }

        /// <summary>
        /// A letter is enabled only when some participant is counted under it.
        /// </summary>
        private bool JumpCommandCanExecute(string letter)
        {
            if ((CurrentConference == null) || string.IsNullOrEmpty(letter))
            {
                return false;
            }

            // Count keys are one-character strings lower-cased in the current culture, so the
            // letter is lower-cased the same way. For example, "M" is enabled when a key "m"
            // exists.
            return (letter == "#")
                ? CurrentConference.ParticipantCountsGroupedByFirstLetterOfLastName.Exists(item => char.IsDigit(item.Key[0]))
                : CurrentConference.ParticipantCountsGroupedByFirstLetterOfLastName.Exists(item => item.Key == letter.ToLower(CultureInfo.CurrentCulture));
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// A conference that becomes active is shown; the shown one is cleared when it ends.
        /// Service events can arrive off the UI thread; each handler re-posts itself through the
        /// dispatcher.
        /// </summary>
        private void SessionStateChangedEventHandler(object sender, SessionStatusEventArgs e)
        {
            if (!CheckAccess())
            {
                // The same handler is queued with the same arguments and this call returns, so the
                // remaining steps run once, on the UI thread.
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler<SessionStatusEventArgs>(SessionStateChangedEventHandler), sender, e);
                return;
            }

            // Sessions that are not conferences are ignored.
            IAacConference conference = e.Session as IAacConference;
            if (conference == null)
            {
                return;
            }

            // An Active event for the conference already shown does not rebuild the state, so its
            // selection and open dialog survive.
            if (e.CurrentState == SessionState.Active && (CurrentConference == null || CurrentConference.Conference != conference))
            {
                ShowConference(conference);
            }
            else if (e.CurrentState == SessionState.Ended && CurrentConference != null && CurrentConference.Conference == conference)
            {
                // The dialog is closed while the state is still reachable. The selection is
                // cleared before CurrentConference becomes null, so the setter also clears it on
                // the ending state.
                CurrentConference.CloseOpenModals();
                SelectedRosterItem = null;
                CurrentConference = null;
            }
        }

        private void ConferenceParticipantsListChangedEventHandler(object sender, ConferenceParticipantsListEventArgs e)
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler<ConferenceParticipantsListEventArgs>(ConferenceParticipantsListChangedEventHandler), sender, e);
                return;
            }

            // Events for any conference other than the shown one are ignored.
            if (CurrentConference == null || CurrentConference.Conference != e.Session)
            {
                return;
            }

            ObservableCollection<ConferenceRosterItemViewModel> participants = CurrentConference.ConferenceParticipants;
            if (e.ExitedParticipants != null)
            {
                // ToList collects the matches first, because removing from participants while the
                // Where query is still enumerating it would throw.
                foreach (ConferenceRosterItemViewModel item in participants.Where(item => e.ExitedParticipants.Any(exited => IsSameParticipant(exited, item.Participant))).ToList())
                {
                    // The selection is cleared before removal, so the commands never act on a
                    // participant who has left.
                    if (item == SelectedRosterItem)
                    {
                        SelectedRosterItem = null;
                    }

                    participants.Remove(item);
                }

                // This runs after removal. It closes a pending promote dialog when its target is
                // among those who left.
                CurrentConference.ShowErrorDialogIfParticipantDisconnectsWhileBeingPromoted(e.ExitedParticipants);
            }

            if (e.EnteredParticipants != null)
            {
                // The Any check sees items added earlier in this loop. A participant already
                // present, or listed twice in one event, is therefore added only once.
                foreach (IConferenceParticipant participant in e.EnteredParticipants.Where(participant => !participants.Any(item => IsSameParticipant(participant, item.Participant))))
                {
                    participants.Add(new ConferenceRosterItemViewModel(configurationService.IsVideoEnabled, participant));
                }
            }

            // Reassigning the collection is how the state refreshes its letter counts.
            CurrentConference.ConferenceParticipants = participants;
            // Menus are rebuilt after the collection changes, so new participants get theirs in
            // the same pass.
            CurrentConference.UpdateRosterItemLocalCommands();
            JumpCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Moderation and other conference changes rebuild the participants' menus.
        /// </summary>
        private void ConferenceChangedEventHandler(object sender, ConferenceEventArgs e)
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler<ConferenceEventArgs>(ConferenceChangedEventHandler), sender, e);
                return;
            }

            if (CurrentConference != null && CurrentConference.Conference == e.Session)
            {
                CurrentConference.UpdateRosterItemLocalCommands();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Participants are matched by their network id; one without a network id only matches
        /// itself.
        /// </summary>
        private static bool IsSameParticipant(IConferenceParticipant participant, IConferenceParticipant other)
        {
            // A blank id on the first argument falls back to reference equality. Otherwise the
            // second participant's NetworkIdEquals decides.
            return string.IsNullOrWhiteSpace(participant.NetworkId)
                ? participant == other
                : other.NetworkIdEquals(participant.NetworkId);
        }

        private void ShowConference(IAacConference conference)
        {
            if (CurrentConference != null)
            {
                // The previous conference's confirmation dialog is closed before its state is
                // replaced.
                CurrentConference.CloseOpenModals();
            }

            // This is cleared while CurrentConference still points at the old state, so that
            // state's selection is cleared too.
            SelectedRosterItem = null;
            var state = new ConferenceViewModelState(sessionService, instantMessageWindowManager, emailSender)
            {
                InstantMessageService = instantMessageService,
                Session = conference,
                Conference = conference
            };
            state.ConferenceParticipants = new ObservableCollection<ConferenceRosterItemViewModel>(
                conference.ConferenceParticipants.Select(participant => new ConferenceRosterItemViewModel(configurationService.IsVideoEnabled, participant)));
            // Conference is set in the initializer above because this reads
            // conference.IsLocallyModerated. Assigning ConferenceParticipants just before has
            // already computed the letter counts.
            state.UpdateRosterItemLocalCommands();
            // This is assigned last, so bindings and JumpCommand only ever see a fully built
            // state.
            CurrentConference = state;
        }

        #endregion

        #region Freezable

        protected override Freezable CreateInstanceCore()
        {
            // The clone gets the same services and subscribes to the session events again through
            // the constructor.
            return new ConferenceRosterViewModel(sessionService, instantMessageWindowManager, emailSender, instantMessageService, configurationService);
        }

        #endregion
    }
}
