/*
 * Subscribes to the Prism SessionServiceChangeEvent and checks what the proxy manager publishes
 * when a session proxy is added and when it is removed. The subscription runs on the publisher
 * thread and keeps a strong reference, so each publication reaches the list at once and the list
 * handler is not collected. The assertions can therefore read the list straight after the action,
 * or after pumping until the call ends.
 */
using System.Collections.Generic;
using System.Linq;
using Flare.Framework.Enums;
using Flare.Framework.Events;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using Xunit;

namespace DalteRix.Tests.Session
{
    /// <summary>
    /// The shell and the capability updaters hear of the sessions in use through
    /// SessionServiceChangeEvent.
    /// </summary>
    [Collection("ServiceLocator")]
    public class SessionChangeEventTests
    {
        [Fact]
        public void ANewCallIsAnnouncedWithItsProxy()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                List<SessionServiceChangeInfo> changes = new List<SessionServiceChangeInfo>();
                ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<SessionServiceChangeEvent>().Subscribe(changes.Add, ThreadOption.PublisherThread, true);

                // No call is placed: creating an empty session is enough to publish Added, and no
                // pumping is needed because delivery is synchronous.
                IFlareSession call = harness.ProxyManager.GetEmptySession();

                Assert.Same(call, changes.Single(c => c.Type == SessionServiceEventType.Added).Data);
                Assert.Contains(call, harness.ProxyManager.SessionsManaged);
            }
        }

        [Fact]
        public void AnEndedCallIsAnnouncedAsRemovedAndItsLineIsFree()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                ITwoPartySession call = harness.Call("2002");
                Assert.True(harness.Reached(call, SessionState.ESTABLISHED));
                // The subscription starts only after the call is established, so the changes made
                // while setting up the call stay out of the list, and the Single checks below see
                // only the end of the call.
                List<SessionServiceChangeInfo> changes = new List<SessionServiceChangeInfo>();
                ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<SessionServiceChangeEvent>().Subscribe(changes.Add, ThreadOption.PublisherThread, true);

                harness.Service.RequestEndSession(call, false);

                Assert.True(harness.Reached(call, SessionState.ENDED));
                // The Removed change carries the proxy, not the call object itself.
                Assert.Same(call.Proxy, changes.Single(c => c.Type == SessionServiceEventType.Removed).Data);
                Assert.DoesNotContain(call.Proxy, harness.ProxyManager.SessionsManaged);
                // All three lines (the default) are free again.
                Assert.Equal(3, changes.Single(c => c.Type == SessionServiceEventType.LinesAvailableChange).Data);
            }
        }
    }
}
