/*
 * Builds the four selection-bound commands, the four context-menu commands and the two open/close
 * commands once, then subscribes to the instant message service's session-created and
 * session-ended events, which add and remove the panel's entries. The selected entry drives
 * whether the call, video, e-mail and chat commands are enabled, and it supplies the contact for
 * calls and e-mail. Reset only detaches and empties the panel; SetService must follow it to
 * resolve the current service from the service locator and subscribe again. Calls go through
 * StartOutgoingCall, which checks the video licence, picks a number, creates a session, adds the
 * contact as participant and then starts the session.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using CustomControls;
using DalteRix.Client.Library.Base;
using Flare.AggregatedContactsService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.InstantMessage.CustomEventArgs;
using Flare.InstantMessage.Interfaces;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;

namespace InstantMessageView.ViewModels
{
    /// <summary>
    /// Instant message panel view model: one InstantMessageFanItemViewModel per conversation the
    /// instant message service has open, newest first. Opening an entry shows its chat window;
    /// closing it ends the conversation. The item view models share this panel's commands.
    /// </summary>
    public class InstantMessageFanViewModel : FanViewModelBase, IInstantMessageFanViewModel
    {
        private readonly IInstantMessageWindowManager instantMessageWindowManager;
        private readonly ISessionService sessionService;
        private readonly IConfigurationService configurationService;
        private readonly IEmailSender emailSender;
        /// <summary>
        /// Not readonly because SetService swaps the instance; the event handlers are attached to
        /// whatever instance this holds, so it is replaced only between DetachEventHandlers and
        /// AttachEventHandlers.
        /// </summary>
        private IInstantMessageService instantMessageService;
        /// <summary>
        /// The event handlers go through the FanItems property, so after the setter replaces the
        /// collection they add to and remove from the new one.
        /// </summary>
        private ObservableCollection<InstantMessageFanItemViewModel> fanItems = new ObservableCollection<InstantMessageFanItemViewModel>();
        private InstantMessageFanItemViewModel selectedItem;
        private bool isLoading;

        /// <summary>
        /// Every service passed in must be non-null: AttachEventHandlers subscribes to the instant
        /// message service at once and would throw a NullReferenceException on null.
        /// </summary>
        public InstantMessageFanViewModel(IInstantMessageService instantMessageService,
            IInstantMessageWindowManager instantMessageWindowManager,
            ISessionService sessionService,
            IConfigurationService configurationService,
            IEmailSender emailSender)
        {
            this.instantMessageService = instantMessageService;
            this.instantMessageWindowManager = instantMessageWindowManager;
            this.sessionService = sessionService;
            this.configurationService = configurationService;
            this.emailSender = emailSender;

            // The commands must exist before any item view model is built, because each item
            // keeps the instances it is given.
            InitializeCommands();
            Title = string.Empty;
            AttachEventHandlers();
        }

        #region Properties

        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        public ObservableCollection<InstantMessageFanItemViewModel> FanItems
        {
            get { return fanItems; }
            set
            {
                fanItems = value;
                OnPropertyChanged("FanItems");
            }
        }

        public InstantMessageFanItemViewModel SelectedItem
        {
            get { return selectedItem; }
            set
            {
                // Reassigning the same entry raises nothing, so the four command refreshes run
                // only on a real change of selection.
                if (selectedItem != value)
                {
                    selectedItem = value;
                    OnPropertyChanged("SelectedItem");

                    // These four commands have can-execute predicates that read SelectedItem, so
                    // they must be told to re-evaluate; the context-menu commands have no
                    // predicate and need no refresh.
                    CallContactCommand.RaiseCanExecuteChanged();
                    VideoCallContactCommand.RaiseCanExecuteChanged();
                    EmailContactCommand.RaiseCanExecuteChanged();
                    InstantMessageContactCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public DelegateCommand<string> CallContactCommand { get; set; }

        public DelegateCommand<string> VideoCallContactCommand { get; set; }

        public DelegateCommand<string> EmailContactCommand { get; set; }

        public DelegateCommand<object> InstantMessageContactCommand { get; set; }

        public DelegateCommand<string> ContextMenuCallContactCommand { get; private set; }

        public DelegateCommand<string> ContextMenuVideoCallContactCommand { get; private set; }

        public DelegateCommand<string> ContextMenuEmailContactCommand { get; private set; }

        public DelegateCommand<object> ContextMenuInstantMessageContactCommand { get; private set; }

        public DelegateCommand<string> OpenInstantMessageCommand { get; set; }

        public DelegateCommand<string> CloseInstantMessageCommand { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Detaches from the current service and empties the panel; SetService attaches to the
        /// service now registered.
        /// </summary>
        public override void Reset()
        {
            // Detaching comes first, so no created or ended event can change the list while it is
            // being emptied; nothing is attached again until SetService runs.
            DetachEventHandlers();
            // The selection is cleared before the entries go, so the four commands are refreshed
            // and SelectedItem never names an entry that has left the list.
            SelectedItem = null;
            FanItems.Clear();
        }

        public void SetService()
        {
            // Detached first, so handlers never fire twice when the locator returns the same
            // service again.
            DetachEventHandlers();
            // The locator may return the instance already held; because it was detached first, the
            // attach below leaves exactly one subscription per event.
            instantMessageService = ServiceLocator.Current.GetInstance<IInstantMessageService>();
            AttachEventHandlers();
        }

        #endregion

        #region Commands

        private void InitializeCommands()
        {
            CallContactCommand = new DelegateCommand<string>(CallContactCommandExecute, CallContactCommandCanExecute);
            VideoCallContactCommand = new DelegateCommand<string>(VideoCallContactCommandExecute, VideoCallContactCommandCanExecute);
            EmailContactCommand = new DelegateCommand<string>(EmailContactCommandExecute, EmailContactCommandCanExecute);
            InstantMessageContactCommand = new DelegateCommand<object>(InstantMessageContactCommandExecute, InstantMessageContactCommandCanExecute);

            // The context-menu commands are always enabled and act on the entry they belong to,
            // which is the selected one.
            ContextMenuCallContactCommand = new DelegateCommand<string>(CallContactCommandExecute);
            ContextMenuVideoCallContactCommand = new DelegateCommand<string>(VideoCallContactCommandExecute);
            ContextMenuEmailContactCommand = new DelegateCommand<string>(EmailContactCommandExecute);
            ContextMenuInstantMessageContactCommand = new DelegateCommand<object>(InstantMessageContactCommandExecute);

            // Open and close have no can-execute predicate and pass the session id straight to the
            // window manager, so they work whatever is selected.
            OpenInstantMessageCommand = new DelegateCommand<string>(sessionId => instantMessageWindowManager.OpenInstantMessageWindow(sessionId));
            CloseInstantMessageCommand = new DelegateCommand<string>(sessionId => instantMessageWindowManager.EndInstantMessageWindow(sessionId));
        }

        private bool CallContactCommandCanExecute(string targetNumber)
        {
            // The number argument is ignored; only the selected entry counts. An entry whose
            // contact has no phone numbers keeps the call button disabled.
            return (SelectedItem != null) && (SelectedItem.PhoneNumbers.Count > 0);
        }

        private void CallContactCommandExecute(string targetNumber)
        {
            StartOutgoingCall(targetNumber, CallingMode.AudioOnly);
        }

        private bool VideoCallContactCommandCanExecute(string targetNumber)
        {
            // Video calling needs all three: a selection, video enabled on that entry, and at
            // least one video number.
            return (SelectedItem != null) && SelectedItem.IsVideoEnabled && (SelectedItem.VideoNumbers.Count > 0);
        }

        private void VideoCallContactCommandExecute(string targetNumber)
        {
            StartOutgoingCall(targetNumber, CallingMode.Video);
        }

        private bool EmailContactCommandCanExecute(string email)
        {
            return (SelectedItem != null) && (SelectedItem.MailAddresses.Count > 0);
        }

        /// <summary>
        /// A null address means the main e-mail button was used, so the contact's default address
        /// is used.
        /// </summary>
        private void EmailContactCommandExecute(string email)
        {
            // Only null triggers the fallback, because ?? tests for null alone; an empty string is
            // passed on to the e-mail sender as it is.
            emailSender.SendEmailMessage(email ?? SelectedItem.Contact.DefaultEmailAddress);
        }

        private bool InstantMessageContactCommandCanExecute(object address)
        {
            // The parameter is ignored: any selection enables the chat command.
            return SelectedItem != null;
        }

        /// <summary>
        /// A chat address from the menu asks for the chat with that address; anything else shows
        /// the selected conversation's window.
        /// </summary>
        private void InstantMessageContactCommandExecute(object parameter)
        {
            // The as cast yields null for a string, for null and for any other type that is not an
            // IContactAddress, and all of those go to the else branch.
            var address = parameter as IContactAddress;
            if (address != null)
            {
                instantMessageWindowManager.RequestInstantMessageWindow(address);
            }
            else
            {
                instantMessageWindowManager.OpenInstantMessageWindow(SelectedItem.SessionId);
            }
        }

        #endregion

        #region Event Handlers

        private void AttachEventHandlers()
        {
            // The same method groups are subtracted in DetachEventHandlers; delegates built from
            // the same method on the same instance compare equal, so removal finds these
            // subscriptions.
            instantMessageService.InstantMessageSessionCreated += InstantMessageSessionCreatedEventHandler;
            instantMessageService.InstantMessageSessionEnded += InstantMessageSessionEndedEventHandler;
        }

        private void DetachEventHandlers()
        {
            instantMessageService.InstantMessageSessionCreated -= InstantMessageSessionCreatedEventHandler;
            instantMessageService.InstantMessageSessionEnded -= InstantMessageSessionEndedEventHandler;
        }

        /// <summary>
        /// A repeated created event for a listed session keeps the one entry; a new conversation
        /// goes to the top.
        /// </summary>
        private void InstantMessageSessionCreatedEventHandler(object sender, InstantMessageSessionEventArgs e)
        {
            // The check is by SessionId: if created fires twice for one session, the second call
            // returns here and the list keeps a single entry.
            if (FanItems.Any(item => item.SessionId == e.Session.SessionId))
            {
                return;
            }

            // The video flag is read once, when the entry is made. The commands are passed by
            // position, video call first and in an order unlike their declaration here, so this
            // list must match the parameter order of the item view model's constructor.
            FanItems.Insert(0, new InstantMessageFanItemViewModel(instantMessageService, configurationService.IsVideoEnabled, e.Session,
                VideoCallContactCommand,
                EmailContactCommand,
                CallContactCommand,
                InstantMessageContactCommand,
                ContextMenuCallContactCommand,
                ContextMenuVideoCallContactCommand,
                ContextMenuEmailContactCommand,
                ContextMenuInstantMessageContactCommand,
                OpenInstantMessageCommand,
                CloseInstantMessageCommand));
        }

        private void InstantMessageSessionEndedEventHandler(object sender, InstantMessageSessionEventArgs e)
        {
            // An ended event without a session is ignored, because its SessionId is needed for the
            // match below.
            if (e.Session == null)
            {
                return;
            }

            // ToList takes a snapshot first: removing from an ObservableCollection while a live
            // Where still enumerates it throws an InvalidOperationException.
            foreach (InstantMessageFanItemViewModel item in FanItems.Where(item => item.SessionId == e.Session.SessionId).ToList())
            {
                // The selection is cleared before the removal so the commands are refreshed and
                // the selection never points at a removed entry.
                if (item == SelectedItem)
                {
                    SelectedItem = null;
                }

                FanItems.Remove(item);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Places a call to the number with the selected conversation's contact. A null or empty
        /// number falls back to the contact's default phone address; with neither, no call is
        /// placed.
        /// </summary>
        private void StartOutgoingCall(string targetNumber, CallingMode callingMode)
        {
            // Without a video licence the user picks OK to place the call as audio only, or Cancel
            // to place no call at all.
            if (callingMode == CallingMode.Video && !configurationService.IsVideoLicensed)
            {
                if (!FlareMessageBox.DisplayMessage(FlareMessageBoxIcon.Hand, CommonViews.Properties.Resources.VideoNotLicensedMessage,
                    FlareMessageBoxButtonStyle.OKCancel, Application.Current.MainWindow))
                {
                    return;
                }

                // After OK, the call goes on down the same path as audio, with the downgraded mode
                // passed to RequestStartSession.
                callingMode = CallingMode.AudioOnly;
            }

            IContact contact = SelectedItem.Contact;
            // Example: targetNumber "" with default phone address "200" dials "200"; with a target
            // of "300" the default is not consulted at all.
            string numberOfPhone = string.IsNullOrEmpty(targetNumber) ? contact.DefaultPhoneAddress : targetNumber;
            if (string.IsNullOrEmpty(numberOfPhone))
            {
                return;
            }

            ITwoPartySession session;
            try
            {
                // Two ways out: a null session returns with no message, while an
                // InvalidOperationException is shown to the user with its message; any other
                // exception type is not caught here.
                session = sessionService.CreateOutgoingSession();
                if (session == null)
                {
                    return;
                }
            }
            catch (InvalidOperationException ex)
            {
                FlareMessageBox.DisplayMessage(FlareMessageBoxIcon.Error, ex.Message, FlareMessageBoxButtonStyle.OK, Application.Current.MainWindow);
                return;
            }

            // The participant is added before the start is requested, so the session starts with
            // the contact already in it.
            IParticipant participant = sessionService.CreateParticipant(numberOfPhone, contact.FullName, contact);
            sessionService.RequestAddParticipant(session, participant);
            sessionService.RequestStartSession(session, callingMode);
        }

        #endregion

        #region Freezable

        protected override Freezable CreateInstanceCore()
        {
            // The clone gets the same services, including whichever instant message service
            // SetService last installed; it builds its own commands, subscribes on its own and
            // starts with no entries.
            return new InstantMessageFanViewModel(instantMessageService, instantMessageWindowManager, sessionService, configurationService, emailSender);
        }

        #endregion
    }
}
