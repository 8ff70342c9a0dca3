/*
 * Uses the Prism event aggregator to open the contacts GUI module on Run. On Reset it first tells
 * the aggregated contacts service module that its configuration changed and then reopens the
 * contacts module. Run passes ShouldReset false, and Reset passes true to both. Each event type
 * has its own reused payload object.
 */
using DalteRix.Client.Library.Events;
using Microsoft.Practices.Prism.Events;

namespace FlarePolicy
{
    public class BaseFlareServiceManager : ServiceManager
    {
        public BaseFlareServiceManager(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            servicesChanged = eventAggregator.GetEvent<ServicesChangedEvent>();
            guiModuleOpened = eventAggregator.GetEvent<OpenModuleEvent>();
        }

        public override void Run()
        {
            ConfigureGuiComponents(false);
        }

        public override void Initialize() { }

        public override void Reset()
        {
            // The service event is published before the GUI event, so subscribers handling events
            // synchronously see the service reset before the contacts module is reopened.
            ConfigureServiceComponents(true);
            ConfigureGuiComponents(true);
        }

        private void ConfigureGuiComponents(bool shouldReset)
        {
            openModulePayload.ShouldReset = shouldReset;
            openModulePayload.ModuleName = FlareModuleIdentifier.ContactsModule;
            guiModuleOpened.Publish(openModulePayload);
        }

        private void ConfigureServiceComponents(bool shouldReset)
        {
            servicesChangedPayload.ShouldReset = shouldReset;
            servicesChangedPayload.ModuleName = FlareModuleIdentifier.AggregatedContactsServiceModule;
            servicesChanged.Publish(servicesChangedPayload);
        }

        private IEventAggregator eventAggregator;
        private ServicesChangedEvent servicesChanged;
        private OpenModuleEvent guiModuleOpened;
        private ConfigurationChangedPayload servicesChangedPayload = new ConfigurationChangedPayload();
        private OpenModulePayload openModulePayload = new OpenModulePayload();
    }
}
