/*
 * Backs the presence button. It forwards the user's note and availability to a presence service
 * and copies that service's updates into an IPresence model the view can bind to. A server status
 * of false marks the user Uncontactable and either shows a message box or sets an error on the
 * login drop-down. When the adapter service reports a change, the handlers move from the old
 * presence service to its ChangePresenceService. LoggerService and PresenceDataModel are used
 * without null checks, so both need to be set before presence events arrive.
 */
using System;
using System.Diagnostics;
using DalteRix.Client.Library.Enumerations;
using CustomControls;
using Flare.Framework.Interfaces;
using Flare.OnexPService.Interfaces;
using Flare.PresenceService.CustomEventArgs;
using Flare.PresenceService.Enums;
using Flare.PresenceService.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Constants;
using MainFlareView.Enums;
using MainFlareView.Properties;
using Flare.Framework;
using System.Runtime;
using System.Json;
using DalteRix.Client.Library;
using System.Windows;
using Framework.Base;

namespace MainFlareView.ViewModels
{
    public class PresenceButtonViewModel : ViewModelBase, IPresenceButtonViewModel
    {
        #region Members

        private string extensionText;

        private IPresenceService presenceService;

        private IAdapterService adapterService;

        private ILogger logger = null;

        private IPresence presenceDataModel;

        private IConfigurationService configService;

        /// <summary>
        /// These public fields back the visibility properties below; writing a field directly skips
        /// the change notification that the property raises.
        /// </summary>
        public bool isDefaultPresenceMessageVisible = false;

        public bool isExtensionTextVisible = false;

        public bool isStatusTextVisible = false;

        private LogInDropDownViewModel logInDropDownViewModel;

        #endregion

        #region Properties

        public IPresenceService PresenceService
        {
            get
            {
                return presenceService;
            }
            // Only adds handlers. It attaches the message-box status handler, while RegisterEvents
            // attaches the drop-down status handler and the capabilities handler.
            set
            {
                presenceService = value;
                presenceService.UserPresenceUpdated += UserPresenceUpdated;
                presenceService.PresenceServerStatusUpdated += PresenceServerStatusUpdated;
            }
        }

        public IAdapterService AdapterService
        {
            get
            {
                return adapterService;
            }
            set
            {
                adapterService = value;
                // Removing before adding keeps a single ServiceChanged handler even if the same
                // service is assigned more than once.
                adapterService.ServiceChanged -= ServiceChangedHandler;
                adapterService.ServiceChanged += ServiceChangedHandler;
            }
        }

        public IConfigurationService ConfigService
        {
            get { return configService; }
            set { configService = value; }
        }

        private void ServiceChangedHandler(object sender, EventArgs e)
        {
            // Detaches from the current service first so that it stops calling in, then switches
            // to the adapter's ChangePresenceService and attaches the handlers to that service.
            UnregisterEvents();
            presenceService = adapterService.ChangePresenceService;
            RegisterEvents();
        }

        private void RegisterEvents()
        {
            presenceService.UserPresenceUpdated += UserPresenceUpdated;
            presenceService.PresenceServerStatusUpdated += IPOfficePresenceServerStatusUpdated;
            presenceService.PresenceCapabilitiesChanged += PresenceCapabilitiesChangedEventHandler;
        }

        private void UnregisterEvents()
        {
            // Both status handlers are removed because either may be attached: the PresenceService
            // setter adds one and RegisterEvents adds the other.
            presenceService.PresenceCapabilitiesChanged -= PresenceCapabilitiesChangedEventHandler;
            presenceService.UserPresenceUpdated -= UserPresenceUpdated;
            presenceService.PresenceServerStatusUpdated -= IPOfficePresenceServerStatusUpdated;
            presenceService.PresenceServerStatusUpdated -= PresenceServerStatusUpdated;
        }

        /// <summary>
        /// Processing for presence capabilities changed in local presence.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PresenceCapabilitiesChangedEventHandler(object sender, PresenceCapabilitiesChangedEventArgs e)
        {
            // Attached only through RegisterEvents; skipped when no drop-down view model has been
            // set.
            if(LoginDropDownViewModel!=null)
                LoginDropDownViewModel.FilterDropDown(e);
        }


        public ILogger LoggerService
        {
            get { return logger; }
            set { logger = value; }
        }

        public IPresence PresenceDataModel
        {
            get { return presenceDataModel; }
            set { presenceDataModel = value; }
        }

        /// <summary>
        /// Each visibility property and ExtensionText raise a change only when the new value
        /// differs from the stored one.
        /// </summary>
        public bool IsDefaultPresenceMessageVisible
        {
            get
            {
                return isDefaultPresenceMessageVisible;
            }

            set
            {
                if (value != isDefaultPresenceMessageVisible)
                {
                    isDefaultPresenceMessageVisible = value;

                    OnPropertyChanged("IsDefaultPresenceMessageVisible");
                }
            }
        }

        public bool IsExtensionTextVisible
        {
            get
            {
                return isExtensionTextVisible;
            }

            set
            {
                if (value != isExtensionTextVisible)
                {
                    isExtensionTextVisible = value;

                    OnPropertyChanged("IsExtensionTextVisible");
                }
            }
        }

        public bool IsStatusTextVisible
        {
            get
            {
                return isStatusTextVisible;
            }

            set
            {
                if (value != isStatusTextVisible)
                {
                    isStatusTextVisible = value;

                    OnPropertyChanged("IsStatusTextVisible");
                }
            }
        }

        public string ExtensionText
        {
            get
            {
                return extensionText;
            }

            set
            {
                if (value != extensionText)
                {
                    extensionText = value;

                    OnPropertyChanged("ExtensionText");
                }
            }
        }

        /// <summary>
        /// Gets or sets the login drop down view model.
        /// </summary>
        /// <value>The login drop down view model.</value>
        public LogInDropDownViewModel LoginDropDownViewModel
        {
            get
            {
                return logInDropDownViewModel;
            }
            set
            {
                logInDropDownViewModel = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Both update methods call whichever service is current, which ServiceChangedHandler may
        /// have replaced.
        /// </summary>
        public void UpdatePresenceMessage(string message)
        {
            presenceService.SetPresenceNote(message);
        }

        public void UpdatePresenceState(UserPresenceState state, Boolean isCalculated)
        {
            presenceService.SetPresenceAvailability(state, isCalculated);
        }

        /// <summary>
        /// Later channel notes win, because the ?? keeps the last non-null note: notes A, none and
        /// B give B. With no note at all, the user's own message is used. If UserPresence is null,
        /// the model is left unchanged.
        /// </summary>
        private void UserPresenceUpdated(object sender, UserPresenceUpdatedEventArgs e)
        {
            logger.Write(TraceEventType.Verbose, e.Dump());
            IPresenceData presence = e.UserPresence;
            IUserPresence userPresence = presence.UserPresence;
            if (userPresence != null)
            {
                this.PresenceDataModel.PresenceState = userPresence.State;
                string presenceMessage = null;
                foreach (IChannelPresence channelPresence in presence.ChannelPresences)
                {
                    presenceMessage = GetPresenceMessage(channelPresence) ?? presenceMessage;
                }
                if (string.IsNullOrEmpty(presenceMessage))
                {
                    this.PresenceDataModel.PresenceMessage = userPresence.Message;
                }
                else
                {
                    this.PresenceDataModel.PresenceMessage = presenceMessage;
                }
                this.PresenceDataModel.IsCalculated = presence.IsCalculated;
            }
        }

        private void PresenceServerStatusUpdated(object sender, Flare.PresenceService.CustomEventArgs.PresenceServerStatusUpdatedArgs e)
        {
            logger.Write(TraceEventType.Error, "PresenceButtonViewModel::PresenceServerStatusUpdated: entered" + "");
            // Only a status of false acts here. The state becomes Uncontactable and its enum name
            // becomes the message, and a message box is queued at Normal priority only when
            // NotifyUser is set.
            if (!e.Status)
            {
                this.PresenceDataModel.PresenceState = UserPresenceState.Uncontactable;
                this.PresenceDataModel.PresenceMessage = this.PresenceDataModel.PresenceState.ToString();
                if (e.NotifyUser)
                    System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() => FlareMessageBox.DisplayMessage(Resources.Message_ImAndPresenceServerNotResponding)), System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        private void IPOfficePresenceServerStatusUpdated(object sender, Flare.PresenceService.CustomEventArgs.PresenceServerStatusUpdatedArgs e)
        {
            logger.Write(TraceEventType.Error, "PresenceButtonViewModel::PresenceServerStatusUpdated: entered" + "");
            // Makes the same state change as PresenceServerStatusUpdated, but the error goes to
            // the login drop-down instead of a message box, whatever NotifyUser says.
            if (!e.Status)
            {
                this.PresenceDataModel.PresenceState = UserPresenceState.Uncontactable;
                this.PresenceDataModel.PresenceMessage = this.PresenceDataModel.PresenceState.ToString();
                logInDropDownViewModel.PresenceServerErrorMessage = Resources.Message_IPOPresenceServerNotResponding;
            }
        }

        

        /// <summary>
        /// Returns the string containing the presence message obtained from the given user presence object.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private string GetPresenceMessage(IChannelPresence element)
        {
            string presenceMessage = null;
            // A note counts only on the Other channel, with a ContactId that contains Note
            // (case-sensitive) and a non-empty message. Anything else returns null, so
            // UserPresenceUpdated keeps its earlier value.
            if (element.Channel == CommunicationChannel.Other)
            {
                // Other type Channel with Contact Id containing "Note" signifies that Available note is set by the user.
                if (element.ContactId.Contains("Note"))
                {
                    if (!string.IsNullOrEmpty(element.Message))
                    {
                        presenceMessage = element.Message;
                    }
                }
            }
            return presenceMessage;
        }

        #endregion
    }
}
