using System.Collections.Generic;
using System.Linq;
using Flare.Framework.Enums;
using Flare.Framework.Events;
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

                IFlareSession call = harness.ProxyManager.GetEmptySession();

                Assert.Same(call, changes.Single(c => c.Type == SessionServiceEventType.Added).Data);
                Assert.Contains(call, harness.ProxyManager.SessionsManaged);
            }
        }
    }
}
