/*
 * Exercises three settings view models without WPF: the server page, the enterprise directory page
 * and the window page. Each page is loaded with values, edited through its properties, and then
 * asked for its changes, its validation, a save or a restore, following the OK and Cancel paths.
 * The server tests share the fixed starting values from ServerPage. The window test fakes the
 * configuration service with Fake.Of and resets the user settings at the end, because saving
 * writes to them.
 */
using System;
using System.Collections.Generic;
using DalteRix.Tests.Services;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Enums;
using Flare.LoginService.Interfaces;
using Flare.SettingsView.ViewModels;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using SparkManager;
using Xunit;
using SettingsResources = Flare.SettingsView.Properties.Resources;
using UserSettings = Flare.SettingsView.Properties.Settings;

namespace DalteRix.Tests.Settings
{
    /// <summary>
    /// The settings view models that run without WPF: what they hand to the configuration
    /// service on OK, and how they validate.
    /// </summary>
    public class SettingsViewModelTests
    {
        /// <summary>
        /// The loaded values become the page's restore point, so a fresh page reports no changed
        /// settings.
        /// </summary>
        private static ServerSettingsViewModel ServerPage()
        {
            var page = new ServerSettingsViewModel();
            page.UpdateSettings("SipControllerList", new Value { stringValue = "10.0.0.5:5060;transport=tcp,10.0.0.6:5060" });
            page.UpdateSettings("SipDomain", new Value { stringValue = "example.com" });
            page.UpdateSettings("PresenceServerList", new Value { stringValue = "10.0.0.7" });
            return page;
        }

        [Fact]
        public void ServerPageSendsOnlyTheEditedControllerAndKeepsTheOthers()
        {
            ServerSettingsViewModel page = ServerPage();
            Assert.Empty(page.ChangedSettings());

            page.ServerIP = "127.0.0.1";
            page.IsTls = true;

            // ImmersiveSettings takes the changes first, then validates.
            Dictionary<string, string> changed = page.ChangedSettings();
            Assert.True(page.ValidateEntries());
            Assert.Equal(new Dictionary<string, string> { { "SipControllerList", "127.0.0.1:5060;transport=tls,10.0.0.6:5060" } }, changed);
            // Choosing TLS cleared the TCP flag.
            Assert.False(page.IsTcp);

            // Accepted values are the new restore point.
            Assert.Empty(page.ChangedSettings());
        }

        /// <summary>
        /// Each row pairs one bad edit with the error message that ValidateEntries must report.
        /// Port values at both ends (0 and 65536) are rejected, as are an IP address with only
        /// three parts and a presence server given by name.
        /// </summary>
        public static IEnumerable<object[]> WrongServerEntries()
        {
            yield return new object[] { new Action<ServerSettingsViewModel>(p => p.ServerIP = "10.0.0"), SettingsResources.Error_InvalidIPAddress };
            yield return new object[] { new Action<ServerSettingsViewModel>(p => p.ServerPort = "65536"), SettingsResources.Error_InvalidPort };
            yield return new object[] { new Action<ServerSettingsViewModel>(p => p.ServerPort = "0"), SettingsResources.Error_InvalidPort };
            yield return new object[] { new Action<ServerSettingsViewModel>(p => p.Domain = "bad domain"), SettingsResources.Error_InvalidDomain };
            yield return new object[] { new Action<ServerSettingsViewModel>(p => p.PresenceServerIP = "presence"), SettingsResources.Error_InvalidPresenceServerIPAddress };
        }

        [Theory]
        [MemberData(nameof(WrongServerEntries))]
        public void ServerPageRejectsWrongEntriesAndCancelRestoresThem(Action<ServerSettingsViewModel> edit, string error)
        {
            ServerSettingsViewModel page = ServerPage();
            edit(page);

            Assert.False(page.ValidateEntries());
            Assert.Equal(error, page.ErrorMessage);
            // A failed validation keeps the edit pending instead of dropping it.
            Assert.NotEmpty(page.ChangedSettings());

            // Cancel goes back to the loaded values, so nothing is left changed and validation
            // passes again.
            page.RestorePreviousEntries();
            Assert.Empty(page.ChangedSettings());
            Assert.True(page.ValidateEntries());
        }

        [Fact]
        public void DirectoryPageWritesTheEditedServerAndTheSearchFlags()
        {
            var page = new EnterpriseSearchViewModel();
            var directory = new Flare.ConfigurationService.Service.SearchDirectorySettings { Address = "ldap.example.com", Port = 389 };
            // The directory object is loaded by reference. The check at 474 shows that the save
            // writes the edits into this same instance.
            page.LoadSettings(directory);
            page.LoadSettings("GaldeviaSearchDirectory", new Value { boolValue = true, boolValueSpecified = true });
            // With nothing edited, both save steps return false.
            Assert.False(page.SaveSettings());
            Assert.False(page.SaveSettingsParams());

            page.Address = "127.0.0.1";
            page.Port = 636;
            page.IsLdapSearchEnabled = false;
            page.IsPpmSearchEnabled = true;

            Assert.True(page.SaveSettings());
            Assert.Same(directory, page.SavedSearchDirectorySettings);
            Assert.Equal("127.0.0.1", directory.Address);
            Assert.Equal(636, directory.Port);
            Assert.True(page.SaveSettingsParams());
            // Flags are saved as strings. Turning LDAP search off writes "False" under
            // GaldeviaSearchDirectory, and turning PPM search on writes "True" under PPMContacts.
            Assert.Equal("False", page.SavedSearchDirectoryParams["GaldeviaSearchDirectory"]);
            Assert.Equal("True", page.SavedSearchDirectoryParams["PPMContacts"]);
        }

        [Fact]
        public void AgentModeForcesHideToTaskbarAndIsSavedForTheConfigurationService()
        {
            bool? agentModeSent = null;
            // The fake answers by accessor name, so the property setter's argument is captured
            // when the page assigns IsAgentModeEnabled.
            var configurationService = Fake.Of<IConfigurationService>(new Dictionary<string, Func<object[], object>>
            {
                { "set_IsAgentModeEnabled", args => agentModeSent = (bool)args[0] }
            });
            var page = new WindowViewModel();
            try
            {
                page.Initialize(configurationService, Fake.Of<IFlareCapabilityManager>(), Fake.Of<ILoginService>(), new EventAggregator());
                // With the fake's default values, the page starts on Quit and its parameter for
                // WindowBehaviorOnX is "0".
                Assert.Equal(WindowMinimizeOption.Quit, page.SelectedMinimizeOption);
                Assert.Equal("0", page.WindowParams["WindowBehaviorOnX"]);

                // Agent mode forces HideToTaskbar and locks the minimize choice.
                page.IsAgentModeEnabled = true;
                Assert.Equal(WindowMinimizeOption.HideToTaskbar, page.SelectedMinimizeOption);
                Assert.False(page.IsWindowMinimizeOptionEnabled);

                page.SaveSettings();
                Assert.True(agentModeSent);
                // SaveSettings also persists to the application's user settings, which are shared
                // by every test in the process.
                Assert.True(UserSettings.Default.AgentMode);
                Assert.Equal("HideToTaskbar", page.WindowParams["WindowBehaviorOnX"]);

                // Cancel reads the saved choice back.
                page.SelectedMinimizeOption = WindowMinimizeOption.MinimizeToTaskbar;
                // The unsaved MinimizeToTaskbar is dropped, and the last saved choice comes back.
                page.RestorePreviousEntry();
                Assert.Equal(WindowMinimizeOption.HideToTaskbar, page.SelectedMinimizeOption);
            }
            finally
            {
                // Reset returns the user settings to their defaults, so AgentMode does not leak
                // into later tests.
                UserSettings.Default.Reset();
            }
        }
    }
}
