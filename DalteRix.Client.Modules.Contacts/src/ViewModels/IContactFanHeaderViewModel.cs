using DalteRix.Client.Modules.Contacts.Enumerations;
using DalteRix.Client.Modules.Contacts.Models;
using CustomControls;
using Flare.Framework.Core;

namespace DalteRix.Client.Modules.Contacts.ViewModels
{
    using System;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Handles the Boolean search/search cancellation and provides data for and invokes the search options pop up
    /// </summary>
    public interface IContactFanHeaderViewModel
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the activate search command.
        /// </summary>
        DelegateCommand<SearchControlData> ActivateSearchCommand { get; set; }

        /// <summary>
        /// Gets or sets the cancel search command.
        /// </summary>
        DelegateCommand<SearchControlData> CancelSearchCommand { get; set; }

        /// <summary>
        /// Gets or sets the selected search mode text.
        /// </summary>
        string SelectedSearchModeText { get; set; }

        /// <summary>
        /// Gets or sets the search text.
        /// </summary>
        string SearchText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the control is focused.
        /// </summary>
        bool IsControlFocused { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the toggle search options are checked.
        /// </summary>
        bool IsToggleSearchOptionsChecked { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the search options can be enabled.
        /// </summary>
        bool CanEnableSearchOptions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the contact fan header should be enabled.
        /// </summary>
        bool CanEnableContactFanHeader { get; set; }

        /// <summary>
        /// Gets or sets the current search mode.
        /// </summary>
        SearchMode SearchMode { get; set; }

        /// <summary>
        /// Gets or sets the current searching state.
        /// </summary>
        SearchingState SearchingState { get; set; }

        /// <summary>
        /// Gets the toggle search options command.  Used for applying uix => idata
        /// </summary>
        RelayCommand ShowOrHideSearchOptionsCommand { get; }

        /// <summary>
        /// Gets the search command.  Used for applying uix => idata
        /// </summary>
        RelayCommand SearchCommand { get; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Called from Fan Blade View Model when a search options is clicked
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        void StartSearch(ContactSearchCriteria searchCriteria);

        /// <summary>
        /// Changes the state.
        /// </summary>
        /// <param name="state">The state.</param>
        void ChangeState(SearchingState state);

        #endregion Public Methods

        #region Public Events

        /// <summary>
        /// Invoked when the Show Search Options Button is Clicked
        /// </summary>
        event EventHandler ShowSearchOptionsClicked;

        /// <summary>
        /// Invoked when the Hide Search Options Button is Clicked
        /// </summary>
        event EventHandler HideSearchOptionsClicked;

        /// <summary>
        /// Occurs on Search is passing message of if search is canceled
        /// </summary>
        event EventHandler<DataEventArgs<bool>> SearchCanceled;

        /// <summary>
        /// Occurs on start search passing to the view the searchcriteria.
        /// </summary>
        event EventHandler<DataEventArgs<ContactSearchCriteria>> SearchStarted;
                
        #endregion Public Events
    }
}
