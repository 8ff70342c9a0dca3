using System.Collections.Generic;
using System.Linq;
using DalteRix.Tests.Session;
using Flare.ConfigurationService.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using MainFlareView.ViewModels;
using Microsoft.Practices.ServiceLocation;
using SparkManager;
using SpotlightView.Enums;
using SpotlightView.ViewModels;
using Xunit;
using ConfigurationService = Flare.ConfigurationService.Service.ConfigurationService;

namespace DalteRix.Tests.CallArea
{
    /// <summary>
    /// The call area's entries as their views bind them (the dial pad's keys, the voice mail
    /// button, the volume keys), through SessionService, the configuration service and the engine
    /// class against the engine stand-in.
    /// </summary>
    [Collection("ServiceLocator")]
    public class CallEntryTests
    {
        /// <summary>
        /// Before the pad is tied to a call, a key only changes the display. Once
        /// SessionInMainSpotlight is set and the pad is in KeyPad mode, each key is also sent to
        /// the engine as a tone.
        /// </summary>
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
                // Clears the "5" from the dialing step, so the display below holds only the keys
                // pressed on the call.
                pad.ClearDigits();
                pad.ActivateDialingMode(DialingMode.KeyPad);
                pad.DigitPressedCommand.Execute(SessionDigit.Five);
                pad.DigitPressedCommand.Execute(SessionDigit.Pound);

                Assert.Equal("5#", pad.DisplayText);
                // Two keys were pressed on the call, so two tones are awaited.
                Assert.True(SessionHarness.PumpUntil(() => tones.Count == 2));
                // The calling keys stay off while the pad belongs to a call.
                Assert.False(pad.CanEnableCallingKeys);
            }
        }

        [Fact]
        public void TheVoiceMailButtonCallsTheEnginesMessagingNumber()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                StartConfiguration();
                // The condition never holds, so this always pumps for the full 1600 before the
                // button is used.
                SessionHarness.PumpUntil(() => false, 1600);

                new VoiceMailViewModel().DialMessagingServiceCommand.Execute();

                Assert.True(SessionHarness.PumpUntil(() => harness.States.Any(e => e.CurrentState == SessionState.ESTABLISHED)));
                IFlareSession call = harness.States.First(e => e.CurrentState == SessionState.ESTABLISHED).Session;
                // The call goes to the messaging number read from the engine, as an audio call.
                Assert.Equal("2999", call.Participants.Single().UriHandle);
                Assert.False(call.IsVideo);
            }
        }

        /// <summary>
        /// One step is 10: the active speaker goes from 50 to 60, then two steps down give 40.
        /// </summary>
        [Fact]
        public void VolumeKeysStepTheActiveDevicesFromTheSpeakersVolume()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                IConfigurationService config = StartConfiguration();
                VolumeViewModel volume = new VolumeViewModel();

                // ImmersiveView on Ctrl+Shift+Up, then Ctrl+Shift+Down twice.
                volume.StepVolume(1);
                // Waits for 60 before stepping down, so the next steps start from the speaker's
                // new volume.
                Assert.True(SessionHarness.PumpUntil(() => config.AudioSettings.SpeakerDevices.Single(d => d.state).volume == 60));
                volume.StepVolume(-1);
                volume.StepVolume(-1);

                // The active ringer follows the steps too and ends at the same 40.
                Assert.True(SessionHarness.PumpUntil(() => config.AudioSettings.RingerDevices.Single(d => d.state).volume == 40));
                Assert.Equal(40, volume.Volume);
                // The inactive speaker keeps 50, so only active devices are stepped.
                Assert.Equal(50, config.AudioSettings.SpeakerDevices.Single(d => !d.state).volume);
            }
        }

        /// <summary>
        /// The configuration service as the program has it: in the container, started against the
        /// engine, with the engine's settings and audio devices read.
        /// </summary>
        private static IConfigurationService StartConfiguration()
        {
            ConfigurationService config = new ConfigurationService();
            List<string> added = new List<string>();
            // Handlers are attached before Start so that no setting added during start is missed.
            config.SettingAdded += (sender, e) => added.Add(e.SettingName);
            config.SettingUpdated += (sender, e) => { };
            config.ConfigSvcStateChanged += (sender, e) => { };
            // Put in the container behind the global service locator, so a lookup of
            // IConfigurationService gets this instance.
            ServiceLocator.Current.GetInstance<IUnityContainer>().RegisterInstance<IConfigurationService>(config);
            config.Start("en");
            // Waits until both settings these tests read, the audio devices and the messaging
            // number, have been added.
            Assert.True(SessionHarness.PumpUntil(() => added.Contains("AudioSettings") && added.Contains("MessagingAppPhoneNumber")));
            return config;
        }
    }
}
