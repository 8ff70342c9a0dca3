/*
 * Keeps track of which contact search mode is selected and whether the search options are shown,
 * and reports choices to listeners through plain .NET events. The two commands and the public
 * Activate methods all go through Activate. Activate sets the four selection flags via Select and
 * then raises the header, per-mode and close events. Reset and ResetdefaultSystemSearch change the
 * selection without raising any per-mode event. SetSearchOptionsText only swaps the labels of the
 * two options.
 */
namespace DalteRix.Client.Modules.Contacts.ViewModels
{
    using System;
    using Enumerations;
    using global::Flare.Framework.Core;
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Passes the values for search buttons and radio buttons for search modes to main view model through Events.
    /// Exactly one search mode is selected at a time; local search is the default.
    /// </summary>
    public class SearchOptionsViewModel : Framework.Base.ViewModelBase, ISearchOptionsViewModel
    {
        /// <summary>
        /// False at start, so the options stay hidden until ShowSearchOptions is called.
        /// </summary>
        private bool canShowSearchOptions;

        /// <summary>
        /// True from the start so that local search is selected before any Select call, the same
        /// state Reset restores.
        /// </summary>
        private bool isLocalSearchSelected = true;

        private bool isEnterpriseSearchSelected;

        private bool isSystemSearchSelected;

        private bool isPersonalSearchSelected;

        /// <summary>
        /// Both texts start as the non-IPO labels, the same values SetSearchOptionsText(false)
        /// sets.
        /// </summary>
        private string myContactsText = Properties.Resources.Menu_SearchOptions_Selection_MyContacts;

        private string directorySearchText = Properties.Resources.Menu_SearchOptions_Selection_EnterpriseSearch;

        /// <summary>
        /// Both commands are created on the first get and cached, so every caller receives the same
        /// instance; the command parameter is ignored.
        /// </summary>
        private RelayCommand selectLocalSearchCommand;

        private RelayCommand selectEnterpriseSearchCommand;

        #region Events

        /// <summary>
        /// Carries the chosen mode and is raised before that mode's own event.
        /// </summary>
        public event EventHandler<DataEventArgs<SearchMode>> SettingFanHeaderBySearchMode;

        /// <summary>
        /// Raised only by Reset.
        /// </summary>
        public event EventHandler SearchOptionsToggleStateResetting;

        /// <summary>
        /// Each per-mode event is raised only by the Activate method of its mode, never by Reset or
        /// ResetdefaultSystemSearch.
        /// </summary>
        public event EventHandler LocalSearchSelected;

        public event EventHandler EnterpriseSearchSelected;

        public event EventHandler SystemSearchSelected;

        public event EventHandler PersonalSearchSelected;

        /// <summary>
        /// Raised last by every activation; Activate itself leaves CanShowSearchOptions unchanged.
        /// </summary>
        public event EventHandler HideSearchOptionsClicked;

        #endregion Events

        #region Properties

        public bool CanShowSearchOptions
        {
            get
            {
                return canShowSearchOptions;
            }

            set
            {
                canShowSearchOptions = value;
                NotifyOfPropertyChange(() => CanShowSearchOptions);
            }
        }

        public bool IsLocalSearchSelected
        {
            get
            {
                return isLocalSearchSelected;
            }

            set
            {
                isLocalSearchSelected = value;
                NotifyOfPropertyChange(() => IsLocalSearchSelected);
            }
        }

        public bool IsEnterpriseSearchSelected
        {
            get
            {
                return isEnterpriseSearchSelected;
            }

            set
            {
                isEnterpriseSearchSelected = value;
                NotifyOfPropertyChange(() => IsEnterpriseSearchSelected);
            }
        }

        public bool IsSystemSearchSelected
        {
            get
            {
                return isSystemSearchSelected;
            }

            set
            {
                isSystemSearchSelected = value;
                NotifyOfPropertyChange(() => IsSystemSearchSelected);
            }
        }

        public bool IsPersonalSearchSelected
        {
            get
            {
                return isPersonalSearchSelected;
            }

            set
            {
                isPersonalSearchSelected = value;
                NotifyOfPropertyChange(() => IsPersonalSearchSelected);
            }
        }

        /// <summary>
        /// Gets the text of the option that shows the user's own contacts.
        /// </summary>
        public string MyContactsText
        {
            get
            {
                return myContactsText;
            }

            private set
            {
                myContactsText = value;
                NotifyOfPropertyChange(() => MyContactsText);
            }
        }

        /// <summary>
        /// Gets the text of the option that searches the directory.
        /// </summary>
        public string DirectorySearchText
        {
            get
            {
                return directorySearchText;
            }

            private set
            {
                directorySearchText = value;
                NotifyOfPropertyChange(() => DirectorySearchText);
            }
        }

        /// <summary>
        /// Only local and enterprise search have commands; system and personal search are reached
        /// only through ActivateSystemSearch and ActivatePersonalSearch.
        /// </summary>
        public RelayCommand SelectLocalSearchCommand
        {
            get
            {
                return selectLocalSearchCommand ?? (selectLocalSearchCommand = new RelayCommand(commandParam => ActivateLocalSearch()));
            }
        }

        public RelayCommand SelectEnterpriseSearchCommand
        {
            get
            {
                return selectEnterpriseSearchCommand ?? (selectEnterpriseSearchCommand = new RelayCommand(commandParam => ActivateEnterpriseSearch()));
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Changes only CanShowSearchOptions and raises none of the class events.
        /// </summary>
        public void ShowSearchOptions()
        {
            CanShowSearchOptions = true;
        }

        public void HideSearchOptions()
        {
            CanShowSearchOptions = false;
        }

        /// <summary>
        /// With isIPO the phone system offers its system (corporate) and personal contacts; other systems offer the
        /// user's contacts and the enterprise directory.
        /// </summary>
        public void SetSearchOptionsText(bool isIPO)
        {
            // For example, SetSearchOptionsText(true) sets MyContactsText to
            // Label_PersonalContacts and DirectorySearchText to Label_SystemContacts; false sets
            // back the two initial texts.
            MyContactsText = isIPO ? Properties.Resources.Label_PersonalContacts : Properties.Resources.Menu_SearchOptions_Selection_MyContacts;
            DirectorySearchText = isIPO ? Properties.Resources.Label_SystemContacts : Properties.Resources.Menu_SearchOptions_Selection_EnterpriseSearch;
        }

        public void ActivateLocalSearch()
        {
            Activate(SearchMode.Local, LocalSearchSelected);
        }

        public void ActivateEnterpriseSearch()
        {
            Activate(SearchMode.Enterprise, EnterpriseSearchSelected);
        }

        public void ActivateSystemSearch()
        {
            Activate(SearchMode.System, SystemSearchSelected);
        }

        public void ActivatePersonalSearch()
        {
            Activate(SearchMode.Personal, PersonalSearchSelected);
        }

        /// <summary>
        /// Back to local search with the options closed; the header's toggle is told to reset.
        /// </summary>
        public void Reset()
        {
            // The flags are back to local before the toggle listeners run.
            Select(SearchMode.Local);
            HideSearchOptions();
            Raise(SearchOptionsToggleStateResetting);
        }

        /// <summary>
        /// Makes system search the selected option again, without raising any selection event.
        /// </summary>
        public void ResetdefaultSystemSearch()
        {
            // The visibility of the options is left as it is.
            Select(SearchMode.System);
        }

        #region Private Methods

        /// <summary>
        /// The header takes the mode first, then the mode's own listeners run, and last the
        /// options are asked to close.
        /// </summary>
        private void Activate(SearchMode searchMode, EventHandler modeSelected)
        {
            Select(searchMode);

            // The handler is copied first, so a listener that unsubscribes between the null check
            // and the call cannot cause a null invocation.
            var handler = SettingFanHeaderBySearchMode;
            if (handler != null)
            {
                handler(this, new DataEventArgs<SearchMode>(searchMode));
            }

            Raise(modeSelected);
            Raise(HideSearchOptionsClicked);
        }

        private void Select(SearchMode searchMode)
        {
            // Each flag is a plain comparison, so Select(SearchMode.System) gives false, false,
            // true, false; the previous selection is cleared in the same call. All four setters
            // run every time, including for values that do not change.
            IsLocalSearchSelected = searchMode == SearchMode.Local;
            IsEnterpriseSearchSelected = searchMode == SearchMode.Enterprise;
            IsSystemSearchSelected = searchMode == SearchMode.System;
            IsPersonalSearchSelected = searchMode == SearchMode.Personal;
        }

        private void Raise(EventHandler handler)
        {
            // Null when nobody has subscribed; nothing is raised then.
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion Private Methods

        #endregion Methods
    }
}
