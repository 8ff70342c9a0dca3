/*
 * Checks that the IP Office service manager publishes open, services-changed and close events for
 * its modules in a fixed order on Run and on Reset. The constructor subscribes one handler to each
 * of the three event types on a private aggregator. Each handler appends a line of text to a
 * shared list, so the list records the order of publication. The test compares that list with an
 * expected sequence after each call.
 */
using System.Collections.Generic;
using DalteRix.Client.Library.Events;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace DalteRix.Tests.Policy
{
    /// <summary>
    /// Each service manager opens, resets or closes its own list of modules, in order.
    /// </summary>
    public class ServiceManagerTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own aggregator and an
        /// empty list.
        /// </summary>
        private readonly EventAggregator eventAggregator = new EventAggregator();
        private readonly List<string> published = new List<string>();

        public ServiceManagerTests()
        {
            // Each line is the event word, then the module name, then " reset" when ShouldReset is
            // set, for example "open IPOContactsModule reset".
            this.eventAggregator.GetEvent<OpenModuleEvent>().Subscribe(p => this.published.Add("open " + p.ModuleName + (p.ShouldReset ? " reset" : string.Empty)));
            this.eventAggregator.GetEvent<ServicesChangedEvent>().Subscribe(p => this.published.Add("services " + p.ModuleName + (p.ShouldReset ? " reset" : string.Empty)));
            this.eventAggregator.GetEvent<CloseModuleEvent>().Subscribe(p => this.published.Add("close " + p.ModuleName + (p.ShouldReset ? " reset" : string.Empty)));
        }

        [Fact]
        public void IPOfficeManagerOpensItsModulesWithResetAndClosesThemOnReset()
        {
            IPOfficeServiceManager manager = new IPOfficeServiceManager(this.eventAggregator);
            manager.Run();
            Assert.Equal(
                new[]
                {
                    "open IPOContactsModule reset",
                    "services IPOfficeAggregatedContactsServiceModule reset", "services IPOfficePresenceServiceModule reset", "services IPOfficeInstantMessageServiceModule reset",
                    "services IPOfficeCallHistoryServiceModule reset", "services OnexPServiceModule reset",
                    "open InstantMessageFanModule reset", "open CallHistoryModule reset", "open ConferenceRosterViewModule reset", "open IpoFeatureButtonsModule reset",
                    "open IpoCompactInstantMessagingModule reset", "open IpoUserStatusCompositeModule reset", "open IpoFanCompositeModule reset", "open IpoConversationModule reset"
                },
                this.published);

            // Clearing drops the lines from Run, so the next assertion sees only what Reset
            // publishes.
            this.published.Clear();
            manager.Reset();
            // Reset is expected to publish close events only, and the last one closes the
            // aggregated contacts service module a second time without the reset flag.
            Assert.Equal(
                new[]
                {
                    "close IPOfficeAggregatedContactsServiceModule reset", "close IPOfficeCallHistoryServiceModule reset", "close IPOfficeInstantMessageServiceModule reset",
                    "close IPOfficePresenceServiceModule reset", "close IPOContactsModule reset", "close IpoFeatureButtonsModule reset", "close IPOfficeAggregatedContactsServiceModule"
                },
                this.published);
        }
    }
}
