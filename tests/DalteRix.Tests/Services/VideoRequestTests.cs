/*
 * Checks VideoService against a real SparkEngine connected to StandIn through WithStandIn, waiting
 * each time for the camera list that the engine reports. One test sends an escalation for a fake
 * session. It then waits until the engine's answer comes back to that session as a command
 * response. The other passes a camera choice and waits for the service to report it as selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalteRix.Tests.Session;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.Framework.Models;
using Flare.SessionService.Interfaces;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Services
{
    /// <summary>
    /// A video escalation asked of the video service goes to the engine stand-in as a change-video
    /// request, and the engine's answer is reported back to the session.
    /// </summary>
    [Collection("ServiceLocator")]
    public class VideoRequestTests
    {
        [Fact]
        public void EscalationIsSentToTheEngineAndItsAnswerReachesTheSession()
        {
            ServiceTestSupport.WithStandIn((engine, standIn, container) =>
            {
                List<BaseMessage> received = new List<BaseMessage>();
                // Collects the engine's messages so the test can count the change-video responses.
                engine.MessageReceived += (sender, e) => received.Add(e.msg);
                var service = new Flare.Services.VideoService.VideoService(Fake.Of<ISessionService>(), Fake.Of<ILogger>(), Fake.Of<IConfigurationService>());
                // The engine reports its cameras asynchronously, so the service is not used until
                // the expected camera shows up.
                Assert.True(SessionHarness.PumpUntil(() => service.AvailableCameras.Contains("Stand-in camera")));

                List<CommandBaseResponse> answers = new List<CommandBaseResponse>();
                // The fake session also implements ICommandResponseHandler, through which
                // HandleCommandRequestResponse delivers the engine's answer, kept in answers.
                var session = Fake.Of<IFlareSession>(new Dictionary<string, Func<object[], object>>
                {
                    { "get_ConnectionId", args => 7 },
                    { "HandleCommandRequestResponse", args => { answers.Add((CommandBaseResponse)args[0]); return null; } },
                }, typeof(ICommandResponseHandler));
                IFlareSession escalating = null;
                service.VideoEscalationRequested += (sender, e) => escalating = e.Value;

                // The setup asks for a single stream, described by one remote stream model.
                var setup = new VideoConferenceSetupModel(VideoSettingStreamCount.One, new List<VideoRemoteStreamModel> { new VideoRemoteStreamModel(1, 0, 0, 5) }, null);
                service.RequestEscalateVideo(session, setup);

                // VideoEscalationRequested is raised synchronously with the session passed in,
                // before any pumping.
                Assert.Same(session, escalating);
                Assert.True(SessionHarness.PumpUntil(() => answers.Any()));
                Assert.Equal(SparkResponseStatusType.IM_VIDEO_ESCALATED, answers.Single().ResponseType);
                // Exactly one change-video response came from the engine for the single
                // escalation.
                Assert.Single(received.OfType<ChangeSessionVideoResponse>());
            });
        }

        [Fact]
        public void CameraChosenWhileNoneIsSelectedBecomesTheSelectedOne()
        {
            ServiceTestSupport.WithStandIn((engine, standIn, container) =>
            {
                var service = new Flare.Services.VideoService.VideoService(Fake.Of<ISessionService>(), Fake.Of<ILogger>(), Fake.Of<IConfigurationService>());
                // The service learns the second camera from the engine before it can be chosen.
                Assert.True(SessionHarness.PumpUntil(() => service.AvailableCameras.Contains("Stand-in second camera")));

                // The settings page passes on the camera the user picked.
                service.SetActiveCamera("Stand-in second camera");

                // The selection is reported asynchronously, so the test waits for the selected
                // name.
                Assert.True(SessionHarness.PumpUntil(() => service.SelectedCameraName == "Stand-in second camera"));
            });
        }
    }
}
