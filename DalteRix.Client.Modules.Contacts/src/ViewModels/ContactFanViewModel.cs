/*
 * Drives a WPF contact list ("fan"). It keeps a sorted, flagged copy of the contacts from the
 * aggregated contacts service, and shows either that copy, a subset filtered by a local multi-term
 * search, or the results of an asynchronous directory search. Prism commands for calling, video
 * calling, e-mail, instant messaging, adding, deleting and jumping by index letter act on
 * whichever contact is selected. Service events may arrive off the UI thread and are re-queued
 * onto the dispatcher before they touch the lists or the messages. A directory search id, guarded
 * by a lock, ties each directory result to the latest request so that older replies are dropped.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using DalteRix.Client.Library.Base;
using DalteRix.Client.Library.Controls.Enumerations;
using DalteRix.Client.Library.Enumerations;
using DalteRix.Client.Modules.Contacts.Enumerations;
using DalteRix.Client.Modules.Contacts.Models;
using DalteRix.Client.Modules.Contacts.Properties;
using CustomControls;
using Flare.AggregatedContactsService.CustomEventArgs;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.InstantMessage.Interfaces;
using Flare.LoginService.Enums;
using Flare.OnexPService.Interfaces;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using SparkManager;

using FlareConfigurationService = Flare.ConfigurationService.Interfaces.IConfigurationService;
using ConfigurationSettings = Flare.ConfigurationService.CustomEventArgs;
using Flare.LoginService.Interfaces;

namespace DalteRix.Client.Modules.Contacts.ViewModels
{
    /// <summary>
    /// Protected members (the search id, the last search expression, LocalContactsCopy, the search
    /// helpers and the event raisers) are what a subclass can reuse. AddContactCommandExecute is
    /// the only virtual command body.
    /// </summary>
    public class ContactFanViewModel : FanViewModelBase, IContactFanViewModel
    {
        /// <summary>
        /// Starts empty so that Count and Clear work before the first load. Most updates replace
        /// the whole collection through the People setter instead of editing it, so each
        /// replacement also recounts the index letters.
        /// </summary>
        private ObservableCollection<ContactViewModel> people = new ObservableCollection<ContactViewModel>();
        private bool isLoading = false;
        private string loadingMessage = Resources.Message_LoadingContacts;
        private string displayMessage = Resources.Message_NoContactsToDisplay;
        private ObservableCollection<AlphabeticalIndexItem> alphabeticalIndexItems;
        private ContactViewModel selectedContact;
        private string title;
        private IContactFanHeaderViewModel contactFanHeader;
        private ISearchOptionsViewModel searchOptions;
        /// <summary>
        /// Holds one entry per distinct first character of the visible contacts' SearchKey, keyed
        /// by that character in lowercase, with the number of contacts in that group.
        /// JumpCommandCanExecute reads it, and only CountContactsByFirstLetter rebuilds it.
        /// </summary>
        private List<KeyValuePair<string, int>> contactCountsGroupedByFirstLetterOfLastName = new List<KeyValuePair<string, int>>();
        private DelegateCommand<string> jumpCommand;
        private DelegateCommand<string> callContactCommand;
        private DelegateCommand<string> videoCallContactCommand;
        private DelegateCommand<string> emailContactCommand;
        private DelegateCommand<object> instantMessageContactCommand;
        private DelegateCommand<string> contextMenuCallContactCommand;
        private DelegateCommand<string> contextMenuVideoCallContactCommand;
        private DelegateCommand<string> contextMenuEmailContactCommand;
        private DelegateCommand<object> contextMenuInstantMessageContactCommand;
        private DelegateCommand<IContact> addContactCommand;
        private DelegateCommand<IContact> deleteContactCommand;
        private ISessionService sessionService;
        protected readonly IAggregatedContactsService aggregatedContactsService;
        private FlareConfigurationService configurationService;
        private IEmailSender emailSender;
        protected readonly IInstantMessageService instantMessageService;
        protected readonly ILoginService loginService;
        private readonly IInstantMessageWindowManager instantMessageWindowManager;
        protected readonly IAdapterService adapterService;
        /// <summary>
        /// Seeded from configuration in the constructor and changed by the UserEnableVideo setting
        /// handlers. Every ContactViewModel made by CreateContactViewModel receives the current
        /// value.
        /// </summary>
        private bool isVideoEnabled;
        /// <summary>
        /// Holds the trimmed text of the previous search. SearchStartedEventHandler does nothing
        /// when the new trimmed text equals it, and ResetFan empties it so that the next search
        /// always runs.
        /// </summary>
        protected string lastContactSearchExpression = string.Empty;
        /// <summary>
        /// The full, flagged and sorted contact list built by UpdateLocalContactsCopy. Local
        /// searches filter it, and People is rebuilt from it whenever a search ends or local mode
        /// is chosen.
        /// </summary>
        private List<ContactViewModel> localContactsCopy;
        /// <summary>
        /// -1 means that no directory result is awaited. Otherwise it is the id returned by
        /// StartDirectorySearch, and results carrying any other id are ignored.
        /// </summary>
        protected int enterpriseSearchId = -1;
        /// <summary>
        /// Guards enterpriseSearchId across the code that sends a request, receives results and
        /// cancels a search.
        /// </summary>
        private object lockEnterpriseSearch = new object();
        /// <summary>
        /// The single space used to split search text into terms and names into parts. It also
        /// replaces the punctuation removed from local search text.
        /// </summary>
        protected static readonly char[] searchTermsDelimiter = new[] { ' ' };

        /// <summary>
        /// The order of steps matters here. Commands are built before the index items that capture
        /// JumpCommand, and LocalContactsCopy exists before any service event can call a handler
        /// that reads it.
        /// </summary>
        public ContactFanViewModel(IAggregatedContactsService aggregatedContactsService,
            ISessionService sessionService,
            FlareConfigurationService configurationService,
            IInstantMessageService instantMessageService,
            ILoginService loginService,
            IInstantMessageWindowManager instantMessageWindowManager,
            IEmailSender emailSender,
            IAdapterService adapterService)
        {
            this.aggregatedContactsService = aggregatedContactsService;
            this.sessionService = sessionService;
            this.configurationService = configurationService;
            this.instantMessageService = instantMessageService;
            this.loginService = loginService;
            this.instantMessageWindowManager = instantMessageWindowManager;
            this.emailSender = emailSender;
            this.adapterService = adapterService;
            // Read once here; later changes arrive only through the SettingAdded and
            // SettingUpdated handlers.
            this.isVideoEnabled = configurationService.IsVideoEnabled;

            InitializeCommands();
            Title = string.Empty;
            // Must follow InitializeCommands, otherwise every index item would capture a null
            // JumpCommand.
            InitializeAlphabeticalIndexItems();
            LocalContactsCopy = new List<ContactViewModel>();

            // Subscribes to the service, configuration, header and search-options events, and
            // registers the window key handler.
            AttachEventHandlers();
        }

        #region Events

        /// <summary>
        /// Event that is raised when the add confirmation needs to be displayed.
        /// </summary>
        public event EventHandler AddConfirmationDialogLoading;

        /// <summary>
        /// Event that is raised when the delete confirmation needs to be displayed.
        /// </summary>
        public event EventHandler DeleteConfirmationDialogLoading;

        /// <summary>
        /// Event that is raised when the add contact failure dialog needs to be displayed.
        /// </summary>
        public event EventHandler<DataEventArgs<IList<IContact>>> AddContactFailedDialogLoading;

        /// <summary>
        /// Event that is raised when the delete contact failure dialog needs to be displayed.
        /// </summary>
        public event EventHandler<DataEventArgs<IList<IContact>>> DeleteContactFailedDialogLoading;

        #endregion

        #region Private and Internal Methods

        /// <summary>
        /// Attaches some event handlers.
        /// </summary>
        private void AttachEventHandlers()
        {
            // Contact Service
            aggregatedContactsService.ContactsLoading += ContactsLoadingEventHandler;
            aggregatedContactsService.ContactsReady += ContactsReadyEventHandler;
            aggregatedContactsService.ContactsCleared += ContactsClearedEventHandler;
            aggregatedContactsService.DirectorySearchCompleted += DirectorySearchCompletedEventHandler;
            aggregatedContactsService.ContactsAdded += ContactsAddedEventHandler;
            aggregatedContactsService.ContactsDeleted += ContactsDeletedEventHandler;
            aggregatedContactsService.ContactsUpdated += ContactsUpdatedEventHandler;

            // Configuration Service
            configurationService.SettingAdded += ConfigurationServiceSettingAddedHandler;
            configurationService.SettingUpdated += ConfigurationServiceSettingUpdatedHandler;

            // The first access to ContactFanHeader and SearchOptions creates their default
            // instances, so these handlers attach to those objects.
            ContactFanHeader.ShowSearchOptionsClicked += ShowSearchOptionsClickedEventHandler;
            ContactFanHeader.HideSearchOptionsClicked += HideSearchOptionsClickedEventHandler;
            ContactFanHeader.SearchCanceled += SearchCanceledEventHandler;
            ContactFanHeader.SearchStarted += SearchStartedEventHandler;

            SearchOptions.SettingFanHeaderBySearchMode += SettingContactFanHeaderBySearchModeEventHandler;
            SearchOptions.SearchOptionsToggleStateResetting += SearchOptionsToggleStateResettingEventHandler;
            SearchOptions.LocalSearchSelected += LocalSearchSelectedEventHandler;
            SearchOptions.EnterpriseSearchSelected += EnterpriseSearchSelectedEventHandler;
            // The header and the options panel both route their hide request to the same handler,
            // which hides the panel and unchecks the header toggle.
            SearchOptions.HideSearchOptionsClicked += HideSearchOptionsClickedEventHandler;

            // Register a KeyDown event handler on the Window.
            EventManager.RegisterClassHandler(typeof (Window), Keyboard.KeyDownEvent, new KeyEventHandler(KeyDownHandler), true);
        }

        /// <summary>
        /// Handles the KeyDown event on any window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            // Registered as a class handler on every Window with handledEventsToo set, so this
            // runs even when a focused control has already handled the key.
            var searchControlData = new SearchControlData { Key = e.Key };

            // Only Control is recorded as a modifier. Other modifiers leave ModifierKey at its
            // default, which sends F3 to the local branch.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                searchControlData.ModifierKey = ModifierKeys.Control;
            }

            switch (e.Key)
            {
                // Both branches first put the header into SearchActive and then pick the scope:
                // Ctrl+F3 chooses the directory search and plain F3 the local search. The same key
                // data is then passed to ActivateSearchCommand.
                case Key.F3:
                    if (searchControlData.ModifierKey == ModifierKeys.Control)
                    {
                        ContactFanHeader.ChangeState(SearchingState.SearchActive);
                        SearchOptions.ActivateEnterpriseSearch();
                    }
                    else
                    {
                        ContactFanHeader.ChangeState(SearchingState.SearchActive);
                        SearchOptions.ActivateLocalSearch();
                    }
                    ContactFanHeader.ActivateSearchCommand.Execute(searchControlData);
                    break;
                case Key.Escape:
                    // KeepActive is cleared before cancelling, the same flag
                    // ContactsDeletedEventHandler passes when it cancels a search.
                    searchControlData.KeepActive = false;
                    ContactFanHeader.CancelSearchCommand.Execute(searchControlData);
                    break;
            }

        }

        /// <summary>
        /// Detaches the handlers added in AttachEventHandlers, and those of the contacts shown and
        /// cached. The window key handler from RegisterClassHandler stays attached.
        /// </summary>
        public override void Reset()
        {
            RemoveEventHandlers();
            // Concatenating People with LocalContactsCopy also reaches view models that are shown
            // but not cached, such as directory results. A view model present in both lists has
            // RemoveEventHandlers called once for each list.
            People.Concat(LocalContactsCopy).ToList().ForEach(contact => contact.RemoveEventHandlers());

        }

        /// <summary>
        /// Removes event handlers.
        /// </summary>
        private void RemoveEventHandlers()
        {
            // Mirrors AttachEventHandlers one for one. A subscription added there needs a matching
            // removal here, otherwise Reset leaves it attached.
            aggregatedContactsService.ContactsLoading -= ContactsLoadingEventHandler;
            aggregatedContactsService.ContactsReady -= ContactsReadyEventHandler;
            aggregatedContactsService.ContactsCleared -= ContactsClearedEventHandler;
            aggregatedContactsService.DirectorySearchCompleted -= DirectorySearchCompletedEventHandler;
            aggregatedContactsService.ContactsAdded -= ContactsAddedEventHandler;
            aggregatedContactsService.ContactsDeleted -= ContactsDeletedEventHandler;
            aggregatedContactsService.ContactsUpdated -= ContactsUpdatedEventHandler;
            configurationService.SettingAdded -= ConfigurationServiceSettingAddedHandler;
            configurationService.SettingUpdated -= ConfigurationServiceSettingUpdatedHandler;
            ContactFanHeader.ShowSearchOptionsClicked -= ShowSearchOptionsClickedEventHandler;
            ContactFanHeader.HideSearchOptionsClicked -= HideSearchOptionsClickedEventHandler;
            ContactFanHeader.SearchCanceled -= SearchCanceledEventHandler;
            ContactFanHeader.SearchStarted -= SearchStartedEventHandler;
            SearchOptions.SettingFanHeaderBySearchMode -= SettingContactFanHeaderBySearchModeEventHandler;
            SearchOptions.SearchOptionsToggleStateResetting -= SearchOptionsToggleStateResettingEventHandler;
            SearchOptions.LocalSearchSelected -= LocalSearchSelectedEventHandler;
            SearchOptions.EnterpriseSearchSelected -= EnterpriseSearchSelectedEventHandler;
            SearchOptions.HideSearchOptionsClicked -= HideSearchOptionsClickedEventHandler;
        }

        /// <summary>
        /// Register events.
        /// </summary>
        private void RegisterEvents()
        {
            // Subscribes to a subset of the service events. A delegate added with += runs once per
            // subscription, so adding these while the AttachEventHandlers subscriptions are still
            // in place makes each of these handlers run twice per event.
            aggregatedContactsService.ContactsReady += ContactsReadyEventHandler;
            aggregatedContactsService.DirectorySearchCompleted += DirectorySearchCompletedEventHandler;
            aggregatedContactsService.ContactsAdded += ContactsAddedEventHandler;
        }

        /// <summary>
        /// Unregister events.
        /// </summary>
        private void UnregisterEvents()
        {
            // Removes one subscription of each of the three handlers that RegisterEvents adds.
            aggregatedContactsService.ContactsReady -= ContactsReadyEventHandler;
            aggregatedContactsService.DirectorySearchCompleted -= DirectorySearchCompletedEventHandler;
            aggregatedContactsService.ContactsAdded -= ContactsAddedEventHandler;
        }

        #endregion
        #region Properties

        public override string Title
        {
            get
            {
                return title;
            }

            set
            {
                // No equality check, so assigning the same title still raises a change
                // notification.
                title = value;
                OnPropertyChanged("Title");
            }
        }

        public ContactViewModel SelectedContact
        {
            get
            {
                return selectedContact;
            }

            set
            {
                // Only a different, non-null contact is stored, and every command that depends on
                // SelectedContact is then told to re-query CanExecute. Assigning null is ignored
                // here; it is handled by the next block.
                if ((selectedContact != value) && (value != null))
                {
                    if (selectedContact != null)
                    {
                        selectedContact.ContactAdding -= ContactAddingEventHandler;
                    }

                    selectedContact = value;
                    OnPropertyChanged("SelectedContact");

                    VideoCallContactCommand.RaiseCanExecuteChanged();
                    CallContactCommand.RaiseCanExecuteChanged();
                    EmailContactCommand.RaiseCanExecuteChanged();
                    InstantMessageContactCommand.RaiseCanExecuteChanged();
                    ContextMenuCallContactCommand.RaiseCanExecuteChanged();
                    ContextMenuVideoCallContactCommand.RaiseCanExecuteChanged();
                    ContextMenuEmailContactCommand.RaiseCanExecuteChanged();
                    ContextMenuInstantMessageContactCommand.RaiseCanExecuteChanged();
                    AddContactCommand.RaiseCanExecuteChanged();
                    DeleteContactCommand.RaiseCanExecuteChanged();
                }

                // Null is stored only when the list is empty. For example, JumpCommand finding no
                // match in a non-empty list keeps the current selection.
                if ((selectedContact != null) && (value == null) && (People.Count == 0))
                {
                    selectedContact.ContactAdding -= ContactAddingEventHandler;
                    selectedContact = value;
                }

                // Removing before adding keeps at most one ContactAdding subscription, even when
                // the same contact is assigned again.
                if (selectedContact != null)
                {
                    selectedContact.ContactAdding -= ContactAddingEventHandler;
                    selectedContact.ContactAdding += ContactAddingEventHandler;
                }

                // Runs on every assignment, including a rejected null. The index highlight
                // therefore always follows the contact that is actually stored.
                UpdateSelectedAlphaIndex(selectedContact);
            }
        }

        public ObservableCollection<ContactViewModel> People
        {
            get
            {
                return people;
            }

            set
            {
                people = value;
                OnPropertyChanged("People");
                // Recounts the index letters for the new list, so that the jump letters enable and
                // disable to match what is shown.
                CountContactsByFirstLetter();
            }
        }

        public bool IsLoading
        {
            get
            {
                return isLoading;
            }

            protected set
            {
                if (isLoading != value)
                {
                    isLoading = value;
                    // The message is picked from the header's search mode at the moment loading
                    // starts. Turning loading off leaves the last message in place.
                    if (isLoading)
                    {
                        if (ContactFanHeader.SearchMode == SearchMode.Local)
                        {
                            LoadingMessage = Resources.Message_LoadingContacts;
                        }
                        else
                        {
                            LoadingMessage = Resources.Message_SearchInProgress;
                        }
                    }

                    OnPropertyChanged("IsLoading");
                }
            }
        }

        public string LoadingMessage
        {
            get
            {
                return loadingMessage;
            }

            private set
            {
                if (loadingMessage != value)
                {
                    loadingMessage = value;
                    OnPropertyChanged("LoadingMessage");
                }
            }
        }

        public string DisplayMessage
        {
            get
            {
                return displayMessage;
            }

            protected set
            {
                if (displayMessage != value)
                {
                    displayMessage = value;
                    OnPropertyChanged("DisplayMessage");
                }
            }
        }

        public ObservableCollection<AlphabeticalIndexItem> AlphabeticalIndexItems
        {
            get
            {
                return alphabeticalIndexItems;
            }

            set
            {
                alphabeticalIndexItems = value;
                OnPropertyChanged("AlphabeticalIndexItems");
            }
        }

        public IContactFanHeaderViewModel ContactFanHeader
        {
            get
            {
                // Created on first read if none has been assigned. In practice this happens during
                // construction, in AttachEventHandlers.
                return contactFanHeader ?? (contactFanHeader = new ContactFanHeaderViewModel());
            }

            set
            {
                contactFanHeader = value;
                OnPropertyChanged("ContactFanHeader");
            }
        }

        public ISearchOptionsViewModel SearchOptions
        {
            get
            {
                // Lazily created in the same way as ContactFanHeader, and also first read in
                // AttachEventHandlers.
                if (searchOptions == null)
                {
                    searchOptions = new SearchOptionsViewModel();
                }

                return searchOptions;
            }

            set
            {
                searchOptions = value;
                OnPropertyChanged("SearchOptions");
            }
        }

        protected List<ContactViewModel> LocalContactsCopy
        {
            get => localContactsCopy;
            set => localContactsCopy = value;
        }
        #endregion
        #region Commands

        #region JumpCommand

        public DelegateCommand<string> JumpCommand
        {
            get
            {
                return jumpCommand;
            }

            set
            {
                jumpCommand = value;
                OnPropertyChanged("JumpCommand");
            }
        }

        /// <summary>
        /// "#" finds the first visible contact whose SearchKey starts with a digit. Any other
        /// letter finds the first SearchKey starting with it, ignoring case. The search follows
        /// People order. When nothing matches, null is assigned, which SelectedContact ignores
        /// unless the list is empty.
        /// </summary>
        private void JumpCommandExcecute(string parameter)
        {
            ContactViewModel selectedContact;
            if (parameter == "#")
            {
                selectedContact = People.Where(contactViewModel => (!string.IsNullOrEmpty(contactViewModel.Contact.SearchKey) && (contactViewModel.Contact.SearchKey[0] >= '0'
                                                                                                   && contactViewModel.Contact.SearchKey[0] <= '9'))).FirstOrDefault();
            }
            else
            {
                selectedContact = People.Where(contactViewModel => (!string.IsNullOrEmpty(contactViewModel.Contact.SearchKey) && (contactViewModel.Contact.SearchKey.StartsWith(parameter, StringComparison.CurrentCultureIgnoreCase)))).FirstOrDefault();
            }
            SelectedContact = selectedContact;
        }

        private bool JumpCommandCanExecute(string parameter)
        {
            bool canExecute = false;

            if ((People != null) && (People.Count > 0) && (parameter != null))
            {
                // Compares the whole entry key with the lowercased parameter, so only
                // single-character parameters can match. For example, with keys "Adams", "baker"
                // and "7eleven" the entries are a, b and 7: "B" enables, "#" enables because of 7,
                // and "C" stays disabled.
                if ((parameter == "#") && (contactCountsGroupedByFirstLetterOfLastName.Exists(item => (item.Key[0] >= '0') && (item.Key[0] <= '9'))))
                {
                    canExecute = true;
                }
                else if (contactCountsGroupedByFirstLetterOfLastName.Exists(item => item.Key == parameter.ToLower(CultureInfo.CurrentCulture)))
                {
                    canExecute = true;
                }
            }
            return canExecute;
        }

        #endregion

        #region CallContactCommand

        public DelegateCommand<string> CallContactCommand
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

        private bool CallContactCommandCanExecute(string targetNumber)
        {
            // Re-queried whenever SelectedContact changes, because the setter raises
            // CanExecuteChanged on every contact command.
            return (SelectedContact != null) && SelectedContact.PhoneCallIconEnabled;
        }

        private void CallContactCommandExecute(string targetNumber)
        {
            // A null parameter comes from the main call button and falls back to the first listed
            // number. A context menu passes the chosen number. Indexing [0] requires a non-empty
            // PhoneNumbers list.
            if (targetNumber == null)
            {
                targetNumber = SelectedContact.PhoneNumbers[0].Number;
            }

            // Clears the contact's context-menu flag before placing the call.
            SelectedContact.IsContextMenuOpen = false;

            StartOutgoingCall(targetNumber, CallingMode.AudioOnly);
        }

        #endregion

        #region VideoCallContactCommand

        public DelegateCommand<string> VideoCallContactCommand
        {
            get
            {
                return videoCallContactCommand;
            }

            set
            {
                videoCallContactCommand = value;
                OnPropertyChanged("VideoCallContactCommand");
            }
        }

        private bool VideoCallContactCommandCanExecute(string targetNumber)
        {
            return (SelectedContact != null) && SelectedContact.VideoIconEnabled;
        }

        private void VideoCallContactCommandExecute(string targetNumber)
        {
            // Uses the same fallback to the first phone number as the audio call. It then clears
            // the contact's video number menu flag and starts the call in video mode, which
            // StartOutgoingCall may lower to audio.
            if (targetNumber == null)
            {
                targetNumber = SelectedContact.PhoneNumbers[0].Number;
            }

            SelectedContact.CanShowVideoNumbersContextMenu = false;

            StartOutgoingCall(targetNumber, CallingMode.Video);
        }

        #endregion


        #region EmailContactCommand

        public DelegateCommand<string> EmailContactCommand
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

        private void EmailContactCommandExecute(string email)
        {
            if (email == null)
            {
                // A null address falls back to the contact's default e-mail address. The address
                // is passed to the e-mail sender without any further check.
                email = SelectedContact.Contact.DefaultEmailAddress;
            }

            SelectedContact.CanShowMailContextMenu = false;

            emailSender.SendEmailMessage(email);
        }


        private bool EmailContactCommandCanExecute(string email)
        {
            return (SelectedContact != null) && SelectedContact.EmailIconEnabled;
        }

        #endregion

        #region InstantMessageContactCommand

        public DelegateCommand<object> InstantMessageContactCommand
        {
            get
            {
                return instantMessageContactCommand;
            }

            set
            {
                instantMessageContactCommand = value;
                OnPropertyChanged("InstantMessageContactCommand");
            }
        }


        private void InstantMessageContactCommandExecute(object parameter)
        {
            // Any parameter that is not an IContactAddress, null included, opens a window for the
            // contact's default chat address and leaves the context-menu flag unchanged. A
            // specific address clears the flag first.
            var address = parameter as IContactAddress;
            if (address == null)
            {
                instantMessageWindowManager.RequestInstantMessageWindow(SelectedContact.Contact.DefaultChatAddress);
            }
            else
            {
                SelectedContact.CanShowInstantMessageContextMenu = false;

                instantMessageWindowManager.RequestInstantMessageWindow(address);
            }
        }

        private bool InstantMessageContactCommandCanExecute(object address)
        {
            return (SelectedContact != null) && SelectedContact.InstantMessageIconEnabled;
        }

        #endregion

        #region ContextMenuCallContactCommand

        public DelegateCommand<string> ContextMenuCallContactCommand
        {
            get
            {
                return contextMenuCallContactCommand;
            }

            set
            {
                contextMenuCallContactCommand = value;
                OnPropertyChanged("ContextMenuCallContactCommand");
            }
        }

        private void ContextMenuCallContactCommandExecute(string parameter)
        {
            // Goes through CallContactCommand.Execute, while the video and instant-message context
            // commands call their execute methods directly. In every case the menu item's
            // parameter supplies the target.
            CallContactCommand.Execute(parameter);
        }

        private bool ContextMenuCallContactCommandCanExecute(string parameter)
        {
            // Always true, so context-menu items stay enabled whatever the selection. The main
            // command's execute method still reads SelectedContact.
            return true;
        }

        #endregion

        #region ContextMenuVideoCallContactCommand

        public DelegateCommand<string> ContextMenuVideoCallContactCommand
        {
            get
            {
                return contextMenuVideoCallContactCommand;
            }

            set
            {
                contextMenuVideoCallContactCommand = value;
                OnPropertyChanged("ContextMenuVideoCallContactCommand");
            }
        }

        private void ContextMenuVideoCallContactCommandExecute(string parameter)
        {
            VideoCallContactCommandExecute(parameter);
        }

        private bool ContextMenuVideoCallContactCommandCanExecute(string parameter)
        {
            return true;
        }

        #endregion

        #region ContextMenuInstantMessageContactCommand

        public DelegateCommand<object> ContextMenuInstantMessageContactCommand
        {
            get
            {
                return contextMenuInstantMessageContactCommand;
            }

            set
            {
                contextMenuInstantMessageContactCommand = value;
                OnPropertyChanged("ContextMenuInstantMessageContactCommand");
            }
        }

        private void ContextMenuInstantMessageContactCommandExecute(object parameter)
        {
            InstantMessageContactCommandExecute(parameter);
        }

        private bool ContextMenuInstantMessageContactCommandCanExecute(object parameter)
        {
            return true;
        }

        #endregion

        #region ContextMenuEmailContactCommand

        public DelegateCommand<string> ContextMenuEmailContactCommand
        {
            get
            {
                return contextMenuEmailContactCommand;
            }

            set
            {
                contextMenuEmailContactCommand = value;
                OnPropertyChanged("ContextMenuEmailContactCommand");
            }
        }

        private void ContextMenuEmailContactCommandExecute(string parameter)
        {
            EmailContactCommand.Execute(parameter);
        }

        private bool ContextMenuEmailContactCommandCanExecute(string parameter)
        {
            return true;
        }

        #endregion

        #region AddContactCommand

        public DelegateCommand<IContact> AddContactCommand
        {
            get
            {
                return addContactCommand;
            }

            set
            {
                addContactCommand = value;
                OnPropertyChanged("AddContactCommand");
            }
        }

        protected virtual void AddContactCommandExecute(IContact contact)
        {
            // Only raises AddConfirmationDialogLoading. The command is built without a CanExecute,
            // so Prism treats it as always executable. It is virtual, so a derived fan can replace
            // this step.
            OnAddConfirmationDialogLoading(EventArgs.Empty);
        }

        #endregion

        #region DeleteContactCommand

        public DelegateCommand<IContact> DeleteContactCommand
        {
            get
            {
                return deleteContactCommand;
            }

            set
            {
                deleteContactCommand = value;
                OnPropertyChanged("DeleteContactCommand");
            }
        }

        private void DeleteContactCommandExecute(IContact contact)
        {
            // Only raises DeleteConfirmationDialogLoading. Enablement comes from
            // DeleteContactCommandCanExecute, which reads the selected contact's
            // CanEnableDeleteContact.
            OnDeleteConfirmationDialogLoading(EventArgs.Empty);
        }

        private bool DeleteContactCommandCanExecute(IContact contact)
        {
            return (SelectedContact != null) && SelectedContact.CanEnableDeleteContact;
        }

        #endregion

        #endregion

        #region Event Handlers

        private void ContactsClearedEventHandler(object sender, EventArgs e)
        {
            // When called off the UI thread, the same handler is queued on the dispatcher with the
            // same arguments and this call returns. The queued call then passes CheckAccess and
            // runs the real work, so the work runs only once, on the UI thread.
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler(ContactsClearedEventHandler), sender, e);
            }
            else
                ResetFan();
        }

        private void ContactsLoadingEventHandler(object sender, EventArgs e)
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler(ContactsLoadingEventHandler), sender, e);
            }
            else
            {
                // ResetFan sets a "no contacts" message, which is cleared here so that only the
                // loading message shows while IsLoading is on.
                ResetFan();
                DisplayMessage = string.Empty;
                IsLoading = true;
            }
        }

        protected void ContactsReadyEventHandler(object sender, EventArgs e)
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler(ContactsReadyEventHandler), sender, e);
            }
            else
            {
                IsLoading = false;
                // Rebuilds the flagged, sorted copy from the service's current contact list before
                // People is rebuilt from that copy.
                UpdateLocalContactsCopy();

                People = new ObservableCollection<ContactViewModel>(LocalContactsCopy);

                if (People.Count > 0)
                {
                    DisplayMessage = string.Empty;
                }
                else
                {
                    DisplayMessage = Resources.Message_NoContactsToDisplay;
                }

                // After a full load any search state is dropped and the header returns to
                // SearchInactive.
                ContactFanHeader.ChangeState(SearchingState.SearchInactive);
            }
        }

        protected void DirectorySearchCompletedEventHandler(object sender, DirectorySearchEventArgs e)
        {
            if (!CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler<DirectorySearchEventArgs>(DirectorySearchCompletedEventHandler), sender, e);
                return;
            }

            // The check and the list update run under the same lock as the sender and the
            // canceller. For example, after requests 4 and 5, a late result for 4 is dropped, and
            // after a cancel has set the id to -1 every result is dropped.
            lock (lockEnterpriseSearch)
            {
                if (enterpriseSearchId != e.SearchId)
                {
                    // This event doesn't correspond to the last successfully requested directory search
                    return;
                }

                // Directory results are sorted by SearchKey and wrapped in fresh view models. They
                // never pass through UpdateLocalContactsCopy, so they are flagged here instead.
                var searchResults = e.Results.OrderBy(contact => contact.SearchKey)
                    .Select(contact => CreateContactViewModel(contact))
                    .ToList();

                searchResults.ForEach(contact =>
                {
                    // Directory results cannot be deleted. Adding is offered only for entries
                    // without a contact id while the user is logged in, and the
                    // contact-information action is switched off for those entries.
                    contact.CanDeleteContact = false;

                    // Add contact is only available in these conditions.
                    if (!contact.Contact.HasContactId && (loginService.IsLoggedIn))
                    {
                        contact.CanAddContact = true;
                        contact.CanEnableAddContact = true;
						contact.CanGetContactInformation = false;
                    }
                });

                IsLoading = false;
                // With no results, People is left as it is. It was already emptied by ClearPeople
                // when the search started, so only the "no results" message is shown.
                if (searchResults.Count > 0)
                {
                    DisplayMessage = string.Empty;
                    People = new ObservableCollection<ContactViewModel>(searchResults);
                }
                else
                {
                    DisplayMessage = Resources.Message_NoSearchResultsFound;
                }
            }
        }

        protected void ContactsAddedEventHandler(object sender, ContactsAddedEventArgs e)
        {
            int peopleIndex = People.IndexOf(SelectedContact);

            // On success, either the whole copy is rebuilt from the service or the new contacts
            // are appended to the existing copy.
            if (!e.HasAddFailed)
            {
                if (e.IsReloadRequired)
                {
                    UpdateLocalContactsCopy();
                }
                else
                {
                    // Works on a new list so that LocalContactsCopy is replaced only after
                    // UpdateLocalContactsCopy has flagged and re-sorted every entry, the new ones
                    // included.
                    var updatedContacts =
                        new List<ContactViewModel>(LocalContactsCopy);
                    e.Contacts.ToList().ForEach(contact =>
                                           updatedContacts.Add(CreateContactViewModel(contact)));
                    UpdateLocalContactsCopy(updatedContacts);
                }

                // Any visible entry, such as a directory result, that the service matches to a
                // newly added contact is swapped for a fresh view model, which refreshes its add
                // state.
                UpdateSearchContactsAddState(e.Contacts.ToList());

                if (ContactFanHeader.SearchMode == SearchMode.Local)
                {
                    // In local mode People is rebuilt only when its size differs from the copy. An
                    // add that leaves the count unchanged keeps the current collection and its
                    // selection.
                    if (People.Count != LocalContactsCopy.Count)
                    {
                        People = new ObservableCollection<ContactViewModel>(LocalContactsCopy);
                    }
                }
            }
            else
            {
                // Failure is reported only in directory-search mode, and only when the selected
                // contact's add button was disabled. Re-enabling it lets the user try again, and
                // the failed contacts go to the failure dialog.
                if ((ContactFanHeader.SearchMode == SearchMode.Enterprise) && (SelectedContact != null) && !SelectedContact.CanEnableAddContact)
                {
                    SelectedContact.CanEnableAddContact = true;
                    OnAddContactFailedDialogLoading(new DataEventArgs<IList<IContact>>(e.Contacts));
                }
            }
        }

        private void ContactsDeletedEventHandler(object sender, ContactsDeletedEventArgs e)
        {
            // On success, either the whole copy is rebuilt from the service or each deleted
            // contact is removed from a copy of the list, which is then reflagged and re-sorted.
            if (!e.HasDeleteFailed)
            {
                if (e.IsReloadRequired)
                {
                    UpdateLocalContactsCopy();
                }
                else
                {
                    var updatedContacts = new List<ContactViewModel>(LocalContactsCopy);
                    e.Contacts.ToList().ForEach(deletedContact =>
                    {
                        // Matches by reference equality on IContact and removes every view model
                        // that wraps a deleted contact.
                        updatedContacts.RemoveAll(contact => contact.Contact == deletedContact);
                    });

                    UpdateLocalContactsCopy(updatedContacts);
                }

                if (ContactFanHeader.SearchMode == SearchMode.Local)
                {
                    // The position of the first deleted contact is taken before People is rebuilt,
                    // so the selection can move to the contact that took its place.
                    var indexOfDeletedContact = People.ToList().FindIndex(deletedContact => deletedContact.Contact == e.Contacts.FirstOrDefault());

                    People = new ObservableCollection<ContactViewModel>(LocalContactsCopy);

                    // The selection moves only when more than one contact remains. For example, if
                    // index 5 was deleted and 5 contacts remain, index 5 is out of range, so
                    // People[4] is selected. If 8 remain, People[5] is selected.
                    if (People.Count > 1)
                    {
                        if (indexOfDeletedContact >= 0)
                        {
                            if (People.Count > indexOfDeletedContact)
                            {
                                SelectedContact = People[indexOfDeletedContact];
                            }
                            else if (People.Count > indexOfDeletedContact - 1)
                            {
                                SelectedContact = People[indexOfDeletedContact - 1];
                            }
                        }
                    }

                    // Any local filter is cancelled after a delete, since People now shows the
                    // full copy.
                    ContactFanHeader.CancelSearchCommand.Execute(new SearchControlData() { KeepActive = false });
                }
            }
            else
            {
                // As with adds, the failure dialog appears only when the selected contact's delete
                // button was disabled. That button is re-enabled first.
                if ((SelectedContact != null) && !SelectedContact.CanEnableDeleteContact)
                {
                    SelectedContact.CanEnableDeleteContact = true;
                    OnDeleteContactFailedDialogLoading(new DataEventArgs<IList<IContact>>(e.Contacts));
                }
            }
        }

        private void ContactsUpdatedEventHandler(object sender, ContactsUpdatedEventArgs e)
        {
            foreach (IContact updatedContact in e.Contacts)
            {
                // Matches by ContactGuid and refreshes only the view models currently in People.
                // View models held only in LocalContactsCopy are not refreshed here.
                var contact = People.ToList().Find(updatedContactViewModel => (updatedContactViewModel.Contact.ContactGuid == updatedContact.ContactGuid));
                if (contact != null)
                {
                    contact.Update();
                }
            }
        }
        #endregion
        #region Local Contacts

        private void UpdateSearchContactsAddState(List<IContact> addedContacts)
        {
            addedContacts.ForEach(addedContact =>
            {
                // The snapshot of visible contacts is rebuilt for each added contact, because an
                // earlier pass may have replaced an entry in People.
                var peopleContacts = new List<IContact>();
                foreach (ContactViewModel contactViewModel in People.ToList())
                {
                    peopleContacts.Add(contactViewModel.Contact);
                }

                // Matching is left to the contacts service. Each added contact replaces at most
                // the one visible entry it returns.
                IContact matchingContact = aggregatedContactsService.FindMatchingContact(addedContact, peopleContacts);
                if (matchingContact != null)
                {
                    int indexOfMatchingContact = People.ToList().FindIndex(contact => contact.Contact == matchingContact);
                    if (indexOfMatchingContact >= 0)
                    {
                        // Assigning by index replaces the entry in place, so the list raises a
                        // replace notification instead of a rebuild. The new view model carries
                        // CreateContactViewModel's default flags.
                        People[indexOfMatchingContact] = CreateContactViewModel(addedContact);
                    }
                }
            });
        }

        private void UpdateLocalContactsCopy()
        {
            // Takes the service's contact list as it stands now and wraps every contact in a new
            // view model before flagging and sorting.
            IList<IContact> contacts = aggregatedContactsService.Contacts;
            var localContacts = new List<ContactViewModel>(contacts.Select(contact => CreateContactViewModel(contact)));
            UpdateLocalContactsCopy(localContacts);
        }

        private void UpdateLocalContactsCopy(List<ContactViewModel> localContacts)
        {
            localContacts.ForEach(contact =>
            {
                // Outlook contacts keep CanDeleteContact true but have the delete action disabled.
                // All other sources get it enabled. Add and the contact-information action start
                // off for every contact.
                if (contact.Contact.DataSource != ContactDataSource.TYPE.OUTLOOK)
                {
                    contact.CanDeleteContact = true;
                    contact.CanEnableDeleteContact = true;
                    contact.CanAddContact = false;
                    contact.CanGetContactInformation = false;
                }
                else
                {
                    contact.CanDeleteContact = true;
                    contact.CanEnableDeleteContact = false;
                    contact.CanAddContact = false;
                    contact.CanGetContactInformation = false;
                }

                // For the three listed contact types, and only while logged in, the contact's own
                // capabilities override the defaults set above.
                if ((contact.Contact.ContactType == ContactType.AcsContact
                     || contact.Contact.ContactType == ContactType.PpmContact
                     || contact.Contact.ContactType == ContactType.SipContact)
                    && (loginService.CurrentState == LoginState.LoggedIn))
                {
                    contact.CanAddContact = contact.Contact.ContactCapabilities.canAddContact;
                    contact.CanEnableAddContact = contact.Contact.ContactCapabilities.canEnableAddContact;
                    contact.CanDeleteContact = contact.Contact.ContactCapabilities.canDeleteContact;
                    contact.CanEnableDeleteContact = contact.Contact.ContactCapabilities.canEnableDeleteContact;

                    // Video flags come from the capabilities only when a default phone address
                    // exists. Otherwise they keep whatever CreateContactViewModel set.
                    if (!string.IsNullOrEmpty(contact.Contact.DefaultPhoneAddress))
                    {
                        contact.IsVideoEnabled = contact.Contact.ContactCapabilities.CanDoVideo;
                        contact.VideoIconEnabled = contact.Contact.ContactCapabilities.CanDoVideo;
                    }

                    contact.CanGetContactInformation = contact.Contact.ContactCapabilities.canGetContactInformation;
                }
            });

            // Contacts whose SearchKey starts with a digit, ordered by SearchKey.
            var numericContacts = localContacts
                .Where(contact => MatchNumericName(contact.Contact))
                .OrderBy(contact => contact.Contact.SearchKey)
                .ToList();

            // Sorted by last name, or by first name when the last name is blank, and then by first
            // name. For example, "Ann Lee", a contact with only the first name "Bo", and "Carl
            // Lee" sort as Bo, Ann Lee, Carl Lee.
            var alphaContacts = localContacts
                .Where(contact => MatchAlphaName(contact.Contact))
                .OrderBy(contact => !string.IsNullOrWhiteSpace(contact.Contact.ContactLastName) ? contact.Contact.ContactLastName : contact.Contact.ContactFirstName)
                .ThenBy(contact => contact.Contact.ContactFirstName)
                .ToList();

            // Alphabetic names come first and digit-led names follow. Contacts with a blank
            // SearchKey are in neither list, so they are dropped from the copy. Union also drops
            // repeated items, comparing them by the type's equality.
            LocalContactsCopy = new List<ContactViewModel>(alphaContacts.Union(numericContacts));
        }

        private bool MatchNumericName(IContact contact)
        {
            return IsSearchKeyValid(contact) && IsNameNumeric(contact);
        }

        private bool MatchAlphaName(IContact contact)
        {
            return IsSearchKeyValid(contact) && !IsNameNumeric(contact);
        }

        private bool IsSearchKeyValid(IContact contact)
        {
            return !string.IsNullOrWhiteSpace(contact.SearchKey);
        }

        private bool IsNameNumeric(IContact contact)
        {
            // Called only after IsSearchKeyValid through a short-circuit &&, so SearchKey[0]
            // always exists here.
            return (contact.SearchKey[0] >= '0') && (contact.SearchKey[0] <= '9');
        }

        protected ContactViewModel CreateContactViewModel(IContact contact)
        {
            // Every row shares this fan's command instances, whose execute methods act on
            // SelectedContact, and receives the current video setting and services.
            return new ContactViewModel(contact,
                CallContactCommand,
                VideoCallContactCommand,
                EmailContactCommand,
                InstantMessageContactCommand,
                ContextMenuCallContactCommand,
                ContextMenuVideoCallContactCommand,
                ContextMenuEmailContactCommand,
                ContextMenuInstantMessageContactCommand,
                AddContactCommand,
                DeleteContactCommand,
                BladeState.Normal,
                isVideoEnabled,
                instantMessageService,
                adapterService,
                loginService);
        }

        #endregion
        #region Search Enterprise Directory

        protected void ShowSearchOptionsClickedEventHandler(object sender, EventArgs e)
        {
            SearchOptions.ShowSearchOptions();
        }

        private void HideSearchOptionsClickedEventHandler(object sender, EventArgs e)
        {
            SearchOptions.HideSearchOptions();
            // Unchecking the header toggle keeps it in step with the panel that has just been
            // hidden.
            ContactFanHeader.IsToggleSearchOptionsChecked = false;
        }

        protected void SearchCanceledEventHandler(object sender, DataEventArgs<bool> e)
        {
            // In directory mode, and only when the search box is empty, the id is reset so that
            // late results are dropped, and the list is cleared. The index letters are recounted
            // in every mode.
            if (ContactFanHeader.SearchMode == SearchMode.Enterprise)
            {
                lock (lockEnterpriseSearch)
                {
                    if (string.IsNullOrWhiteSpace(ContactFanHeader.SearchText))
                    {
                        enterpriseSearchId = -1;
                        IsLoading = false;
                        ClearPeople();
                    }
                }
            }

            CountContactsByFirstLetter();
        }

        protected void SearchStartedEventHandler(object sender, DataEventArgs<ContactSearchCriteria> e)
        {
            ContactSearchCriteria searchCriteria = e.Value;

            // The trimmed text is compared with the previous search. Retyping the same text, or
            // adding trailing spaces, starts no new search.
            string newContactSearchExpression = searchCriteria.SearchText.Trim();

            if (lastContactSearchExpression != newContactSearchExpression)
            {
                // The list is emptied before either scope runs. A directory search therefore shows
                // nothing until its results arrive.
                ClearPeople();

                switch (e.Value.SearchMode)
                {
                    case SearchMode.Local:
                        // Every character that is not a word character, a hyphen or a space
                        // becomes a space. For example, "smith,j." becomes "smith j " and splits
                        // into the terms "smith" and "j".
                        string searchText = Regex.Replace(searchCriteria.SearchText.Trim(), @"[^\w\- ]",
                            Convert.ToString(searchTermsDelimiter.First()));

                        if (!string.IsNullOrWhiteSpace(searchText))
                        {
                            People =
                                new ObservableCollection<ContactViewModel>(
                                    RunLocalContactSearch(searchText.Split(searchTermsDelimiter,
                                        StringSplitOptions.RemoveEmptyEntries)));
                        }
                        else
                        {
                            // Text that is only punctuation, such as "!!!", leaves no terms, so
                            // the full local copy is shown.
                            People = new ObservableCollection<ContactViewModel>(LocalContactsCopy);
                        }

                        DisplayMessage = People.Count > 0 ? string.Empty : Resources.Message_NoContactsToDisplay;
                        break;
                    case SearchMode.Enterprise:
                        // The directory request receives the trimmed text without the punctuation
                        // replacement used by the local search.
                        SendEnterpriseSearchRequest(newContactSearchExpression);
                        break;
                }

            }

            // Stored even when it equals the previous text, so the next search compares against
            // this one.
            lastContactSearchExpression = newContactSearchExpression;
        }

        protected void SendEnterpriseSearchRequest(string newContactSearchExpression)
        {
            lock (lockEnterpriseSearch)
            {
                // A return value of -1 means that no search was started. The loading state is then
                // not entered, and any earlier request's results are now ignored because the id no
                // longer matches.
                enterpriseSearchId = aggregatedContactsService.StartDirectorySearch(newContactSearchExpression);

                if (enterpriseSearchId != -1)
                {
                    DisplayMessage = string.Empty;
                    IsLoading = true;
                }
            }
        }
        #endregion

        #region Search Options
        private void SettingContactFanHeaderBySearchModeEventHandler(object sender, DataEventArgs<SearchMode> e)
        {
            ContactFanHeader.SearchMode = e.Value;

            // Local and directory modes use resource texts. System and Personal show the enum
            // name, and any other value shows an empty string.
            ContactFanHeader.SelectedSearchModeText = e.Value == SearchMode.Local ? Resources.Menu_SearchOptions_Selection_MyContacts
                : e.Value == SearchMode.Enterprise ? Resources.Menu_SearchOptions_Selection_EnterpriseSearch
                    : e.Value == SearchMode.System ? e.Value.ToString()
                        : e.Value == SearchMode.Personal ? e.Value.ToString()
                            : string.Empty;

            if (ContactFanHeader.SearchMode == SearchMode.Enterprise)
            {
                // Choosing the directory scope immediately puts the header into the active search
                // state.
                ContactFanHeader.ChangeState(SearchingState.SearchActive);
            }
        }

        private void SearchOptionsToggleStateResettingEventHandler(object sender, EventArgs e)
        {
            ContactFanHeader.IsToggleSearchOptionsChecked = false;
        }

        /// <summary>
        /// Event handler called when the search option has changed to Local.
        /// </summary>
        private void LocalSearchSelectedEventHandler(object sender, EventArgs e)
        {
            ClearPeople();
            // Restores the full local copy and picks the matching message for an empty or
            // non-empty list.
            People = new ObservableCollection<ContactViewModel>(LocalContactsCopy);

            if (People.Count > 0)
            {
                DisplayMessage = string.Empty;
            }
            else
            {
                DisplayMessage = Resources.Message_NoContactsToDisplay;
            }
        }

        private void EnterpriseSearchSelectedEventHandler(object sender, EventArgs e)
        {
            // Switching to the directory scope leaves the list empty until a directory search
            // returns results.
            ClearPeople();
        }
        #endregion

        #region ContactViewModel attached properties event handlers

        protected IEnumerable<ContactViewModel> RunLocalContactSearch(params string[] searchTerms)
        {
            // Stays null until the first term's hits are read, so an empty term list returns null
            // rather than an empty set.
            HashSet<ContactViewModel> hitsOfAllSearchTerms = null;
            Dictionary<string, HashSet<ContactViewModel>> hitsOfEachSearchTerm = new Dictionary<string, HashSet<ContactViewModel>>();

            var currentCulture = Thread.CurrentThread.CurrentCulture;
            foreach (var searchTerm in searchTerms)
            {
                // A repeated term is searched only once, since the dictionary key already holds
                // its hits.
                if (!hitsOfEachSearchTerm.Keys.Contains(searchTerm))
                {
                    var searchTermLower = searchTerm.ToLower(currentCulture);
                    // A term hits a contact when any space-separated part of its first or last
                    // name starts with the term, ignoring case, or when any phone, e-mail or chat
                    // address contains the lowercased term.
                    var hits = new HashSet<ContactViewModel>(
                        LocalContactsCopy
                            .Where(contactViewModel =>
                            contactViewModel.Contact.ContactFirstName.Split(searchTermsDelimiter).ToList().Any(fnamePart => fnamePart.StartsWith(searchTerm, StringComparison.CurrentCultureIgnoreCase)) ||
                            contactViewModel.Contact.ContactLastName.Split(searchTermsDelimiter).ToList().Any(lnamePart => lnamePart.StartsWith(searchTerm, StringComparison.CurrentCultureIgnoreCase)) ||
                            contactViewModel.Contact.PhoneAddresses.Any(c => c.Address.ToLower(currentCulture).Contains(searchTermLower)) ||
                            contactViewModel.Contact.EmailAddresses.Any(c => c.Address.ToLower(currentCulture).Contains(searchTermLower)) ||
                            contactViewModel.Contact.ChatAddresses.Any(c => c.Address.ToLower(currentCulture).Contains(searchTermLower))).ToList());
                    hitsOfEachSearchTerm.Add(searchTerm, hits);
                }
            }

            // The result is the intersection of all the terms' hits, so a contact must match every
            // term. For example, "ann 555" keeps contacts named Ann… that also have "555" in some
            // address.
            foreach (var hitsOfSearchTerm in hitsOfEachSearchTerm.Values)
            {
                if (hitsOfAllSearchTerms == null)
                {
                    hitsOfAllSearchTerms = new HashSet<ContactViewModel>(hitsOfSearchTerm);
                    continue;
                }
                else
                {
                    hitsOfAllSearchTerms.IntersectWith(hitsOfSearchTerm);
                }
            }

            return hitsOfAllSearchTerms;
        }

        private void ContactAddingEventHandler(object sender, EventArgs e)
        {
            // The selected contact's own add request is routed to the same confirmation event that
            // AddContactCommand raises.
            OnAddConfirmationDialogLoading(EventArgs.Empty);
        }

        #endregion

        #region Configuration Events

        private void ConfigurationServiceSettingAddedHandler(object sender, ConfigurationSettings.SettingAddedEventArgs e)
        {
            // Only the UserEnableVideo setting is handled. A null value is ignored, and otherwise
            // its boolValue replaces the stored flag and is pushed to the visible contacts.
            if (e.SettingName == "UserEnableVideo")
            {
                var settingValue = e.SettingValue;
                if (settingValue != null)
                {
                    // The stored flag also reaches every contact view model created later, through
                    // CreateContactViewModel.
                    isVideoEnabled = settingValue.boolValue;
                    UpdateContactVideoSetting();
                }
            }
        }

        private void ConfigurationServiceSettingUpdatedHandler(object sender, ConfigurationSettings.SettingUpdatedEventArgs e)
        {
            if (e.SettingName == "UserEnableVideo")
            {
                var settingValue = e.SettingValue;
                if (settingValue != null)
                {
                    // Same handling as a newly added setting, so adding the setting and changing
                    // it have the same effect.
                    isVideoEnabled = settingValue.boolValue;
                    UpdateContactVideoSetting();
                }
            }
        }

        #endregion

        #region Custom Event Invokers

        protected void OnAddConfirmationDialogLoading(EventArgs e)
        {
            // The delegate is copied to a local first, so an unsubscribe between the null check
            // and the call cannot leave a null handler to invoke.
            EventHandler handler = AddConfirmationDialogLoading;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void OnDeleteConfirmationDialogLoading(EventArgs e)
        {
            EventHandler handler = DeleteConfirmationDialogLoading;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void OnAddContactFailedDialogLoading(DataEventArgs<IList<IContact>> e)
        {
            EventHandler<DataEventArgs<IList<IContact>>> handler = AddContactFailedDialogLoading;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void OnDeleteContactFailedDialogLoading(DataEventArgs<IList<IContact>> e)
        {
            EventHandler<DataEventArgs<IList<IContact>>> handler = DeleteContactFailedDialogLoading;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region Prism Command Handler

        private void InitializeCommands()
        {
            // Every command is marked active right after it is created. Contact rows receive these
            // same instances through CreateContactViewModel.
            JumpCommand = new DelegateCommand<string>(JumpCommandExcecute, JumpCommandCanExecute);
            JumpCommand.IsActive = true;

            CallContactCommand = new DelegateCommand<string>(CallContactCommandExecute, CallContactCommandCanExecute);
            CallContactCommand.IsActive = true;

            VideoCallContactCommand = new DelegateCommand<string>(VideoCallContactCommandExecute,
                VideoCallContactCommandCanExecute);
            VideoCallContactCommand.IsActive = true;

            EmailContactCommand = new DelegateCommand<string>(EmailContactCommandExecute, EmailContactCommandCanExecute);
            EmailContactCommand.IsActive = true;

            InstantMessageContactCommand = new DelegateCommand<object>(InstantMessageContactCommandExecute,
                InstantMessageContactCommandCanExecute);
            InstantMessageContactCommand.IsActive = true;

            ContextMenuCallContactCommand = new DelegateCommand<string>(ContextMenuCallContactCommandExecute,
                ContextMenuCallContactCommandCanExecute);
            ContextMenuCallContactCommand.IsActive = true;

            ContextMenuVideoCallContactCommand = new DelegateCommand<string>(ContextMenuVideoCallContactCommandExecute,
                ContextMenuVideoCallContactCommandCanExecute);
            ContextMenuVideoCallContactCommand.IsActive = true;

            ContextMenuEmailContactCommand = new DelegateCommand<string>(ContextMenuEmailContactCommandExecute,
                ContextMenuEmailContactCommandCanExecute);
            ContextMenuEmailContactCommand.IsActive = true;

            ContextMenuInstantMessageContactCommand = new DelegateCommand<object>(
                ContextMenuInstantMessageContactCommandExecute, ContextMenuInstantMessageContactCommandCanExecute);
            ContextMenuInstantMessageContactCommand.IsActive = true;

            // Has no CanExecute delegate, unlike DeleteContactCommand, so Prism reports it as
            // always executable.
            AddContactCommand = new DelegateCommand<IContact>(AddContactCommandExecute);
            AddContactCommand.IsActive = true;

            DeleteContactCommand = new DelegateCommand<IContact>(DeleteContactCommandExecute, DeleteContactCommandCanExecute);
            DeleteContactCommand.IsActive = true;
        }

        #endregion

        #region Private Methods

        private void InitializeAlphabeticalIndexItems()
        {
            string alphabeticalIndex = Resources.Label_AlphabeticalIndex;
            AlphabeticalIndexItems = new ObservableCollection<AlphabeticalIndexItem>();

            // Each character of the resource label becomes one index item, and all of them share
            // JumpCommand with the letter as its parameter.
            foreach (char character in alphabeticalIndex)
            {
                AlphabeticalIndexItems.Add(new AlphabeticalIndexItem
                {
                    JumpCommand = JumpCommand,
                    Letter = character.ToString()
                });
            }
        }

        /// <summary>
        /// Count the number of contacts whose last name begin with a certain letter.
        /// </summary>
        protected void CountContactsByFirstLetter()
        {
            // Only the contacts in People are counted, not the full local copy, so the enabled
            // letters follow the current filter or search.
            IEnumerable<string> sortableKeys = People.Select(contactViewModel => contactViewModel.Contact.SearchKey);

            IEnumerable<string> validSortableKeys = sortableKeys.Where(sortableKey => !string.IsNullOrEmpty(sortableKey));

            // Grouping happens before lowercasing. For example, keys "Smith" and "sanders" give
            // two entries, both keyed "s" with a count of 1. Exists still finds "s".
            IEnumerable<IGrouping<char, string>> sortableKeysGroupedByFirstChar = validSortableKeys.GroupBy(sortableKey => sortableKey[0]);

            IEnumerable<KeyValuePair<string, int>> contactCountsGroupedByFirstLetter =
                sortableKeysGroupedByFirstChar.Select(g => new KeyValuePair<string, int>(g.Key.ToString().ToLower(CultureInfo.CurrentCulture), g.Count()));

            contactCountsGroupedByFirstLetterOfLastName = contactCountsGroupedByFirstLetter.ToList();

            // Tells each index letter's button to re-query JumpCommandCanExecute against the new
            // counts.
            JumpCommand.RaiseCanExecuteChanged();
        }

        private void UpdateSelectedAlphaIndex(ContactViewModel contact)
        {
            // A null contact or an empty SearchKey clears every highlight.
            if ((contact == null) || string.IsNullOrEmpty(contact.Contact.SearchKey))
            {
                ClearSelectedAlphaIndex();
            }
            else
            {
                string alphaIndexFromSortableKey = GetAlphaIndexFromSortableKey(contact.Contact.SearchKey);

                foreach (AlphabeticalIndexItem alphabeticalIndexItem in AlphabeticalIndexItems)
                {
                    // Highlights the one letter matching the contact's index key, ignoring case,
                    // and clears all others in the same pass.
                    alphabeticalIndexItem.IsSelected = string.Compare(alphabeticalIndexItem.Letter, alphaIndexFromSortableKey, StringComparison.CurrentCultureIgnoreCase) == 0;
                }
            }
        }

        private void ClearSelectedAlphaIndex()
        {
            foreach (AlphabeticalIndexItem alphabeticalIndexItem in AlphabeticalIndexItems)
            {
                if (alphabeticalIndexItem.IsSelected)
                {
                    alphabeticalIndexItem.IsSelected = false;
                }
            }
        }

        private static string GetAlphaIndexFromSortableKey(string sortableKey)
        {
            string alphaIndex = string.Empty;

            char firstChar = sortableKey[0];

            // Any key starting with a digit maps to "#", the same bucket JumpCommand uses. Any
            // other first character is used as it is.
            if ((firstChar >= '0') && (firstChar <= '9'))
            {
                alphaIndex = "#";
            }
            else
            {
                alphaIndex = firstChar.ToString();
            }

            return alphaIndex;
        }

        protected void ClearPeople()
        {
            // The collection is cleared in place rather than replaced, so the bound view sees a
            // reset of the same list. The counts are then rebuilt by hand, because the People
            // setter is not involved.
            People.Clear();
            ClearSelectedAlphaIndex();
            CountContactsByFirstLetter();

            DisplayMessage = Resources.Message_NoContactsToDisplay;
        }

        private void ResetFan()
        {
            IsLoading = false;
            ClearPeople();
            // The existing list instance is emptied, so anything else holding a reference to it
            // sees the change.
            LocalContactsCopy.Clear();
            lastContactSearchExpression = string.Empty;

            // The search options and the header go back to their initial state, and the "no
            // contacts" message is set last.
            SearchOptions.Reset();
            ContactFanHeader.ChangeState(SearchingState.Initial);
            DisplayMessage = Resources.Message_NoContactsToDisplay;
        }

        private void UpdateContactVideoSetting()
        {
            // Only the visible view models are updated. View models held only in LocalContactsCopy
            // keep their old value until they are rebuilt.
            foreach (ContactViewModel contactViewModel in People)
            {
                contactViewModel.IsVideoEnabled = isVideoEnabled;
            }
        }

        private bool StartOutgoingCall(string targetNumber, CallingMode callingMode)
        {
            //Ensure whether user can use Video Call feature
            if (callingMode == CallingMode.Video)
            {
                // Without a video licence the user is asked to confirm. OK lowers the call to
                // audio only, and Cancel aborts without creating a session.
                if (!configurationService.IsVideoLicensed)
                {
                    string message = CommonViews.Properties.Resources.VideoNotLicensedMessage;
                    bool response = FlareMessageBox.DisplayMessage(FlareMessageBoxIcon.Hand, message,
                                                        FlareMessageBoxButtonStyle.OKCancel, Application.Current.MainWindow);
                    if (response == true)
                    {
                        callingMode = CallingMode.AudioOnly;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            ITwoPartySession session;

            try
            {
                // A null session or an InvalidOperationException ends the attempt, and the
                // exception's message is shown in a message box.
                session = sessionService.CreateOutgoingSession();
                if (session == null)
                {
                    return false;
                }
            }
            catch (InvalidOperationException ex)
            {
                FlareMessageBox.DisplayMessage(FlareMessageBoxIcon.Error, ex.Message,
                    FlareMessageBoxButtonStyle.OK, Application.Current.MainWindow);

                return false;
            }


            IContact contact = SelectedContact.Contact;
            string numberOfPhone = string.Empty;

            // A null target falls back to the contact's default phone address. With no usable
            // number the method returns false without adding a participant.
            if (targetNumber != null)
            {
                numberOfPhone = targetNumber;
            }
            else
                numberOfPhone = contact.DefaultPhoneAddress;

            if (!string.IsNullOrEmpty(numberOfPhone))
            {
                // The participant is created, then added to the session, and only then is the
                // session started in the chosen mode.
                IParticipant participant = sessionService.CreateParticipant(numberOfPhone, contact.FullName, contact);

                sessionService.RequestAddParticipant(session, participant);

                sessionService.RequestStartSession(session, callingMode);

                return true;
            }
            else
                return false;
        }

        #endregion

        #region ITabViewModel

        /// <summary>
        /// Gets the tab header icon.
        /// </summary>
        /// <value>
        /// The tab header icon.
        /// </value>
        public override FlareIconType TabHeaderIcon
        {
            get
            {
                // Always the contacts icon.
                return FlareIconType.Contacts;
            }
        }
        #endregion
        #region Freezable

        /// <summary>When implemented in a derived class, creates a new instance of the <see cref="T:System.Windows.Freezable"/> derived class.</summary>
        /// <returns>The new instance.</returns>
        protected override System.Windows.Freezable CreateInstanceCore()
        {
            // The copy gets the same services and goes through the full constructor again. It
            // therefore subscribes to every event anew and starts with its own empty lists, header
            // and search options.
            return new ContactFanViewModel(aggregatedContactsService, sessionService, configurationService,
                instantMessageService, loginService, instantMessageWindowManager, emailSender, adapterService);
        }
        #endregion
        #region Tab height
        /// <summary>
        /// The interface's TabHeight reads and writes the base class's TabHeight directly.
        /// </summary>
        double IContactFanViewModel.TabHeight { get => base.TabHeight; set => base.TabHeight = value; }
        #endregion
    }
}
