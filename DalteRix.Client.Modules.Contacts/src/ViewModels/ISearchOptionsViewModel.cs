namespace DalteRix.Client.Modules.Contacts.ViewModels
{
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using System;
    using Enumerations;
    using global::Flare.Framework.Core;

    /// <summary>
    /// Passes the values for search buttons and radio buttons for search modes to main view model through Events
    /// </summary>
    public interface ISearchOptionsViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether the search options can be shown.
        /// </summary>
        /// <value><c>true</c> if the search options can be shown; otherwise, <c>false</c>.</value>
        bool CanShowSearchOptions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether local search is selected.
        /// </summary>
        /// <value><c>true</c> if local search is selected; otherwise, <c>false</c>.</value>
        bool IsLocalSearchSelected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether enterprise search is selected.
        /// </summary>
        /// <value><c>true</c> if enterprise search is selected; otherwise, <c>false</c>.</value>
        bool IsEnterpriseSearchSelected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating is system search selected.
        /// </summary>
        /// <value><c>true</c> if system search is selected; otherwise, <c>false</c>.</value>
        bool IsSystemSearchSelected { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether personal search is selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is personal search selected; otherwise, <c>false</c>.
        /// </value>
        bool IsPersonalSearchSelected { get; set; }

        /// <summary>
        /// Gets the activate local search command.
        /// </summary>
        /// <value>The activate local search command.</value>
        RelayCommand SelectLocalSearchCommand { get; }

        /// <summary>
        /// Gets the activate enterprise search command.
        /// </summary>
        /// <value>The activate enterprise search command.</value>
        RelayCommand SelectEnterpriseSearchCommand { get; }
        
        /// <summary>
        /// Method to show search options
        /// </summary>
        void ShowSearchOptions();

        /// <summary>
        /// Method to hide search options
        /// </summary>
        void HideSearchOptions();

        /// <summary>
        /// sets the text for search options before showing the popup
        /// </summary>
        /// <param name="isIPO">if set to <c>true</c> [is IPO].</param>
        void SetSearchOptionsText(bool isIPO);

        /// <summary>
        /// Activate local search mode
        /// </summary>
        void ActivateLocalSearch();

        /// <summary>
        /// Activate enterprise search mode
        /// </summary>
        void ActivateEnterpriseSearch();

        /// <summary>
        /// Activate system search mode
        /// </summary>
        void ActivateSystemSearch();

        /// <summary>
        /// Activate personal search mode
        /// </summary>
        void ActivatePersonalSearch();

        /// <summary>
        /// Resets this instance.
        /// </summary>
        void Reset();

        /// <summary>
        /// Resets the defaultSystemSearch.
        /// </summary>
        void ResetdefaultSystemSearch();

        /// <summary>
        /// Occurs when [setting fan header by search mode].
        /// </summary>
        event EventHandler<DataEventArgs<SearchMode>> SettingFanHeaderBySearchMode;

        /// <summary>
        /// Occurs when [search options toggle state resetting].
        /// </summary>
        event EventHandler SearchOptionsToggleStateResetting;

        /// <summary>
        /// Occurs when [local search selected].
        /// </summary>
        event EventHandler LocalSearchSelected;

        /// <summary>
        /// Occurs when [enterprise search selected].
        /// </summary>
        event EventHandler EnterpriseSearchSelected;

        /// <summary>
        /// Occurs when [system search selected].
        /// </summary>
        event EventHandler SystemSearchSelected;

        /// <summary>
        /// Occurs when [personal search selected].
        /// </summary>
        event EventHandler PersonalSearchSelected;

        /// <summary>
        /// Occurs when [Hide Search Options Clicked].
        /// </summary>
        event EventHandler HideSearchOptionsClicked;
    }
}
