using System;
using System.Collections.Generic;
using Flare.Framework.Enums;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.Prism.Events;
using SpotlightView.ViewModels;
using Xunit;

namespace DalteRix.Tests.Session
{
    /// <summary>
    /// Redial from the dial pad's view model into SessionService and the engine class. The Call
    /// handler places the call as the spotlight root panel does (its view model builds WPF
    /// views, so the test stands in for that one step).
    /// </summary>
    [Collection("ServiceLocator")]
    public class RedialTests
    {
        [Fact]
        public void RedialPlacesAnotherCallToTheLastDialedNumber()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                List<ITwoPartySession> calls = new List<ITwoPartySession>();
                DtmfKeyPadViewModel pad = new DtmfKeyPadViewModel(harness.Service);
                pad.CallClicked += (sender, e) => calls.Add(Place(harness, e));
                foreach (SessionDigit digit in new[] { SessionDigit.Two, SessionDigit.Zero, SessionDigit.Zero, SessionDigit.Two })
                {
                    pad.DigitPressedCommand.Execute(digit);
                }

                pad.CallCommand.Execute(null);
                Assert.True(harness.Reached(calls[0], SessionState.ESTABLISHED));
                Assert.True(pad.CanEnableRedialKey);
                pad.RedialCommand.Execute(null);
                pad.CallCommand.Execute(null);

                Assert.Equal(2, calls.Count);
                Assert.True(harness.Reached(calls[1], SessionState.ESTABLISHED));
                Assert.Equal("2002", calls[1].Participants[0].UriHandle);
            }
        }

        private static ITwoPartySession Place(SessionHarness harness, DataEventArgs<Tuple<CallingMode, string>> e)
        {
            SessionHarness.PumpUntil(() => false, 1600);
            ITwoPartySession session = harness.Service.CreateOutgoingSession();
            harness.Service.RequestAddParticipant(session, harness.Service.CreateParticipant(e.Value.Item2, " ", null));
            harness.Service.RequestStartSession(session, e.Value.Item1);
            return session;
        }
    }
}
