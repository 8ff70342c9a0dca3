/*
 * Specializes the contact fan view model for IP Office, one-X style contact lists. The constructor
 * detaches several base handlers and attaches replacements. Most replacements first run the base
 * handler and then rebuild People from LocalContactsCopy, filtered by the header's search mode:
 * System keeps OneXCDConsolidated contacts, Personal keeps OneXCDDomain and Local ones, and
 * Enterprise sends a directory request whose results arrive through the capabilities-changed and
 * directory-search-completed handlers. Server link changes switch add and delete on one-X contacts
 * and post a message on the UI dispatcher. The handlers share People, SelectedContact,
 * LocalContactsCopy and lastContactSearchExpression, which are held by the base view model.
 */
#region Flare using directives
using DalteRix.Client.Modules.Contacts.Models;
using CustomControls;
using Flare.AggregatedContactsService.CustomEventArgs;
using Flare.AggregatedContactsService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Interfaces;
using Flare.InstantMessage.Interfaces;
using Flare.LoginService.Interfaces;
using Flare.OnexPService.Interfaces;
using Flare.PresenceService.CustomEventArgs;
using Flare.PresenceService.Interfaces;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.Prism.Events;


#endregion


namespace DalteRix.Client.Modules.Contacts.ViewModels
{
    #region using directives

    using DalteRix.Client.Modules.Contacts.Views;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;
    using DalteRix.Client.Library.Enumerations;
    using DalteRix.Client.Modules.Contacts.Enumerations;
    using DalteRix.Client.Modules.Contacts.Properties;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    #endregion


    /// <summary>
    /// Represents a contact fan object.
    /// </summary>
    public class IPOfficeContactFanViewModel : ContactFanViewModel
    {
        /// <summary>
        /// Holds the instance of IPresenceService
        /// </summary>
        private IPresenceService presenceService;

        /// <summary>
        /// Initializes a new instance of the IPOfficeContactFanViewModel class.
        /// </summary>
        /// <param name="aggregatedContactsService">The AggregatedContactsService instance to use.</param>
        /// <param name="sessionService">The SessionService instance to use.</param>
        /// <param name="configurationService">The IConfigurationService instance to use.</param>
        /// <param name="instantMessageService">The IInstantMessageService instance to use.</param>
        /// <param name="loginService">The ILoginService instance to use.</param>
        /// <param name="imWindowManager">The IInstantMessageWindowManager instance to use.</param>
        /// <param name="emailSender">The IEmailSender instance to use.</param>
        /// <param name="adapterService">The IAdapterService instance to use.</param>
        /// <param name="presenceService">The IPresenceService instance to use.</param>
        public IPOfficeContactFanViewModel(IAggregatedContactsService aggregatedContactsService, ISessionService sessionService, IConfigurationService configurationService, IInstantMessageService instantMessageService, ILoginService loginService, IInstantMessageWindowManager imWindowManager, IEmailSender emailSender, IAdapterService adapterService, IPresenceService presenceService)
            : base(aggregatedContactsService, sessionService, configurationService, instantMessageService, loginService, imWindowManager, emailSender, adapterService)
        {
            // Removing a newly created delegate works because delegates compare equal by target
            // and method. If that handler was never attached, -= does nothing, so these lines are
            // harmless either way.
            this.aggregatedContactsService.DirectorySearchCompleted -= new EventHandler<DirectorySearchEventArgs>(this.DirectorySearchCompletedEventHandler);
            this.aggregatedContactsService.ContactsReady -= new EventHandler(this.ContactsReadyEventHandler);
            // The replacement calls ContactsReadyEventHandler itself, so the base logic still runs
            // once per event before the search-mode filter is applied.
            this.aggregatedContactsService.ContactsReady += new EventHandler(this.ContactReadyEventHandler);
            this.aggregatedContactsService.ContactsAdded -= new EventHandler<ContactsAddedEventArgs>(this.ContactsAddedEventHandler);
            // As with ContactsReady, the replacement handler invokes the base
            // ContactsAddedEventHandler and then refilters People for the current mode.
            this.aggregatedContactsService.ContactsAdded += new EventHandler<ContactsAddedEventArgs>(this.ContactAddedEventHandler);
            this.aggregatedContactsService.DirectorySearchCompleted += new EventHandler<DirectorySearchEventArgs>(this.IPOfficeDirectorySearchCompletedEventHandler);
            this.presenceService = presenceService;

            //Subscribes Contact OneXP Server Status Update Event
            this.aggregatedContactsService.ContactServerStatusUpdated += new EventHandler<ServerStatusUpdatedEventArgs>(this.ContactServerStatusUpdatedEventHandler);

            // Picking System or Personal in the search options rebuilds People directly from the
            // cached contacts, without running a text search.
            this.SearchOptions.SystemSearchSelected += new EventHandler(this.SystemSearchSelectedEventHandler);
            this.SearchOptions.PersonalSearchSelected += new EventHandler(this.PersonalSearchSelectedEventHandler);

            // The replacement sets the options text and then delegates to the base handler, so
            // both steps happen on each click.
            this.ContactFanHeader.ShowSearchOptionsClicked -= new EventHandler(this.ShowSearchOptionsClickedEventHandler);
            this.ContactFanHeader.ShowSearchOptionsClicked += new EventHandler(this.ShowSearchOptionsClickedHandler);


            this.aggregatedContactsService.ContactsCapabilitiesChanged += new EventHandler<ContactCapabilitiesChangedEventArgs>(this.ContactsCapabilitiesChangedEventHandler);
            // The replacement handles System and Personal searches locally against the cached
            // contacts and sends only Enterprise searches to the directory.
            this.ContactFanHeader.SearchStarted -= new EventHandler<DataEventArgs<ContactSearchCriteria>>(this.SearchStartedEventHandler);
            this.ContactFanHeader.SearchStarted += new EventHandler<DataEventArgs<ContactSearchCriteria>>(this.ContactsSearchStartedEventHandler);
            // The replacement does not call the base SearchCanceledEventHandler. It only resets
            // enterprise state when the box is blank, and it always recounts letters.
            this.ContactFanHeader.SearchCanceled -= new EventHandler<DataEventArgs<bool>>(this.SearchCanceledEventHandler);
            this.ContactFanHeader.SearchCanceled += new EventHandler<DataEventArgs<bool>>(this.ContactsSearchCanceledEventHandler);

            //Presence- OneX support
            this.presenceService.ContactFederatedPresenceUpdated += new EventHandler<ContactPresenceUpdatedEventArgs>(this.ContactFederatedPresenceUpdatedEventHandler);
        }

        #region Methods

        /// <summary>
        /// Handles the OneX Server status updated event.
        /// </summary>
        /// <param name="sender">Event raiser.</param>
        /// <param name="e">Event Arguments.</param>
        private void ContactServerStatusUpdatedEventHandler(object sender, ServerStatusUpdatedEventArgs e)
        {
            // ConnectionDown and UnableToConnect disable the actions and set a message.
            // ConnectionUp enables them with the restored message. Unknown enables them silently,
            // and any unlisted state disables them silently.
            bool isEnabled = false;
            string messageToDisplay = string.Empty;
            switch (e.ServerLinkState)
            {
                case ServerLinkState.ConnectionDown:
                    isEnabled = false;
                    messageToDisplay = Resources.Message_OneXPConnectivityLost;
                    break;
                case ServerLinkState.UnableToConnect:
                    isEnabled = false;
                    messageToDisplay = Resources.Message_OneXPUnabletoConnecttoOnexP;
                    break;
                case ServerLinkState.ConnectionUp:
                    isEnabled = true;
                    messageToDisplay = Resources.Message_OneXPConnectivityRestored;
                    break;
                case ServerLinkState.Unknown:
                    isEnabled = true;
                    messageToDisplay = string.Empty;
                    break;
                default:
                    isEnabled = false;
                    messageToDisplay = string.Empty;
                    break;
            }

            // Every cached contact has its IM icon recomputed whatever its type. Add and delete
            // availability changes only for the two one-X contact types.
            foreach (ContactViewModel contactViewModel in this.LocalContactsCopy)
            {
                contactViewModel.InstantMessageIconEnabled = contactViewModel.Contact.ChatAddresses.Count > 0 && this.instantMessageService.IsInstantMessagingEnabled;

                if (contactViewModel.Contact.ContactType == ContactType.OneXCDConsolidated
                    || contactViewModel.Contact.ContactType == ContactType.OneXCDDomain)
                {
                    contactViewModel.CanEnableAddContact = isEnabled;
                    contactViewModel.CanEnableDeleteContact = isEnabled;
                }
            }

            // Commands are re-queried only while a contact is selected.
            if (this.SelectedContact != null)
            {
                this.AddContactCommand.RaiseCanExecuteChanged();
                this.InstantMessageContactCommand.RaiseCanExecuteChanged();
                this.DeleteContactCommand.RaiseCanExecuteChanged();
            }

            // The message is queued asynchronously on the application dispatcher, so this handler
            // returns before any message box appears. An empty message, from Unknown or an
            // unlisted state, shows nothing.
            if (loginService.IsLoggedIn)
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
               {
                   if (!string.IsNullOrEmpty(messageToDisplay))
                   {
                       FlareMessageBox.DisplayUIMessage(messageToDisplay);
                   }
               }));
            }
        }

        private void ContactFederatedPresenceUpdatedEventHandler(object sender, ContactPresenceUpdatedEventArgs e)
        {
            // Matching uses only the first presence entry's UserId against SysJId. Each match is
            // then refreshed from its own Contact object, not from the event data.
            IEnumerable<ContactViewModel> contactViewModels = this.LocalContactsCopy.Where(item => item.Contact.SysJId == e.ContactPresences[0].UserId);
            
            if (contactViewModels != null && contactViewModels.Count() > 0)
            {
                foreach (ContactViewModel contactViewModel in contactViewModels)
                {
                    contactViewModel.UpdateFederatedPresence(contactViewModel.Contact);
                }
            }
        }

        /// <summary>
        /// Handles the ContactsSearchStarted event.
        /// </summary>
        /// <param name="sender">Event raiser.</param>
        /// <param name="e">Event Arguments.</param>
        private void ContactsSearchStartedEventHandler(object sender, DataEventArgs<ContactSearchCriteria> e)
        {
            ////// Clear People list for valid search.

            ContactSearchCriteria contactSearchCriteria = e.Value;
            // If the trimmed text equals the previous search, nothing is re-run; for example "ann
            // " after "ann" is skipped. A mode change with unchanged text also takes this path and
            // leaves People as it is.
            string trimmedSearchExpression = contactSearchCriteria.SearchText.Trim();
            if (lastContactSearchExpression != trimmedSearchExpression)
            {
                this.ClearPeople();

                switch (e.Value.SearchMode)
                {
                    case SearchMode.System:
                    case SearchMode.Personal:

                        // Every character that is not a word character, hyphen or space becomes
                        // the first delimiter. With delimiter d, "smith,john" becomes "smith" d
                        // "john", and the Split below turns that into two terms.
                        string correctSearchTerm = System.Text.RegularExpressions.Regex.Replace(contactSearchCriteria.SearchText.Trim(), @"[^\w\- ]", Convert.ToString(searchTermsDelimiter.First()));

                        // When the cleaned text is blank, the full filtered list for the mode is
                        // shown instead of search results.
                        if (!string.IsNullOrWhiteSpace(correctSearchTerm))
                        {
                            if (e.Value.SearchMode == SearchMode.System)
                            {
                                // The local search runs over all terms, and its results are then
                                // narrowed to the mode's contact types: consolidated for System,
                                // domain or local for Personal.
                                this.People = new ObservableCollection<ContactViewModel>(this.RunLocalContactSearch(correctSearchTerm.Split(searchTermsDelimiter, StringSplitOptions.RemoveEmptyEntries)).Where(x => x.Contact.ContactType == ContactType.OneXCDConsolidated));
                            }

                            if (e.Value.SearchMode == SearchMode.Personal)
                            {
                                this.People = new ObservableCollection<ContactViewModel>(this.RunLocalContactSearch(correctSearchTerm.Split(searchTermsDelimiter, StringSplitOptions.RemoveEmptyEntries)).Where(x => x.Contact.ContactType == ContactType.OneXCDDomain
                                                                                                                                                                || x.Contact.ContactType == ContactType.Local));
                            }
                        }
                        else
                        {
                            if (e.Value.SearchMode == SearchMode.System)
                            {
                                this.People = new ObservableCollection<ContactViewModel>(this.LocalContactsCopy.FindAll(contacts => contacts.Contact.ContactType == ContactType.OneXCDConsolidated));
                            }
                            if (e.Value.SearchMode == SearchMode.Personal)
                            {
                                this.People = new ObservableCollection<ContactViewModel>(this.LocalContactsCopy.FindAll(contacts => contacts.Contact.ContactType == ContactType.OneXCDDomain || contacts.Contact.ContactType == ContactType.Local));
                            }
                        }

                        // This single check covers both the searched and the unsearched branch.
                        this.DisplayMessage = (this.People.Count > 0) ? string.Empty : Resources.Message_NoContactsToDisplay;
                        break;
                    case SearchMode.Enterprise:

                        // The enterprise request uses the trimmed raw text, not the cleaned terms.
                        // People was already cleared above, and results are filled in later by the
                        // event handlers.
                        this.SendEnterpriseSearchRequest(trimmedSearchExpression);
                        break;
                }
            }

            // The expression is stored on every call, including skipped ones, so the next search
            // is always compared with the latest text.
            lastContactSearchExpression = trimmedSearchExpression;
        }

        /// <summary>
        /// Handles the ContactAdded event.
        /// </summary>
        /// <param name="sender">Event raiser.</param>
        /// <param name="e">Event Arguments.</param>
        private void ContactAddedEventHandler(object sender, ContactsAddedEventArgs e)
        {
            // When called off the object's dispatcher thread, the handler re-posts itself with the
            // same sender and args, and the else branch then runs on the owning thread.
            if (!this.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler<ContactsAddedEventArgs>(this.ContactAddedEventHandler), sender, e);
            }
            else
            {
                // The position is captured before the list is rebuilt. IndexOf gives -1 when
                // nothing is selected or the selection is not in People.
                int saveSelContactIndex = this.People.IndexOf(this.SelectedContact);
                // The base handler receives the service's full current contact list with the flag
                // set to true, rather than the incoming event's contacts.
                ContactsAddedEventArgs contactsAddedEventArgs = new ContactsAddedEventArgs(this.aggregatedContactsService.Contacts.ToList(), true);
                ContactsAddedEventHandler(sender, contactsAddedEventArgs);

                switch (ContactFanHeader.SearchMode)
                {
                    case SearchMode.System:
                        // The following handler clears People and rebuilds it with the same
                        // filter, so the list shown is the one that handler builds.
                        this.People = new ObservableCollection<ContactViewModel>(this.LocalContactsCopy.FindAll(perContacts => perContacts.Contact.ContactType == ContactType.OneXCDConsolidated));
                        this.SystemSearchSelectedEventHandler(sender, e);
                        SetSelectedIndex(saveSelContactIndex);
                        break;

                    case SearchMode.Personal:
                        // This keeps only domain contacts, but PersonalSearchSelectedEventHandler
                        // then rebuilds People with Local contacts included. Enterprise and other
                        // modes get no refilter here.
                        this.People = new ObservableCollection<ContactViewModel>(this.LocalContactsCopy.FindAll(perContacts => perContacts.Contact.ContactType == ContactType.OneXCDDomain));

                        this.PersonalSearchSelectedEventHandler(sender, e);
                        SetSelectedIndex(saveSelContactIndex);
                        break;
                }
            }
        }

        /// <summary>
        /// Handles the ContactsCapabilitiesChanged event.
        /// </summary>
        /// <param name="sender">Event raiser.</param>
        /// <param name="e">Event Arguments.</param>
        private void ContactsCapabilitiesChangedEventHandler(object sender, ContactCapabilitiesChangedEventArgs e)
        {
            // Any mode other than Enterprise is forced to Personal, with the header label and
            // option flag kept in step. As a result, the block below runs only when the mode was
            // already Enterprise on entry.
            if (this.ContactFanHeader.SearchMode != SearchMode.Enterprise)
            {
                this.ContactFanHeader.SearchMode = SearchMode.Personal;
                this.ContactFanHeader.SelectedSearchModeText = Resources.Label_PersonalContacts;
                this.SearchOptions.IsPersonalSearchSelected = true;
            }

            if (this.ContactFanHeader.SearchMode == SearchMode.Enterprise)
            {
                // Results are sorted by SearchKey before being wrapped, which fixes the order
                // shown in People.
                List<ContactViewModel> lessDetailContacts = e.Contacts.OrderBy(contact => contact.SearchKey).Select(contact => this.CreateContactViewModel(contact)).ToList();

                lessDetailContacts.ForEach(delegate(ContactViewModel contact)
                {
                    contact.CanDeleteContact = contact.Contact.ContactCapabilities.canDeleteContact;
                    contact.CanAddContact = contact.Contact.ContactCapabilities.canAddContact;
                    contact.CanEnableAddContact = contact.Contact.ContactCapabilities.canEnableAddContact;
                    // The video flags are set only for contacts with a default phone. Others keep
                    // whatever CreateContactViewModel gave them.
                    if (!string.IsNullOrEmpty(contact.Contact.DefaultPhoneAddress))
                    {
                        contact.IsVideoEnabled = contact.Contact.ContactCapabilities.CanDoVideo;
                        contact.VideoIconEnabled = contact.Contact.ContactCapabilities.CanDoVideo;
                    }
                    contact.CanGetContactInformation = contact.Contact.ContactCapabilities.canGetContactInformation;
                });

                // Loading ends on every enterprise result. When there are zero results, People is
                // left unchanged and only the no-results message is set.
                this.IsLoading = false;

                if (lessDetailContacts.Count > 0)
                {
                    this.DisplayMessage = string.Empty;
                    this.People = new ObservableCollection<ContactViewModel>(lessDetailContacts);
                }
                else
                {
                    this.DisplayMessage = Resources.Message_NoSearchResultsFound;
                }

                // The add and video commands depend on the capability flags just set, so they are
                // re-queried after the list changes.
                this.AddContactCommand.RaiseCanExecuteChanged();
                this.VideoCallContactCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Handles the ContactReady event.
        /// </summary>
        /// <param name="sender">Event raiser.</param>
        /// <param name="e">Event Arguments.</param>
        private void ContactReadyEventHandler(object sender, EventArgs e)
        {
            if (!this.CheckAccess())
            {
                // The same marshalling pattern as ContactAddedEventHandler: re-post to the
                // dispatcher thread when access is denied.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new EventHandler(this.ContactReadyEventHandler), sender, e);
            }
            else
            {
                int saveSelContactIndex = this.People.IndexOf(this.SelectedContact);
                this.ContactsReadyEventHandler(sender, e);

                // System and Personal rebuild the list and restore the selection. Enterprise
                // leaves People alone, and any other mode falls back to the personal list without
                // restoring the selection.
                switch (ContactFanHeader.SearchMode)
                {
                    case SearchMode.System:
                        this.SystemSearchSelectedEventHandler(sender, e);
                        SetSelectedIndex(saveSelContactIndex);
                        break;

                    case SearchMode.Personal:
                        this.PersonalSearchSelectedEventHandler(sender, e);
                        SetSelectedIndex(saveSelContactIndex);
                        break;
                    case SearchMode.Enterprise: break;
                    default :
                        this.PersonalSearchSelectedEventHandler(sender, e);
                        
                        break;
                }

                // The header label is set to Personal Contacts after every ready event, including
                // in System and Enterprise modes.
                ContactFanHeader.SelectedSearchModeText = Resources.Label_PersonalContacts;
            }
        }

        /// <summary>
        /// Sets the selected index
        /// </summary>
        /// <param name="selectedIndex">selected index</param>
        private void SetSelectedIndex(int selectedIndex)
        {
            int tempSelInd = selectedIndex;
            // Saved positions of 0 or -1 restore nothing. If the list is still long enough, the
            // same position is reselected. Otherwise the else branch matches only when Count
            // equals the index and picks the last item; for example, a saved index of 3 with 3
            // items selects People[2], while 2 items selects nothing.
            if (tempSelInd > 0)
            {
                if (this.People.Count > tempSelInd)
                {
                    this.SelectedContact = this.People[tempSelInd];
                }
                else if (this.People.Count > (tempSelInd - 1))
                {
                    this.SelectedContact = this.People[tempSelInd - 1];
                }
            }
        }

        /// <summary>
        /// Handles the ShowSearchOptionsClicked event.
        /// </summary>
        /// <param name="sender">Event raiser.</param>
        /// <param name="e">Event Arguments.</param>
        private void ShowSearchOptionsClickedHandler(object sender, EventArgs e)
        {
            // The options text is set before the base handler runs, so the base handler sees the
            // updated text.
            this.SearchOptions.SetSearchOptionsText(true);
            this.ShowSearchOptionsClickedEventHandler(sender, e);
        }
		
		 private void UpdateFederatedEvent(object sender, EventArgs e)
        {
            IContact contact = sender as IContact;
            // Matching is by first name only, so every cached contact with that first name is
            // updated from the sender contact.
            IEnumerable<ContactViewModel> contactViewModels = this.LocalContactsCopy.Where(item => item.Contact.ContactFirstName == contact.ContactFirstName);

            if (contactViewModels != null && contactViewModels.Count() > 0)
            {
                foreach (ContactViewModel contactViewModel in contactViewModels)
                {
                    contactViewModel.UpdateFederatedPresence(contact);
                }
            }
        }
		
        /// <summary>
        /// Handles OneX Search Options System Search Event.
        /// </summary>
        /// <param name="sender">Event Sender.</param>
        /// <param name="e">Event Args.</param>
        private void SystemSearchSelectedEventHandler(object sender, EventArgs e)
        {
            // The list is cleared before replacement, and the message is set from the new count.
            this.ClearPeople();
            this.People = new ObservableCollection<ContactViewModel>(this.LocalContactsCopy.FindAll(sysContacts => sysContacts.Contact.ContactType == ContactType.OneXCDConsolidated));
            if (this.People.Count > 0)
                this.DisplayMessage = string.Empty;
            else
            {
                this.DisplayMessage = Resources.Message_NoContactsToDisplay;
            }
        }

        /// <summary>
        /// Handles OneX Search Options Personal Search Event.
        /// </summary>
        /// <param name="sender">Event Sender.</param>
        /// <param name="e">Event Args.</param>
        private void PersonalSearchSelectedEventHandler(object sender, EventArgs e)
        {
            this.ClearPeople();
            // Personal mode shows both OneXCDDomain and Local contacts, unlike the domain-only
            // filter in ContactAddedEventHandler.
            this.People = new ObservableCollection<ContactViewModel>(this.LocalContactsCopy.FindAll(perContacts => (perContacts.Contact.ContactType == ContactType.OneXCDDomain || perContacts.Contact.ContactType == ContactType.Local)));
            if (this.People.Count > 0)
                this.DisplayMessage = string.Empty;
            else
            {
                this.DisplayMessage = Resources.Message_NoContactsToDisplay;
            }
        }

        /// <summary>
        /// Handles the SearchCanceled event.
        /// </summary>
        /// <param name="sender">Event raiser.</param>
        /// <param name="e">Event Arguments.</param>
        private void ContactsSearchCanceledEventHandler(object sender, DataEventArgs<bool> e)
        {
            // Only an Enterprise cancel with a blank search box resets the search id to -1, stops
            // loading and clears the list. In every case the first-letter counts are recomputed
            // afterwards.
            if (ContactFanHeader.SearchMode == SearchMode.Enterprise)
            {
                // If the search box is empty, it will treat it as a cancel event.
                if (string.IsNullOrWhiteSpace(ContactFanHeader.SearchText))
                {
                    this.enterpriseSearchId = -1;
                    this.IsLoading = false;
                    this.ClearPeople();
                }
            }
            CountContactsByFirstLetter();
        }

        /// <summary>
        /// Shows the no results message when the directory search returned nothing.
        /// </summary>        
        private void IPOfficeDirectorySearchCompletedEventHandler(object sender, DirectorySearchEventArgs e)
        {
            // If results already arrived, this does nothing and the capabilities handler owns the
            // loading state. With no results, it ends loading and shows the no-results text.
            if (this.People.Count == 0)
            {
                this.IsLoading = false;
                this.DisplayMessage = Resources.Message_NoSearchResultsFound;
            }
        }

        /// <summary>
        /// Executes the AddContact command with IP Office contact.
        /// </summary>
        /// <param name="contact">The contact to add.</param>
        protected override void AddContactCommandExecute(IContact contact)
        {
            // The check reads the currently selected contact's phone addresses, not the contact
            // argument. With none, a message is shown and the add-confirmation dialog is not
            // raised.
            if (this.SelectedContact.Contact.PhoneAddresses.Count == 0)
            {
                FlareMessageBox.DisplayUIMessage(Resources.Message_OneXPUnabletoAddContactIPOffice);
            }
            else
            {
                this.OnAddConfirmationDialogLoading(EventArgs.Empty);
            }
        }
        #endregion
    }
}
