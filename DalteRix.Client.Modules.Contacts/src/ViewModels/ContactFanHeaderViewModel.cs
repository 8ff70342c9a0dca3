/*
 * Debounces contact search input from a header control and reports the results as events. Each
 * change to SearchText restarts a DispatcherTimer, which fires 200 ms later in Local mode or 400
 * ms later in Enterprise mode. When the timer ticks, the handler raises SearchStarted with the
 * current text and mode, or raises SearchCanceled when the text is blank. ChangeState moves the
 * header between searching states, and it also sets the enable flags and the active flag that the
 * view binds to. The allowAutoSearch flag and one shared lock let code clear the text without
 * arming the timer.
 */
using System;
using System.Windows.Threading;
using Flare.Framework.Core;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace DalteRix.Client.Modules.Contacts.ViewModels
{
    public class ContactFanHeaderViewModel : Framework.Base.ViewModelBase, IContactFanHeaderViewModel
    {
        public ContactFanHeaderViewModel()
        {
            // The timer starts with the local interval because searchMode also starts as Local.
            autoSearchTimer.Interval = searchLocalInterval;
            autoSearchTimer.Tick += AutoSearchTimerTickEventHandler;
            ActivateSearchCommand = new DelegateCommand<CustomControls.SearchControlData>(ActivateSearchCommandExecute, ActivateSearchCommandCanExecute);
            CancelSearchCommand = new DelegateCommand<CustomControls.SearchControlData>(CancelSearchCommandExecute, CancelSearchCommandCanExecute);
            // Clears the text without arming the timer and turns both enable flags off. If
            // SearchingState already equals SearchDisabled, ChangeState returns without doing
            // anything.
            ChangeState(Enumerations.SearchingState.SearchDisabled);
        }

        #region Events

        public event EventHandler ShowSearchOptionsClicked;

        public event EventHandler HideSearchOptionsClicked;

        /// <summary>
        /// The payload is true when the timer tick finds blank text, and false when the cancel
        /// command leaves search.
        /// </summary>
        public event EventHandler<DataEventArgs<bool>> SearchCanceled;

        public event EventHandler<DataEventArgs<Models.ContactSearchCriteria>> SearchStarted;

        #endregion Events

        #region Variables

        /// <summary>
        /// The timer fires once per restart: the tick handler switches it off before doing anything
        /// else.
        /// </summary>
        private readonly DispatcherTimer autoSearchTimer = new DispatcherTimer();
        /// <summary>
        /// Monitor locks can be re-entered on the same thread, so SearchMode and ChangeState can
        /// set SearchText while they already hold this lock.
        /// </summary>
        private readonly object autoSearchLock = new object();
        private readonly TimeSpan searchLocalInterval = TimeSpan.FromMilliseconds(200);
        private readonly TimeSpan searchEnterpriseInterval = TimeSpan.FromMilliseconds(400);

        /// <summary>
        /// This text is reset to the same resource string when the state changes to Initial.
        /// </summary>
        private string selectedSearchModeText = Properties.Resources.Menu_SearchOptions_Selection_MyContacts;

        private string searchText = string.Empty;

        private Enumerations.SearchMode searchMode = Enumerations.SearchMode.Local;

        /// <summary>
        /// This flag is false only while code clears the text, so the clear stops any pending tick
        /// and starts no new one.
        /// </summary>
        private bool allowAutoSearch = true;

        private bool isControlFocused;

        private bool isToggleSearchOptionsChecked;

        private bool canEnableSearchOptions;

        private bool canEnableContactFanHeader;

        private bool isSearchActive;

        private DelegateCommand<CustomControls.SearchControlData> activateSearchCommand;

        private DelegateCommand<CustomControls.SearchControlData> cancelSearchCommand;

        private RelayCommand showOrHideSearchOptionsCommand;

        private RelayCommand searchCommand;

        #endregion Variables

        #region Properties

        public string SelectedSearchModeText
        {
            get
            {
                return selectedSearchModeText;
            }

            set
            {
                if (selectedSearchModeText != value)
                {
                    selectedSearchModeText = value;
                    NotifyOfPropertyChange(() => SelectedSearchModeText);
                }
            }
        }

        public string SearchText
        {
            get
            {
                return searchText;
            }

            // Every set restarts the countdown, even when the value is unchanged. For example,
            // typing "a" and then "ab" 100 ms apart in Local mode gives one tick, 200 ms after
            // "ab", which searches for "ab".
            set
            {
                lock (autoSearchLock)
                {
                    searchText = value;
                    NotifyOfPropertyChange(() => SearchText);

                    // Turning the timer off and on again resets its interval, so that is what
                    // restarts the countdown.
                    if (autoSearchTimer.IsEnabled)
                    {
                        autoSearchTimer.IsEnabled = false;
                    }

                    if (allowAutoSearch)
                    {
                        autoSearchTimer.IsEnabled = true;
                    }
                }
            }
        }

        public bool IsControlFocused
        {
            get
            {
                return isControlFocused;
            }

            // Setting the value to false raises HideSearchOptionsClicked every time, even when the
            // control was already unfocused.
            set
            {
                if (isControlFocused != value)
                {
                    isControlFocused = value;
                    NotifyOfPropertyChange(() => IsControlFocused);
                }

                if (!isControlFocused)
                {
                    OnHideSearchOptionsClicked(System.EventArgs.Empty);
                }
            }
        }

        public bool IsSearchActive
        {
            get
            {
                return isSearchActive;
            }

            // There is no equality check, so every set raises a change notification.
            set
            {
                isSearchActive = value;
                OnPropertyChanged("IsSearchActive");
            }
        }

        public DelegateCommand<CustomControls.SearchControlData> ActivateSearchCommand
        {
            get
            {
                return activateSearchCommand;
            }

            set
            {
                activateSearchCommand = value;
                OnPropertyChanged("ActivateSearchCommand");
            }
        }

        private bool ActivateSearchCommandCanExecute(CustomControls.SearchControlData data)
        {
            return true;
        }

        private void ActivateSearchCommandExecute(CustomControls.SearchControlData data)
        {
            // When KeepActive is false, the active flag is cleared without changing
            // SearchingState.
            IsSearchActive = data.KeepActive;
        }

        public DelegateCommand<CustomControls.SearchControlData> CancelSearchCommand
        {
            get
            {
                return cancelSearchCommand;
            }

            set
            {
                cancelSearchCommand = value;
            }
        }

        private bool CancelSearchCommandCanExecute(CustomControls.SearchControlData data)
        {
            return true;
        }

        /// <summary>
        /// When KeepActive is false, the command leaves search. When it is true, the command only
        /// clears the text and stays active.
        /// </summary>
        private void CancelSearchCommandExecute(CustomControls.SearchControlData data)
        {
            if (!(data.KeepActive))
            {
                ChangeState(Enumerations.SearchingState.SearchInactive);
                OnSearchCanceled(data.KeepActive);
                IsSearchActive = data.KeepActive;
            }
            else
            {
                // Auto search is allowed here, so clearing the text arms the timer. The next tick
                // sees blank text and raises SearchCanceled(true).
                SearchText = string.Empty;
            }
        }

        public bool IsToggleSearchOptionsChecked
        {
            get
            {
                return isToggleSearchOptionsChecked;
            }

            set
            {
                if (isToggleSearchOptionsChecked != value)
                {
                    isToggleSearchOptionsChecked = value;
                    NotifyOfPropertyChange(() => IsToggleSearchOptionsChecked);
                }
            }
        }

        public bool CanEnableSearchOptions
        {
            get
            {
                return canEnableSearchOptions;
            }

            set
            {
                if (canEnableSearchOptions != value)
                {
                    canEnableSearchOptions = value;
                    NotifyOfPropertyChange(() => CanEnableSearchOptions);
                }
            }
        }

        public bool CanEnableContactFanHeader
        {
            get
            {
                return canEnableContactFanHeader;
            }

            set
            {
                if (canEnableContactFanHeader != value)
                {
                    canEnableContactFanHeader = value;
                    NotifyOfPropertyChange(() => CanEnableContactFanHeader);
                }
            }
        }

        #region Commands

        public RelayCommand ShowOrHideSearchOptionsCommand
        {
            get
            {
                // The command is created on the first get and cached for later gets.
                return showOrHideSearchOptionsCommand ?? (showOrHideSearchOptionsCommand = new RelayCommand(commandParam =>
                {
                    // A bool or a "True"/"False" string converts directly, and null converts to
                    // false. Other strings make Convert throw a FormatException.
                    if (System.Convert.ToBoolean(commandParam, System.Globalization.CultureInfo.CurrentCulture))
                    {
                        OnShowSearchOptionsClicked(System.EventArgs.Empty);
                    }
                    else
                    {
                        OnHideSearchOptionsClicked(System.EventArgs.Empty);
                    }
                }));
            }
        }

        public RelayCommand SearchCommand
        {
            get
            {
                return searchCommand ?? (searchCommand = new RelayCommand(commandParam =>
                {
                    // The SearchActive state enables both controls and sets IsSearchActive to
                    // true.
                    ChangeState(Enumerations.SearchingState.SearchActive);
                }));
            }
        }

        #endregion Commands

        public Enumerations.SearchMode SearchMode
        {
            get
            {
                return searchMode;
            }

            // Changing the mode clears the text under the lock with auto search suppressed, so
            // switching modes cancels any pending tick and starts no search.
            set
            {
                if (searchMode != value)
                {
                    lock (autoSearchLock)
                    {
                        allowAutoSearch = false;
                        searchMode = value;
                        SearchText = string.Empty;
                        // Modes other than Local and Enterprise keep whatever interval the timer
                        // already had.
                        switch (SearchMode)
                        {
                            case Enumerations.SearchMode.Local:
                                autoSearchTimer.Interval = searchLocalInterval;
                                break;

                            case Enumerations.SearchMode.Enterprise:
                                autoSearchTimer.Interval = searchEnterpriseInterval;
                                break;
                        }
                        allowAutoSearch = true;
                    }
                }
            }
        }

        public Enumerations.SearchingState SearchingState
        {
            get;
            set;
        }

        #endregion Properties

        #region Methods

        public void StartSearch(Models.ContactSearchCriteria searchCriteria)
        {
            OnSearchStarted(new DataEventArgs<Models.ContactSearchCriteria>(searchCriteria));
        }

        /// <summary>
        /// Asking for the current state again does nothing. SearchingState is assigned only after
        /// the switch, so nested calls still see the previous state.
        /// </summary>
        public void ChangeState(Enumerations.SearchingState state)
        {
            if (state != SearchingState)
            {
                switch (state)
                {
                    case Enumerations.SearchingState.SearchDisabled:
                        // Auto search is suppressed while the text is cleared, so no tick follows.
                        lock (autoSearchLock)
                        {
                            allowAutoSearch = false;
                            SearchText = string.Empty;
                            allowAutoSearch = true;
                        }

                        DisableControl();
                        break;
                    case Enumerations.SearchingState.SearchInactive:
                        EnableControl();
                        break;
                    case Enumerations.SearchingState.SearchActive:
                        EnableControl();
                        IsSearchActive = true;
                        break;
                    // Searching and SearchDone only record the state.
                    case Enumerations.SearchingState.Searching:
                        break;
                    case Enumerations.SearchingState.SearchDone:
                        break;
                    case Enumerations.SearchingState.Initial:
                        // Auto search is allowed at this point, so this clear arms the timer. The
                        // SearchMode assignment below stops the timer again only if the mode
                        // actually changes.
                        SearchText = string.Empty;
                        DisableControl();
                        SelectedSearchModeText = Properties.Resources.Menu_SearchOptions_Selection_MyContacts;
                        SearchMode = Enumerations.SearchMode.Local;
                        IsToggleSearchOptionsChecked = false;
                        break;
                }

                SearchingState = state;
            }
        }

        protected void OnShowSearchOptionsClicked(System.EventArgs e)
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot cause a null invocation.
            var handler = ShowSearchOptionsClicked;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void OnHideSearchOptionsClicked(System.EventArgs e)
        {
            var handler = HideSearchOptionsClicked;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void OnSearchCanceled(bool isClearingFieldText)
        {
            // Every SearchCanceled raise goes through this method. The flag is true when it comes
            // from the timer and false when it comes from the cancel command.
            var args = new DataEventArgs<bool>(isClearingFieldText);

            var handler = SearchCanceled;

            if (handler != null)
            {
                handler(this, args);
            }
        }

        protected void OnSearchStarted(DataEventArgs<Models.ContactSearchCriteria> e)
        {
            var handler = SearchStarted;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        #region Private Methods

        private void EnableControl()
        {
            CanEnableSearchOptions = true;
            CanEnableContactFanHeader = true;
        }

        private void DisableControl()
        {
            CanEnableSearchOptions = false;
            CanEnableContactFanHeader = false;
        }

        /// <summary>
        /// Runs on the dispatcher thread. It takes the same lock as the setters, so a text or mode
        /// change cannot interleave with deciding what to search.
        /// </summary>
        private void AutoSearchTimerTickEventHandler(object sender, EventArgs e)
        {
            lock (autoSearchLock)
            {
                autoSearchTimer.IsEnabled = false;

                // Null, empty and whitespace-only text all count as blank.
                if (string.IsNullOrWhiteSpace(searchText))
                {
                    // For blank text, Local, System and Personal modes still raise SearchStarted
                    // with the blank text. Enterprise mode raises only the cancel event.
                    if (SearchMode == Enumerations.SearchMode.Local)
                    {
                        StartSearch(new Models.ContactSearchCriteria(searchText, SearchMode));
                    }
                    else if (SearchMode == Enumerations.SearchMode.System)
                    {
                        StartSearch(new Models.ContactSearchCriteria(searchText, SearchMode));
                    }
                    else if (SearchMode == Enumerations.SearchMode.Personal)
                    {
                        StartSearch(new Models.ContactSearchCriteria(searchText, SearchMode));
                    }

                    // This is raised after any blank-text search, so subscribers receive
                    // SearchStarted first and then SearchCanceled(true).
                    OnSearchCanceled(true);
                }
                else
                {
                    // Non-blank text is passed on untrimmed, together with the current mode.
                    StartSearch(new Models.ContactSearchCriteria(searchText, SearchMode));
                }
            }   
        }

        #endregion Private Methods

        #endregion Methods
    }
}
