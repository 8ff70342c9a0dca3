using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using DalteRix.Client.Library.Base;
using CustomControls;
using Flare.AggregatedContactsService.Interfaces;
using Flare.CallHistory.CustomEventArgs;
using Flare.CallHistory.Interfaces;
using Flare.CallHistoryService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.InstantMessage.Interfaces;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace CallHistoryView.ViewModels
{
    /// <summary>
    /// Call history panel view model: one CallHistoryItemViewModel per call log entry of the call
    /// history service, newest first. From the selected entry the user calls back, sends an
    /// e-mail or starts an instant message; the item view models share this panel's commands.
    /// </summary>
    public class CallHistoryFanViewModel : FanViewModelBase, ICallHistoryFanViewModel
    {
        private readonly ICallHistoryService callHistoryService;
        private readonly ISessionService sessionService;
        private readonly IConfigurationService configurationService;
        private readonly IInstantMessageWindowManager instantMessageWindowManager;
        private readonly IEmailSender emailSender;
        private ObservableCollection<CallHistoryItemViewModel> historyItems = new ObservableCollection<CallHistoryItemViewModel>();
        private CallHistoryItemViewModel selectedItem;

        public CallHistoryFanViewModel(ICallHistoryService callHistoryService,
            ISessionService sessionService,
            IConfigurationService configurationService,
            IInstantMessageWindowManager instantMessageWindowManager,
            IEmailSender emailSender)
        {
            this.callHistoryService = callHistoryService;
            this.sessionService = sessionService;
            this.configurationService = configurationService;
            this.instantMessageWindowManager = instantMessageWindowManager;
            this.emailSender = emailSender;

            // The commands must exist before any item view model is built, because each item
            // keeps the instances it is given.
            InitializeCommands();
            Title = string.Empty;
            AttachEventHandlers();
            // Entries loaded before the panel was created are shown at once.
            LoadHistory();
        }

        #region Properties

        public ObservableCollection<CallHistoryItemViewModel> HistoryItems
        {
            get
            {
                return historyItems;
            }

            private set
            {
                historyItems = value;
                OnPropertyChanged("HistoryItems");
            }
        }

        public CallHistoryItemViewModel SelectedItem
        {
            get
            {
                return selectedItem;
            }

            set
            {
                if (selectedItem != value)
                {
                    selectedItem = value;
                    OnPropertyChanged("SelectedItem");

                    CallContactCommand.RaiseCanExecuteChanged();
                    VideoCallContactCommand.RaiseCanExecuteChanged();
                    EmailContactCommand.RaiseCanExecuteChanged();
                    InstantMessageContactCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public DelegateCommand<string> CallContactCommand { get; private set; }

        public DelegateCommand<string> VideoCallContactCommand { get; private set; }

        public DelegateCommand<string> EmailContactCommand { get; private set; }

        public DelegateCommand<object> InstantMessageContactCommand { get; private set; }

        public DelegateCommand<string> ContextMenuCallContactCommand { get; private set; }

        public DelegateCommand<string> ContextMenuVideoCallContactCommand { get; private set; }

        public DelegateCommand<string> ContextMenuEmailContactCommand { get; private set; }

        public DelegateCommand<object> ContextMenuInstantMessageContactCommand { get; private set; }

        #endregion

        #region Commands

        private bool CallContactCommandCanExecute(string targetNumber)
        {
            return SelectedItem != null;
        }

        /// <summary>
        /// A null number means the main call button was used: the call goes back to the far-end
        /// address of the call log entry.
        /// </summary>
        private void CallContactCommandExecute(string targetNumber)
        {
            StartOutgoingCall(targetNumber ?? SelectedItem.HistoryItem.FarEndAddress, CallingMode.AudioOnly);
        }

        private bool VideoCallContactCommandCanExecute(string targetNumber)
        {
            return (SelectedItem != null) && SelectedItem.IsVideoEnabled && (SelectedItem.VideoNumbers.Count > 0);
        }

        private void VideoCallContactCommandExecute(string targetNumber)
        {
            StartOutgoingCall(targetNumber ?? SelectedItem.HistoryItem.FarEndAddress, CallingMode.Video);
        }

        private bool EmailContactCommandCanExecute(string email)
        {
            return (SelectedItem != null) && (SelectedItem.MailAddresses.Count > 0);
        }

        /// <summary>
        /// A null address means the main e-mail button was used, so the default address of the
        /// entry's participant is used.
        /// </summary>
        private void EmailContactCommandExecute(string email)
        {
            emailSender.SendEmailMessage(email ?? SelectedItem.HistoryItem.Participants[0].DefaultEmailAddress);
        }

        private bool InstantMessageContactCommandCanExecute(object address)
        {
            return (SelectedItem != null) && (SelectedItem.InstantMessageAddresses.Count > 0);
        }

        /// <summary>
        /// Anything that is not an IContactAddress opens a chat with the participant's default
        /// chat address.
        /// </summary>
        private void InstantMessageContactCommandExecute(object parameter)
        {
            var address = parameter as IContactAddress;
            if (address == null)
            {
                instantMessageWindowManager.RequestInstantMessageWindow(SelectedItem.HistoryItem.Participants[0].DefaultChatAddress);
            }
            else
            {
                instantMessageWindowManager.RequestInstantMessageWindow(address);
            }
        }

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
        }

        #endregion

        #region Event Handlers

        private void AttachEventHandlers()
        {
            callHistoryService.HistoryReady += HistoryReadyEventHandler;
            callHistoryService.HistoryAdded += HistoryAddedEventHandler;
            callHistoryService.HistoryCleared += HistoryClearedEventHandler;
            callHistoryService.HistoryEntriesDeleted += HistoryEntriesDeletedEventHandler;
            callHistoryService.HistoryDeleted += HistoryDeletedEventHandler;
        }

        /// <summary>
        /// Detaches the handlers added in AttachEventHandlers.
        /// </summary>
        public override void Reset()
        {
            callHistoryService.HistoryReady -= HistoryReadyEventHandler;
            callHistoryService.HistoryAdded -= HistoryAddedEventHandler;
            callHistoryService.HistoryCleared -= HistoryClearedEventHandler;
            callHistoryService.HistoryEntriesDeleted -= HistoryEntriesDeletedEventHandler;
            callHistoryService.HistoryDeleted -= HistoryDeletedEventHandler;
        }

        /// <summary>
        /// Service events can arrive off the UI thread; each handler re-posts itself through the
        /// dispatcher and the work runs later on the UI thread.
        /// </summary>
        private void HistoryReadyEventHandler(object sender, EventArgs e)
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler(HistoryReadyEventHandler), sender, e);
            }
            else
            {
                LoadHistory();
            }
        }

        private void HistoryAddedEventHandler(object sender, HistoryAddedEventArgs e)
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler<HistoryAddedEventArgs>(HistoryAddedEventHandler), sender, e);
            }
            else
            {
                // The newest call goes to the top.
                HistoryItems.Insert(0, CreateHistoryItemViewModel(e.HistoryItem));
            }
        }

        private void HistoryClearedEventHandler(object sender, EventArgs e)
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler(HistoryClearedEventHandler), sender, e);
            }
            else
            {
                SelectedItem = null;
                HistoryItems.Clear();
            }
        }

        private void HistoryEntriesDeletedEventHandler(object sender, HistoryEntriesDeletedEventArgs e)
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler<HistoryEntriesDeletedEventArgs>(HistoryEntriesDeletedEventHandler), sender, e);
            }
            else
            {
                foreach (CallHistoryItemViewModel item in HistoryItems.Where(item => e.HistoryId.Contains(item.HistoryItem.SparkId)).ToList())
                {
                    if (item == SelectedItem)
                    {
                        SelectedItem = null;
                    }

                    HistoryItems.Remove(item);
                }
            }
        }

        /// <summary>
        /// A deletion in the service's history is shown by reloading the entries it still holds.
        /// </summary>
        private void HistoryDeletedEventHandler(object sender, HistoryDeletedEventArgs e)
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler<HistoryDeletedEventArgs>(HistoryDeletedEventHandler), sender, e);
            }
            else
            {
                LoadHistory();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rebuilds the list from the service's current entries, newest first.
        /// </summary>
        private void LoadHistory()
        {
            SelectedItem = null;
            HistoryItems = new ObservableCollection<CallHistoryItemViewModel>(
                callHistoryService.CallHistoryItems.OrderByDescending(item => item.StartTime).Select(CreateHistoryItemViewModel));
        }

        private CallHistoryItemViewModel CreateHistoryItemViewModel(IHistoryItem historyItem)
        {
            var itemViewModel = new CallHistoryItemViewModel(configurationService.IsVideoEnabled, historyItem,
                VideoCallContactCommand,
                EmailContactCommand,
                CallContactCommand,
                InstantMessageContactCommand,
                ContextMenuCallContactCommand,
                ContextMenuVideoCallContactCommand,
                ContextMenuEmailContactCommand,
                ContextMenuInstantMessageContactCommand);

            // The call counter is shown only where the service can count the calls.
            if (historyItem.CallHistoryCapabilities != null && historyItem.CallHistoryCapabilities.CanShowNumberOfCalls)
            {
                itemViewModel.IsCallCounterVisible = true;
                itemViewModel.NumberOfCalls = historyItem.NumberOfCalls.ToString();
            }

            return itemViewModel;
        }

        /// <summary>
        /// Places a call to the number, with the entry's first participant as the contact. A null
        /// or empty number falls back to the participant's default phone address; with neither, no
        /// call is placed and false is returned.
        /// </summary>
        private bool StartOutgoingCall(string targetNumber, CallingMode callingMode)
        {
            // Without a video licence the user picks OK to place the call as audio only, or Cancel
            // to place no call at all.
            if (callingMode == CallingMode.Video && !configurationService.IsVideoLicensed)
            {
                if (!ConfirmAudioOnlyCall())
                {
                    return false;
                }

                callingMode = CallingMode.AudioOnly;
            }

            IContact contact = SelectedItem.HistoryItem.Participants[0];
            string numberOfPhone = string.IsNullOrEmpty(targetNumber) ? contact.DefaultPhoneAddress : targetNumber;
            if (string.IsNullOrEmpty(numberOfPhone))
            {
                return false;
            }

            ITwoPartySession session;
            try
            {
                session = sessionService.CreateOutgoingSession();
                if (session == null)
                {
                    return false;
                }
            }
            catch (InvalidOperationException ex)
            {
                ShowError(ex.Message);
                return false;
            }

            IParticipant participant = sessionService.CreateParticipant(numberOfPhone, contact.FullName, contact);
            sessionService.RequestAddParticipant(session, participant);
            sessionService.RequestStartSession(session, callingMode);
            return true;
        }

        private static bool ConfirmAudioOnlyCall()
        {
            return FlareMessageBox.DisplayMessage(FlareMessageBoxIcon.Hand, CommonViews.Properties.Resources.VideoNotLicensedMessage,
                FlareMessageBoxButtonStyle.OKCancel, Application.Current.MainWindow);
        }

        private static void ShowError(string message)
        {
            FlareMessageBox.DisplayMessage(FlareMessageBoxIcon.Error, message, FlareMessageBoxButtonStyle.OK, Application.Current.MainWindow);
        }

        #endregion

        #region Freezable

        protected override Freezable CreateInstanceCore()
        {
            return new CallHistoryFanViewModel(callHistoryService, sessionService, configurationService, instantMessageWindowManager, emailSender);
        }

        #endregion
    }
}
