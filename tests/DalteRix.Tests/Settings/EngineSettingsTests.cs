using System;
using System.Collections.Generic;
using System.Linq;
using DalteRix.Tests.Services;
using DalteRix.Tests.Session;
using Flare.ConfigurationService.Constants;
using Flare.ConfigurationService.Interfaces;
using SparkManager;
using Xunit;
using ConfigurationService = Flare.ConfigurationService.Service.ConfigurationService;

namespace DalteRix.Tests.Settings
{
    /// <summary>
    /// Settings the user changes are kept by the engine: the configuration service against the
    /// engine stand-in through the engine class, reading back what it set.
    /// </summary>
    [Collection("ServiceLocator")]
    public class EngineSettingsTests
    {
        [Fact]
        public void ChosenAudioDevicesBecomeTheActiveOnes()
        {
            this.WithConfiguration((config, added) =>
            {
                Assert.True(SessionHarness.PumpUntil(() => added.Contains("AudioSettings")));
                IAudioSettings audio = config.AudioSettings;
                string speaker = audio.SpeakerDevices.First(d => !d.state).name;
                audio.SpeakerDevices = audio.SpeakerDevices.OrderBy(d => d.state).ToArray();

                // The settings page puts the chosen device of each kind first.
                config.HandleNewAudioParams(audio);

                // The engine keeps the choice: the configuration read at the next start shows it.
                ConfigurationService next = new ConfigurationService();
                List<string> nextAdded = new List<string>();
                next.SettingAdded += (sender, e) => nextAdded.Add(e.SettingName);
                next.SettingUpdated += (sender, e) => { };
                next.ConfigSvcStateChanged += (sender, e) => { };
                next.Start("en");
                Assert.True(SessionHarness.PumpUntil(() => nextAdded.Contains("AudioSettings")));
                Assert.True(SessionHarness.PumpUntil(() => next.AudioSettings.SpeakerDevices.Single(d => d.state).name == speaker));
            });
        }

        [Fact]
        public void ChangedSearchDirectoryIsReadBack()
        {
            this.WithConfiguration((config, added) =>
            {
                Assert.True(SessionHarness.PumpUntil(() => added.Contains("SearchDirectorySettings")));
                config.SearchDirectorySettings.Address = "ldap.example.com";

                config.HandleNewSearchDirectoryParams(config.SearchDirectorySettings);

                // The service reads the directory again once the engine has taken the change.
                Assert.True(SessionHarness.PumpUntil(() => added.Count(name => name == "SearchDirectorySettings") == 2));
                Assert.Equal("ldap.example.com", config.SearchDirectorySettings.Address);
            });
        }

        [Fact]
        public void InstantMessagePasswordKeepsItsCase()
        {
            this.WithConfiguration((config, added) =>
            {
                Assert.True(SessionHarness.PumpUntil(() => config.CurrentState == ConfigServiceState.Ready));

                // The login hands the user's password on for instant messages.
                config.HandleCredentialInfo("2001", "Secret");

                Assert.Equal("Secret", config.GetSettingByName("InstantMsgPassword").stringValue);
            });
        }

        [Fact]
        public void QuickMessagesAfterAnEmptyOneAreReadBack()
        {
            IMSettings settings = new IMSettings { quickIMMessages = new[] { "On my way", "", "Call me later" }, contactDisplayOptions = "name" };

            GetIMSettingsResponse read = (GetIMSettingsResponse)SparkEngine.ParseMessage(new SparkEngine().SerializeAsXML(new GetIMSettingsResponse { data = settings }));

            Assert.Equal(settings.quickIMMessages, read.data.quickIMMessages);
        }

        private void WithConfiguration(Action<ConfigurationService, List<string>> job)
        {
            ServiceTestSupport.WithStandIn((engine, standIn, container) =>
            {
                ConfigurationService config = new ConfigurationService();
                List<string> added = new List<string>();
                config.SettingAdded += (sender, e) => added.Add(e.SettingName);
                config.SettingUpdated += (sender, e) => { };
                config.ConfigSvcStateChanged += (sender, e) => { };
                config.Start("en");
                job(config, added);
            });
        }
    }
}
