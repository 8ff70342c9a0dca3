using System.Collections.Generic;
using System.Linq;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.Framework.Models;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.VideoService.Interfaces;
using FlarePolicy;
using Microsoft.Practices.ServiceLocation;
using Moq;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Session
{
    /// <summary>
    /// The media of a running call: video escalation as the media window asks for it and the end
    /// of a web collaboration, each through the session service and the engine stand-in.
    /// </summary>
    [Collection("ServiceLocator")]
    public class MediaJobTests
    {
        [Fact]
        public void AddingVideoToACallSendsOneEscalationToTheEngine()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                IUnityContainer container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                // The harness registered a Moq mock here, so Mock.Get can add a setup to it that
                // gives the video service a single remote stream layout.
                IConfigurationService config = ServiceLocator.Current.GetInstance<IConfigurationService>();
                // As the media window manager does at start: the free windows' stream layout.
                Mock.Get(config).Setup(c => c.RemoteVideoStreams).Returns(new VideoConferenceSetupModel(VideoSettingStreamCount.One, new List<VideoRemoteStreamModel> { new VideoRemoteStreamModel(0, 0, 0, -1) }, null));
                var videoService = new Flare.Services.VideoService.VideoService(harness.Service, ServiceLocator.Current.GetInstance<ILogger>(), config);
                // This replaces the harness's mock IVideoService in the container, so anything
                // that resolves IVideoService from now on gets this instance.
                container.RegisterInstance<IVideoService>(videoService);
                int escalationsShown = 0;
                videoService.VideoEscalationRequested += (sender, e) => escalationsShown++;
                List<BaseMessage> received = new List<BaseMessage>();
                // The handler is attached before the call is placed, so no engine message is
                // missed.
                harness.Engine.MessageReceived += (sender, e) => received.Add(e.msg);
                ITwoPartySession call = harness.Call("2002");
                Assert.True(harness.Reached(call, SessionState.ESTABLISHED));

                // The media window's video button asks through the session's proxy.
                call.Proxy.AddVideoMedia();

                Assert.True(SessionHarness.PumpUntil(() => received.OfType<ChangeSessionVideoResponse>().Any()));
                // A condition that is never true keeps the dispatcher running for 300 ms more, so
                // a late second escalation would still be caught by Assert.Single.
                SessionHarness.PumpUntil(() => false, 300);
                Assert.Single(received.OfType<ChangeSessionVideoResponse>());
                Assert.Equal(1, escalationsShown);
            }
        }

        [Fact]
        public void EndingAWebCollaborationSendsTheEndRequest()
        {
            using (SessionHarness harness = new SessionHarness())
            {
                List<BaseMessage> received = new List<BaseMessage>();
                harness.Engine.MessageReceived += (sender, e) => received.Add(e.msg);
                var conference = new Mock<IAacConference>();
                // Only ConferenceId is set up, so every other member of the mock returns Moq's
                // default.
                conference.Setup(c => c.ConferenceId).Returns(12);

                harness.Service.RequestEndWebCollaboration(conference.Object);

                Assert.True(SessionHarness.PumpUntil(() => received.OfType<EndWebCollabResponse>().Any()));
            }
        }
    }
}
