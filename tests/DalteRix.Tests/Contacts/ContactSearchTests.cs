/*
 * Checks the contacts fan header's delayed search and the search options model's events. Header
 * tests set SearchText, then pump with SessionHarness.PumpUntil so a timer-driven search can run
 * on the pumped thread. The options tests record the order in which events are raised.
 */
using System;
using System.Collections.Generic;
using DalteRix.Client.Modules.Contacts.Enumerations;
using DalteRix.Client.Modules.Contacts.Models;
using DalteRix.Client.Modules.Contacts.ViewModels;
using DalteRix.Tests.Session;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace DalteRix.Tests.Contacts
{
    /// <summary>
    /// Searching contacts from the contacts fan's header and its search options.
    /// </summary>
    public class ContactSearchTests
    {
        [Fact]
        public void TypingInTheHeaderStartsALocalSearchOnceTypingPauses()
        {
            var header = new ContactFanHeaderViewModel();
            var searches = new List<ContactSearchCriteria>();
            header.SearchStarted += (sender, e) => searches.Add(e.Value);

            // Two changes in quick succession produce a single search, carrying the last text.
            header.SearchText = "sm";
            header.SearchText = "smith";

            Assert.True(SessionHarness.PumpUntil(() => searches.Count > 0, 2000));
            // A condition that is never true just pumps for 300 ms, which leaves time for a second
            // search to appear if "sm" had started one of its own.
            SessionHarness.PumpUntil(() => false, 300);
            Assert.Single(searches);
            Assert.Equal("smith", searches[0].SearchText);
            Assert.Equal(SearchMode.Local, searches[0].SearchMode);
        }

        [Fact]
        public void SwitchingTheModeClearsTheTextWithoutSearching()
        {
            var header = new ContactFanHeaderViewModel();
            var searches = new List<ContactSearchCriteria>();
            header.SearchStarted += (sender, e) => searches.Add(e.Value);

            header.SearchText = "jo";
            // Switching the mode clears the text, and the cleared text starts no search even after
            // 700 ms of pumping.
            header.SearchMode = SearchMode.Enterprise;

            SessionHarness.PumpUntil(() => false, 700);
            Assert.Equal(string.Empty, header.SearchText);
            Assert.Empty(searches);
        }

        [Fact]
        public void ChoosingEnterpriseSearchSetsTheHeaderThenSelectsThenCloses()
        {
            var options = new SearchOptionsViewModel();
            var order = new List<string>();
            options.SettingFanHeaderBySearchMode += (sender, e) => order.Add("header " + e.Value);
            options.EnterpriseSearchSelected += (sender, e) => order.Add("enterprise");
            options.LocalSearchSelected += (sender, e) => order.Add("local");
            options.HideSearchOptionsClicked += (sender, e) => order.Add("hide");
            options.ShowSearchOptions();

            // The header is set first, with the mode name, then the enterprise selection event
            // fires, and the options hide last.
            options.SelectEnterpriseSearchCommand.Execute(null);

            Assert.Equal(new[] { "header Enterprise", "enterprise", "hide" }, order);
            Assert.True(options.IsEnterpriseSearchSelected);
            Assert.False(options.IsLocalSearchSelected);
        }

        [Fact]
        public void ResettingTheOptionsReturnsToLocalSearchAndResetsTheToggle()
        {
            var options = new SearchOptionsViewModel();
            bool toggleReset = false;
            options.SearchOptionsToggleStateResetting += (sender, e) => toggleReset = true;
            // Personal search is active and the options are shown, so Reset has both to undo.
            options.ActivatePersonalSearch();
            options.ShowSearchOptions();

            options.Reset();

            Assert.True(options.IsLocalSearchSelected);
            Assert.False(options.IsPersonalSearchSelected);
            Assert.False(options.CanShowSearchOptions);
            Assert.True(toggleReset);
        }
    }
}
