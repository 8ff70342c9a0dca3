/*
 * Declares the configuration service, whose CurrentState is reported through
 * ConfigSvcStateChanged, along with video, dialing-rule, audio, directory, client and version
 * settings. Start takes a language. The HandleNew… methods accept settings as a string dictionary
 * or as audio and directory objects, and per-setting events report additions, removals and
 * updates.
 */
using System;
using System.Collections.Generic;
using Flare.ConfigurationService.Constants;
using Flare.ConfigurationService.CustomEventArgs;
using Flare.Framework.Models;
using SparkManager;

namespace Flare.ConfigurationService.Interfaces
{
    public interface IConfigurationService
    {
        /// <summary>
        /// ConfigServiceState has only three distinct values: Ready, Configured and DATA_AVAILABLE
        /// all equal SettingsReceived, so comparing against any of them gives the same result.
        /// </summary>
        ConfigServiceState CurrentState { get; }

        bool IsVideoEnabled { get; }

        bool IsVideoLicensed { get; }

        VideoConferenceSetupModel RemoteVideoStreams { get; set; }

        bool RestartAppOnExit { get; set; }

        bool DialingRulesEnabled { get; }

        IAudioSettings AudioSettings { get; }

        ISearchDirectorySettings SearchDirectorySettings { get; }
        
        IClientConfig OnexPServerClientConfig { get; set; }

        Value GetSettingByName(string settingName);

        void Start(string language);

        void HandleNewParams(Dictionary<string, string> parameters);

        void HandleNewAudioParams(IAudioSettings audioSettings);

        void HandleNewSearchDirectoryParams(ISearchDirectorySettings searchDirectorySettings);

        void SetVolumeForActiveAudioDevices(double volume);

        void ResetValues();
        
        void EngineMinimumLogs();

        IVersionData VersionData { get; }

        void HandleCredentialInfo(string userId, string password);

        event EventHandler<ConfigSvcStateChangedEventArgs> ConfigSvcStateChanged;
        event EventHandler<SettingAddedEventArgs> SettingAdded;
        event EventHandler<SettingRemovedEventArgs> SettingRemoved;
        event EventHandler<SettingUpdatedEventArgs> SettingUpdated;
        event EventHandler<EnableDialingRulesUpdatedEventArgs> EnableDialingRulesUpdated;
        bool IsAgentModeEnabled { get; set; }
        string GetPassword();
        void ResetPassword();
    }
}
