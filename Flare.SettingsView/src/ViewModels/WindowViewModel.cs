/*
 * Holds the window-close minimize choice and the agent-mode toggle, records edited values in a
 * lock-guarded dictionary, and writes them to application settings when SaveSettings runs. Unity
 * calls Initialize first; it loads the stored minimize option and subscribes to logout and
 * capability-updated notifications. Agent mode becomes visible only when a capability update
 * reports true and the capability manager allows the change; logout or a refused capability hides
 * and disables it.
 */
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.Events;
using Flare.LoginService.CustomEventArgs;
using Flare.LoginService.Enums;
using Flare.LoginService.Interfaces;
using Flare.SettingsView.Properties;
using FlarePolicy;
using Framework.Base;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using System;
using System.Collections.Generic;

namespace Flare.SettingsView.ViewModels
{
    public class WindowViewModel : ViewModelBase, IWindowViewModel
    {
        /// <summary>
        /// Guards WindowParams so concurrent StoreNewValue calls cannot interleave their
        /// check-then-write.
        /// </summary>
        private readonly object dictLock = new object();
        private WindowMinimizeOption selectedMinimizeOption;
        private bool isAgentModeEnabled;
        private bool isWindowMinimizeOptionEnabled = true;
        private bool isAgentModeVisible;
        private IConfigurationService configSvc;
		private IFlareCapabilityManager flareCapabilityManager;
        private ILoginService loginService;
        private SubscriptionToken capabilityUpdatedToken;

        [InjectionMethod]
        public void Initialize(IConfigurationService configurationService, IFlareCapabilityManager flareCapabilityManager, ILoginService loginService, IEventAggregator eventAggregator)
        {
            configSvc = configurationService;
            this.flareCapabilityManager = flareCapabilityManager;
            this.loginService = loginService;
            this.ParamsChanged = false;
            // Must exist before RestorePreviousEntry, because the SelectedMinimizeOption setter it
            // triggers calls StoreNewValue on this dictionary.
            this.WindowParams = new Dictionary<string, string>();
            // Runs through the property setter, so ParamsChanged ends up true and WindowParams is
            // seeded with the stored option.
            RestorePreviousEntry();

            loginService.LoginStatusChanged += LoginStatusChangedEventHandler;

            // UIThread delivery lets the handler raise property-change notifications on the UI
            // thread.
            capabilityUpdatedToken = eventAggregator.GetEvent<CapabilityUpdatedEvent>().Subscribe(CapabilityUpdatedEventHandler, ThreadOption.UIThread);
        }

        public WindowMinimizeOption SelectedMinimizeOption
        {
            get
            {
                return selectedMinimizeOption;
            }
            set
            {
                selectedMinimizeOption = value;
                this.ParamsChanged = true;

                // Stores the enum's integer text, while SaveSettings later stores its name under
                // the same key, so StoreNewValue sees a differing value then.
                StoreNewValue("WindowBehaviorOnX", ((int)selectedMinimizeOption).ToString());
                NotifyOfPropertyChanged(() => SelectedMinimizeOption);
            }
        }


        public bool ParamsChanged { get; set; }
        public Dictionary<string, string> WindowParams { get; set; }
        
        public bool IsAgentModeEnabled
        {
            get
            {
                return this.isAgentModeEnabled;
            }
            set
            {
                this.ParamsChanged = true;

                this.isAgentModeEnabled = value;
                // Turning agent mode on locks the close behaviour to HideToTaskbar and disables
                // the choice; turning it off re-enables the choice but keeps the current
                // selection.
                this.IsWindowMinimizeOptionEnabled = !value;
                if (value)
                {
                    this.SelectedMinimizeOption = WindowMinimizeOption.HideToTaskbar;
                    
                }
                NotifyOfPropertyChanged(() => IsAgentModeEnabled);
            }
        }

        public bool IsWindowMinimizeOptionEnabled
        {
            get
            {
                return this.isWindowMinimizeOptionEnabled;
            }
            set
            {
                this.isWindowMinimizeOptionEnabled = value;
                NotifyOfPropertyChanged(() => IsWindowMinimizeOptionEnabled);
            }
        }

        public bool IsAgentModeVisible 
        {
            get
                {
            return this.isAgentModeVisible;
            }
            set
            {
                this.isAgentModeVisible = value;
                NotifyOfPropertyChanged(() => IsAgentModeVisible);
            }

        }

        public void SaveSettings()
        {
            // Nothing is written unless a setter or StoreNewValue flagged a change.
            if (ParamsChanged)
            {
                
                Settings.Default.WindowBehaviorOnX = SelectedMinimizeOption.ToString();
                // The chained assignment keeps the persisted setting and the live configuration
                // service value identical.
                configSvc.IsAgentModeEnabled = Settings.Default.AgentMode = IsAgentModeEnabled;
                StoreNewValue("WindowBehaviorOnX", Settings.Default.WindowBehaviorOnX);
                
                Settings.Default.Save();
            }
        }

        public void RestorePreviousEntry()
        {
            // Enum.Parse accepts either a name or a numeric string and throws if the stored text
            // matches neither.
            this.SelectedMinimizeOption = (WindowMinimizeOption)System.Enum.Parse(typeof(WindowMinimizeOption), Settings.Default.WindowBehaviorOnX);
        }

        public void RestoreAgentModePreviousEntry()
        {
            // Outside a logged-in session the toggle is left as is.
            if (this.loginService.IsLoggedIn)
            {
                this.configSvc.IsAgentModeEnabled = this.IsAgentModeEnabled = Settings.Default.AgentMode;
            }
        }

        private void StoreNewValue(string key, string value)
        {
            lock (dictLock)
            {
                // A repeated identical value leaves ParamsChanged untouched here; only new keys or
                // differing values set it.
                if (WindowParams.ContainsKey(key))
                {
                    if (!WindowParams[key].Equals(value))
                    {
                        WindowParams[key] = value;
                        ParamsChanged = true;
                    }
                }
                else
                {
                    WindowParams.Add(key, value);
                    ParamsChanged = true;
                }
            }
        }
		
        private void HideAgentModeSetting()
        {
            this.IsAgentModeVisible = false;
            // Clearing the flag also re-enables the minimize option through the IsAgentModeEnabled
            // setter.
            this.IsAgentModeEnabled = false;
            this.configSvc.IsAgentModeEnabled = false;
        }

		private void LoginStatusChangedEventHandler(object source, LoginStatusEventArgs e)
		{
			LoginState state = e.CurrentState;
			// Other login states leave the agent-mode setting unchanged.
			if (state == LoginState.LoggedOut)
			{
				this.HideAgentModeSetting();
			}
		}

        private void ShowAgentModeSetting()
        {
            // Visibility is granted only when the capability manager permits switching to agent
            // mode.
            if (this.flareCapabilityManager.CanDo(FlareCapabilityIdentifier.ChangetoAgentMode))
            {
                this.IsAgentModeVisible = true;
                this.configSvc.IsAgentModeEnabled = this.IsAgentModeEnabled = Settings.Default.AgentMode;
            }
            else
            {
                this.HideAgentModeSetting();
            }
        }

        private void CapabilityUpdatedEventHandler(bool value) 
        {
            // A false update is ignored, so the setting stays as it was until logout or a later
            // check hides it.
            if (value)
            {
                this.ShowAgentModeSetting();
            }
        }
    }
}
