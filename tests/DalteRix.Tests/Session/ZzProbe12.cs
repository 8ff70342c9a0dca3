using System;
using System.Linq;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service;
using SparkManager;
using Xunit;
using Xunit.Abstractions;

namespace DalteRix.Tests.Session
{
    [Collection("ServiceLocator")]
    public class ZzProbe12
    {
        private readonly ITestOutputHelper output;
        public ZzProbe12(ITestOutputHelper output) { this.output = output; }

        private void Dump(SessionHarness harness)
        {
            foreach (var st in harness.States) output.WriteLine("S " + st.Session.GetType().Name + "#" + st.Session.GetHashCode() + " " + st.CurrentState);
        }

        [Fact]
        public void ProbeMerge()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                harness.Engine.MessageReceived += (s, e) => output.WriteLine("RX " + e.msg.GetType().Name + " " + ((e.msg as BaseResponse) != null ? ((BaseResponse)e.msg).statusCode.ToString() : ""));
                ITwoPartySession a = harness.Call("2002");
                Assert.True(harness.Reached(a, SessionState.ESTABLISHED));
                ITwoPartySession b = harness.Call("2003");
                Assert.True(harness.Reached(b, SessionState.ESTABLISHED));
                SessionProxy proxy = (SessionProxy)a.Proxy;
                a.Merge(b);
                SessionHarness.PumpUntil(() => false, 2500);
                output.WriteLine("cur=" + proxy.CurrentSession.GetType().Name + " managed=" + harness.ProxyManager.SessionsManaged.Count);
                var conf = proxy.CurrentSession as IAacConference;
                if (conf != null) foreach (var p in conf.Participants) output.WriteLine("P " + p.UriHandle + " st=" + p.ParticipationState);
                Dump(harness);
            }
        }

        [Fact]
        public void ProbeTransfer()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                harness.Engine.MessageReceived += (s, e) => output.WriteLine("RX " + e.msg.GetType().Name + " " + ((e.msg as BaseResponse) != null ? ((BaseResponse)e.msg).statusCode.ToString() : ""));
                ITwoPartySession a = harness.Call("2002");
                Assert.True(harness.Reached(a, SessionState.ESTABLISHED));
                ITwoPartySession b = harness.Call("2003");
                Assert.True(harness.Reached(b, SessionState.ESTABLISHED));
                output.WriteLine("a=" + a.GetHashCode() + " b=" + b.GetHashCode());
                a.Transfer(b);
                SessionHarness.PumpUntil(() => false, 2500);
                output.WriteLine("managed=" + harness.ProxyManager.SessionsManaged.Count + " active=" + harness.Service.HasActiveSession());
                Dump(harness);
                ITwoPartySession c = harness.Call("2004");
                Assert.True(harness.Reached(c, SessionState.ESTABLISHED));
                output.WriteLine("c=" + c.GetHashCode());
                c.BlindTransfer("2009");
                SessionHarness.PumpUntil(() => false, 2500);
                output.WriteLine("managed=" + harness.ProxyManager.SessionsManaged.Count + " active=" + harness.Service.HasActiveSession());
                Dump(harness);
            }
        }
    }
}
