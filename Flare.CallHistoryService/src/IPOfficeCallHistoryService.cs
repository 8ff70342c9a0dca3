using System;
using System.Collections.Generic;
using Flare.Framework.CustomEventArgs;
using Flare.CallHistory.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Prism.Events;
using Flare.AggregatedContactsService.Interfaces;
using Flare.OnexPService.Interfaces;
using Flare.LoginService.Interfaces;
using System.Windows;
using FlarePolicy;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using CustomEventArgs = Flare.CallHistory.CustomEventArgs;

namespace Flare.CallHistoryService
{
    /// <summary> Call history service for IPOffice </summary>
    public class IPOfficeCallHistoryService : CallHistoryService
    {
        /// <summary> Link to the 1XP service </summary>
        private IAdapterService adapterService = null;
        IFlareCapabilityManager flareCapabilityManager;
     
        /// <summary> The call history </summary>
        private readonly List<IHistoryItem> callHistoryItems = new List<IHistoryItem>();

        /// <summary> Fires when the server status have been updated </summary>
        public override event EventHandler<ServerStatusUpdatedEventArgs> CallHistoryServerStatusUpdated = delegate { };

        /// <summary> Fires when a history item has been added </summary>
        public override event EventHandler<CustomEventArgs.HistoryAddedEventArgs> HistoryAdded = delegate { };

        /// <summary> Fires when the call log got cleared </summary>
        public override event EventHandler HistoryCleared = delegate { };

        /// <summary> Fires when the call log is ready to be populated </summary>
        public override event EventHandler HistoryReady = delegate { };

        /// <summary> Fires when a history item has been deleted </summary>
        public override event EventHandler<CustomEventArgs.HistoryDeletedEventArgs> HistoryDeleted = delegate { };

        /// <summary> Grabs the internal call history items </summary>
        public override List<Flare.CallHistory.Interfaces.IHistoryItem> CallHistoryItems
        {
            get
            {
                // The adapter's list is used only when the policy does not allow history access on
                // the server and the adapter is connected. Otherwise the base list is returned.
                // The check runs on every read, so the source can change between two reads.
                if (!this.flareCapabilityManager.CanDo(FlareCapabilityIdentifier.CallHistoryAccessOntoOnexpserver)&&adapterService.IsConnectedWithOneXpServer)
                    return adapterService.CallHistoryItems;
                else
                    return base.CallHistoryItems;
         
           }
        }

        /// <summary>
        /// Ctor
        /// </summary>
        public IPOfficeCallHistoryService(IAdapterService adapterService, ILoginService loginService, ILogger logger, IAggregatedContactsService contactService, IConfigurationService configService, IEventAggregator eventAggregator)
            : base(loginService, logger, contactService, configService, eventAggregator)
        {
            this.adapterService = adapterService;
            // Adapter events are detached here as well, so the service starts with neither source
            // wired until RequestCallLogs picks one.
            base.Reset();
            UnRegisteredEvents();
            // Resolved through the container after the base constructor has run. CallHistoryItems
            // and RequestCallLogs both need it.
            flareCapabilityManager = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IFlareCapabilityManager>();
        }

         /// <summary> Requests to get the call logs </summary>
        public override void RequestCallLogs()
        {
            // Queued on the WPF UI dispatcher, so this method returns before anything is
            // requested. The events raised below then fire on the UI thread.
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                // The same test as the CallHistoryItems getter, made when the dispatcher runs this
                // action and not when RequestCallLogs was called. Keep both tests identical, or
                // the list shown and the events relayed would come from different sources.
                if (!this.flareCapabilityManager.CanDo(FlareCapabilityIdentifier.CallHistoryAccessOntoOnexpserver) && adapterService.IsConnectedWithOneXpServer)
                {
                    Reset();
                    // The base notices are detached so that only adapter notices are relayed while
                    // the adapter is the source.
                    UnregisterCallHistoryEvents();
                    RegisteredEvents();
                    // The adapter path raises ready right away with null args. The base path
                    // raises it later, when the base reports ready.
                    HistoryReady(this, null);
                }
                else
                {
                    // Reset detaches the adapter events, so only base notices reach listeners on
                    // this path.
                    Reset();
                    AttachEventHandlers();
                    // Unregistering before registering keeps the handlers at one subscription each
                    // after repeated requests. Removing a new delegate works because delegates
                    // with the same target and method compare equal.
                    UnregisterCallHistoryEvents();
                    RegisterCallHistoryEvents();           
                    base.RequestCallLogs();
                }
            }
        ));

         }
        
        /// <summary> Resets the service </summary>
        public void Reset()
        {
             
            // Adapter handlers come off before the base reset, so no adapter notice is relayed for
            // state the reset has cleared.
            UnRegisteredEvents();
            base.Reset();
       }

      
        /// <summary> Registers the ICallHistoryService call history event </summary>
       private void RegisterCallHistoryEvents()
        {       
            base.HistoryAdded += new EventHandler<CustomEventArgs.HistoryAddedEventArgs>(IPOfficeCallHistoryServiceHistoryAddedEventHandler);
            base.HistoryCleared += new EventHandler(IPOfficeCallHistoryServiceHistoryClearedEventHandler);
            base.HistoryReady += new EventHandler(IPOfficeCallHistoryServiceHistoryReadyEventHandler);
        }

        private void UnregisterCallHistoryEvents()
        {
            base.HistoryAdded -= new EventHandler<CustomEventArgs.HistoryAddedEventArgs>(IPOfficeCallHistoryServiceHistoryAddedEventHandler);
            base.HistoryCleared -= new EventHandler(IPOfficeCallHistoryServiceHistoryClearedEventHandler);
            base.HistoryReady -= new EventHandler(IPOfficeCallHistoryServiceHistoryReadyEventHandler);
        }

     /// <summary> Registered the local events </summary>
        private void RegisteredEvents()
        {
            this.adapterService.NotifyCallHistoryReady += new EventHandler(NotifyCallHistoryReadyEventHandler);
            this.adapterService.NotifyCallHistoryAdded += new EventHandler<CustomEventArgs.HistoryAddedEventArgs>(NotifyCallHistoryAddedEventHandler);
            this.adapterService.NotifyCallHistoryDeleted += new EventHandler<CustomEventArgs.HistoryDeletedEventArgs>(NotifyCallHistoryDeletedEventHandler);            
            this.adapterService.AdapterLoggedOut += new EventHandler(AdapterLoggedOutEventHandler);
            this.adapterService.ServerLinkStateChanged += new EventHandler<ServerStatusUpdatedEventArgs>(ServerLinkStateChangedEventHandler);
        }
        void IPOfficeCallHistoryServiceHistoryReadyEventHandler(object sender, EventArgs e)
        {
            // Relayed with EventArgs.Empty, while the adapter path passes null. Listeners must
            // accept both.
            HistoryReady(this, EventArgs.Empty);
        }

        void IPOfficeCallHistoryServiceHistoryClearedEventHandler(object sender, EventArgs e)
        {
            HistoryCleared(this, null);
        }

        void IPOfficeCallHistoryServiceHistoryAddedEventHandler(object sender, CustomEventArgs.HistoryAddedEventArgs e)
        {          
            // Items from the base source are marked so the number of calls is not shown, before
            // they reach listeners.
            e.HistoryItem.CallHistoryCapabilities.CanShowNumberOfCalls = false;
            HistoryAdded(this, e);
        }

       
        private void UnRegisteredEvents()
        {
            this.adapterService.NotifyCallHistoryReady -= new EventHandler(NotifyCallHistoryReadyEventHandler);
            this.adapterService.NotifyCallHistoryAdded -= new EventHandler<CustomEventArgs.HistoryAddedEventArgs>(NotifyCallHistoryAddedEventHandler);
            this.adapterService.NotifyCallHistoryDeleted -= new EventHandler<CustomEventArgs.HistoryDeletedEventArgs>(NotifyCallHistoryDeletedEventHandler);
            this.adapterService.AdapterLoggedOut -= new EventHandler(AdapterLoggedOutEventHandler);
            this.adapterService.ServerLinkStateChanged -= new EventHandler<ServerStatusUpdatedEventArgs>(ServerLinkStateChangedEventHandler);
        }

        /// <summary> Handles when the adapter's server link state is changed </summary>
        private void ServerLinkStateChangedEventHandler(object sender, ServerStatusUpdatedEventArgs e)
        {
            if (CallHistoryServerStatusUpdated != null)
                CallHistoryServerStatusUpdated(this, e);
        }

        /// <summary> Handles when the adapter logs out </summary>
        private void AdapterLoggedOutEventHandler(object sender, EventArgs e)
        {
            // An adapter logout is reported to listeners as a cleared history.
            NotifyCallHistoryCleared();
        }


        /// <summary> Handles when the call history got cleared </summary>
        private void NotifyCallHistoryCleared()
        {
            HistoryCleared(this, null);
        }

        /// <summary> Handles when the call history got deleted </summary>
        private void NotifyCallHistoryDeletedEventHandler(object sender, CustomEventArgs.HistoryDeletedEventArgs e)
        {
            HistoryDeleted(this, e);
        }

        /// <summary> Handles when the history got added  </summary>
        private void NotifyCallHistoryAddedEventHandler(object sender, CustomEventArgs.HistoryAddedEventArgs e)
        {
            HistoryAdded(this, e);
        }

        /// <summary> Handles when the  call history is ready </summary>
        private void NotifyCallHistoryReadyEventHandler(object sender, EventArgs e)
        {
            HistoryReady(this, null);
        }

        /// <summary> Removes leading characters </summary>
        private string RemoveLeadingCharacters(string target, int number)
        {
            // Keeps the last number characters. With "12345" and 3, start is 2 and length is 3,
            // giving "345". A negative number, or one not below the length, returns the whole
            // string.
            int length = target.Length;
            int startIndexNumber = 0;

            if (number >= 0 &&
                target.Length > number)
            {
                length = number;
                startIndexNumber = target.Length - number;
            }
            
            return target.Substring(startIndexNumber, length);
        }
    }
}
