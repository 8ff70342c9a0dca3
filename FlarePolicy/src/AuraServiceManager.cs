/*
 * Publishes open-module requests for the Aura module set through the Prism event aggregator. Run
 * asks for call history, the instant message fan and the conference roster with ShouldReset false.
 * Reset asks again for call history and instant message with ShouldReset true and leaves the
 * roster alone. ConfigureContacts is empty, so contacts produce no event either way. One payload
 * object is mutated and republished for every request.
 */
using DalteRix.Client.Library.Events;
using Microsoft.Practices.Prism.Events;

namespace FlarePolicy
{
    public class AuraServiceManager : ServiceManager
    {
        public AuraServiceManager(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            servicesChanged = eventAggregator.GetEvent<ServicesChangedEvent>();
            // OpenModuleEvent resolves here to the library's event type through the using
            // directive, not to FlarePolicy.Events.OpenModuleEvent, whose namespace this file does
            // not import.
            guiModuleOpened = eventAggregator.GetEvent<OpenModuleEvent>();
        }

        public override void Run()
        {
            ConfigureCallHistory(false);          
            ConfigureInstantMessage(false);            
            ConfigureContacts(false);
            ConfigureConferenceRoster(false);
        }

        public override void Initialize() { }

        public override void Reset()
        {
            ConfigureCallHistory(true);
            ConfigureInstantMessage(true);            
            ConfigureContacts(true);
        }

        private void ConfigureInstantMessage(bool shouldReset)
        {
            // Both fields must be set before each Publish because the same payload object carries
            // every request.
            openModulePayload.ModuleName = FlareModuleIdentifier.InstantMessageFanModule;
            openModulePayload.ShouldReset = shouldReset;
            guiModuleOpened.Publish(openModulePayload);
        }

        private void ConfigureCallHistory(bool shouldReset)
        {
            openModulePayload.ModuleName = FlareModuleIdentifier.CallHistoryModule;
            openModulePayload.ShouldReset = shouldReset;
            guiModuleOpened.Publish(openModulePayload);
        }

        private void ConfigureConferenceRoster(bool shouldReset)
        {
            openModulePayload.ModuleName = FlareModuleIdentifier.ConferenceRosterViewModule;
            openModulePayload.ShouldReset = shouldReset;
            guiModuleOpened.Publish(openModulePayload);
        }

        private void ConfigureContacts(bool shouldReset)
        {
        }

        private IEventAggregator eventAggregator;
        private ServicesChangedEvent servicesChanged;
        private OpenModuleEvent guiModuleOpened;
        private ConfigurationChangedPayload servicesChangedPayload = new ConfigurationChangedPayload();
        private OpenModulePayload openModulePayload = new OpenModulePayload();
    }
}
