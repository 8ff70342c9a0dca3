/*
 * Brings up and tears down the IP Office module set through three library events obtained from the
 * Prism event aggregator. Run opens the IP Office contacts module, publishes services-changed for
 * five service modules, and then opens eight GUI modules, all with ShouldReset true. Reset
 * publishes close events for four service modules and two GUI modules with ShouldReset true. It
 * then sends a second close for the aggregated contacts service with ShouldReset false. Unlike the
 * other managers, Run already requests a reset, and Reset closes modules instead of reopening
 * them.
 */
using DalteRix.Client.Library.Events;
using Microsoft.Practices.Prism.Events;

namespace FlarePolicy
{
    public class IPOfficeServiceManager : ServiceManager
    {
        public IPOfficeServiceManager(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            configurationChanged = eventAggregator.GetEvent<ServicesChangedEvent>();
            openModule = eventAggregator.GetEvent<OpenModuleEvent>();
            closeModuleEvent = eventAggregator.GetEvent<CloseModuleEvent>();
        }

        public override void Run()
        {
            // The contacts view goes first, the services next and the remaining GUI modules last.
            ConfigureContactComponent(true);
            ConfigureServiceComponents(true);
            ConfigureGuiComponents(true);
        }

        private void ConfigureContactComponent(bool shouldReset)
        {
            openModulePayload.ShouldReset = shouldReset;
            openModulePayload.ModuleName = FlareModuleIdentifier.IPOContactsModule;
            openModule.Publish(openModulePayload);
        }

        private void ConfigureGuiComponents(bool shouldReset)
        {
            // ShouldReset is set once here. Only ModuleName changes between the eight publishes,
            // which go out in this order on the shared payload.
            openModulePayload.ShouldReset = shouldReset;
            openModulePayload.ModuleName = FlareModuleIdentifier.InstantMessageFanModule;
            openModule.Publish(openModulePayload);

            openModulePayload.ModuleName = FlareModuleIdentifier.CallHistoryModule;
            openModule.Publish(openModulePayload);
            
            openModulePayload.ModuleName = FlareModuleIdentifier.ConferenceRosterViewModule;
            openModule.Publish(openModulePayload);
            
            openModulePayload.ModuleName = FlareModuleIdentifier.IpoFeatureButtonsModule;
            openModule.Publish(openModulePayload);
            
            openModulePayload.ModuleName = FlareModuleIdentifier.IpoCompactInstantMessagingModule;
            openModule.Publish(openModulePayload);
           
            openModulePayload.ModuleName = FlareModuleIdentifier.IpoUserStatusCompositeModule;
            openModule.Publish(openModulePayload);

            openModulePayload.ModuleName = FlareModuleIdentifier.IpoFanCompositeModule;
            openModule.Publish(openModulePayload);

            openModulePayload.ModuleName = FlareModuleIdentifier.IpoConversationModule;
            openModule.Publish(openModulePayload);
        }

        private void ConfigureServiceComponents(bool shouldReset)
        {
            // OnexPServiceModule is refreshed alongside the four IP Office services even though
            // its name has no IP Office prefix.
            configurationChangedPayload.ShouldReset = shouldReset;
            configurationChangedPayload.ModuleName = FlareModuleIdentifier.IPOfficeAggregatedContactsServiceModule;
            configurationChanged.Publish(configurationChangedPayload);

            configurationChangedPayload.ModuleName = FlareModuleIdentifier.IPOfficePresenceServiceModule;
            configurationChanged.Publish(configurationChangedPayload);
            
            configurationChangedPayload.ModuleName = FlareModuleIdentifier.IPOfficeInstantMessageServiceModule;
            configurationChanged.Publish(configurationChangedPayload);

            configurationChangedPayload.ModuleName = FlareModuleIdentifier.IPOfficeCallHistoryServiceModule;
            configurationChanged.Publish(configurationChangedPayload);
            
            configurationChangedPayload.ModuleName = FlareModuleIdentifier.OnexPServiceModule;
            configurationChanged.Publish(configurationChangedPayload);
        }

        /// <summary>
        /// Nothing is prepared here, and Run does not depend on this method.
        /// </summary>
        public override void Initialize()
        {
           
        }

        public override void Reset()
        {
            // A local payload rather than a field, reused across six publishes by changing only
            // ModuleName.
            CloseModulePayload payload = new CloseModulePayload();
            payload.ShouldReset = true;
            
            // Only six names are closed. The seven other GUI modules and OnexPServiceModule, which
            // Run opened or refreshed, get no close event here.
            payload.ModuleName = FlareModuleIdentifier.IPOfficeAggregatedContactsServiceModule;
            closeModuleEvent.Publish(payload);

            payload.ModuleName = FlareModuleIdentifier.IPOfficeCallHistoryServiceModule;
            closeModuleEvent.Publish(payload);

            payload.ModuleName = FlareModuleIdentifier.IPOfficeInstantMessageServiceModule;
            closeModuleEvent.Publish(payload);

            payload.ModuleName = FlareModuleIdentifier.IPOfficePresenceServiceModule;
            closeModuleEvent.Publish(payload);

            payload.ModuleName = FlareModuleIdentifier.IPOContactsModule;
            closeModuleEvent.Publish(payload);

            payload.ModuleName = FlareModuleIdentifier.IpoFeatureButtonsModule;
            closeModuleEvent.Publish(payload);

            // A separate object, so the false ShouldReset value leaves the first payload
            // untouched. The aggregated contacts service therefore receives two close events,
            // first with reset and then without.
            CloseModulePayload secondPayload = new CloseModulePayload();
            secondPayload.ShouldReset = false;
            secondPayload.ModuleName = FlareModuleIdentifier.IPOfficeAggregatedContactsServiceModule;
            closeModuleEvent.Publish(secondPayload);
        }

        private IEventAggregator eventAggregator;
        private ServicesChangedEvent configurationChanged;
        private OpenModuleEvent openModule;
        private CloseModuleEvent closeModuleEvent;
        private ConfigurationChangedPayload configurationChangedPayload = new ConfigurationChangedPayload();
        private OpenModulePayload openModulePayload = new OpenModulePayload();
    }
}
