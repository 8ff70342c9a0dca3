using DalteRix.Tests.Session;
using Flare.Framework.Enums;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Xunit;

namespace DalteRix.Tests.AuditC
{
    /// <summary>
    /// A call placed the way the contacts, chat and history fans ask for it (their commands show
    /// message boxes, PresentationFramework types, so they do not run under Mono), through the
    /// session service and the engine class to the engine stand-in, which echoes the media type.
    /// </summary>
    [Collection("ServiceLocator")]
    public class InstantMessageCallTests
    {
        [Fact]
        public void AnAudioCallAskedForUnderTheFansNameIsPlacedAsAudio()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                // Outgoing sessions are refused for 1.5 s after the start.
                SessionHarness.PumpUntil(() => false, 1600);
                ITwoPartySession session = harness.Service.CreateOutgoingSession();
                harness.Service.RequestAddParticipant(session, harness.Service.CreateParticipant("2002", "2002", "Bob", null));
                harness.Service.RequestStartSession(session, CallingMode.AudioOnly);

                Assert.True(harness.Reached(session, SessionState.ESTABLISHED));
                Assert.False(session.IsVideo);
            }
        }
    }
}
