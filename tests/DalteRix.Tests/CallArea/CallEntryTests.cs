using System.Collections.Generic;
using System.Linq;
using DalteRix.Tests.Session;
using Flare.ConfigurationService.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using MainFlareView.ViewModels;
using Microsoft.Practices.ServiceLocation;
using Moq;
using SparkManager;
using SpotlightView.Enums;
using SpotlightView.ViewModels;
using Xunit;

namespace DalteRix.Tests.CallArea
{
    /// <summary>
    /// The call area's entries as their views bind them (the dial pad's keys, the voice mail
    /// button), through SessionService and the engine class against the engine stand-in.
    /// </summary>
    [Collection("ServiceLocator")]
    public class CallEntryTests
    {
        [Fact]
        public void PadKeysAreShownWhileDialingAndSentAsTonesOnceThePadIsOpenOnACall()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                List<SendDTMFResponse> tones = new List<SendDTMFResponse>();
                harness.Engine.MessageReceived += (sender, e) => { if (e.msg is SendDTMFResponse) tones.Add((SendDTMFResponse)e.msg); };
                ITwoPartySession session = harness.Call("2002");
                Assert.True(harness.Reached(session, SessionState.ESTABLISHED));
                DtmfKeyPadViewModel pad = new DtmfKeyPadViewModel(harness.Service);

                // Dialing: the key is only shown.
                pad.DigitPressedCommand.Execute(SessionDigit.Five);
                Assert.Equal("5", pad.DisplayText);

                // The spotlight's dial pad button on a call: SpotlightRootPanelViewModel.FadeInDtmfKeyPad(KeyPad, session).
                pad.SessionInMainSpotlight = session;
                pad.ClearDigits();
                pad.ActivateDialingMode(DialingMode.KeyPad);
                pad.DigitPressedCommand.Execute(SessionDigit.Five);
                pad.DigitPressedCommand.Execute(SessionDigit.Pound);

                Assert.Equal("5#", pad.DisplayText);
                Assert.True(SessionHarness.PumpUntil(() => tones.Count == 2));
                Assert.False(pad.CanEnableCallingKeys);
            }
        }

        [Fact]
        public void TheVoiceMailButtonCallsTheMessagingService()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                // The messaging number as the configuration service reads it from the engine.
                Mock<IConfigurationService> config = new Mock<IConfigurationService>();
                config.Setup(c => c.GetSettingByName("MessagingAppPhoneNumber")).Returns(new Value { stringValue = "8000" });
                ServiceLocator.Current.GetInstance<IUnityContainer>().RegisterInstance<IConfigurationService>(config.Object);
                SessionHarness.PumpUntil(() => false, 1600);

                new VoiceMailViewModel().DialMessagingServiceCommand.Execute();

                Assert.True(SessionHarness.PumpUntil(() => harness.States.Any(e => e.CurrentState == SessionState.ESTABLISHED)));
                IFlareSession call = harness.States.First(e => e.CurrentState == SessionState.ESTABLISHED).Session;
                Assert.Equal("8000", call.Participants.Single().UriHandle);
                Assert.False(call.IsVideo);
            }
        }
    }
}
