using System;
using System.Collections.Generic;
using DalteRix.Tests.Services;
using DalteRix.Tests.Session;
using Flare.Framework.Base;
using Flare.Framework.Commands;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Framework
{
    /// <summary>
    /// A command sends its request through the container's engine and reports the engine's
    /// response for that request, once, to its handler.
    /// </summary>
    [Collection("ServiceLocator")]
    public class CommandResponseTests : ICommandResponseHandler
    {
        private readonly List<CommandBaseResponse> responses = new List<CommandBaseResponse>();

        void ICommandResponseHandler.HandleCommandRequestResponse(CommandBaseResponse requestResponse)
        {
            this.responses.Add(requestResponse);
        }

        [Fact]
        public void DeviceMuteIsSentToTheEngineAndItsAnswerReachesTheHandlerOnce()
        {
            this.RunWithEngine(engine =>
            {
                DeviceMuteCommand command = new DeviceMuteCommand(false, this);
                command.ExecuteNext();

                Assert.True(SessionHarness.PumpUntil(() => this.responses.Count > 0));
                CommandBaseResponse response = Assert.Single(this.responses);
                Assert.Same(command, response.ResponseContext);
                Assert.Equal(SparkResponseStatusType.DeviceMuteReqSuccess, response.ResponseType);

                engine.OnReceivedMessage(this, new ReceivedEventArgs(new MuteAdaptorResponse { requestId = command.RequestId }));
                Assert.Single(this.responses);
            });
        }

        [Fact]
        public void ARefusedRequestIsReportedAsFailureAndOtherResponsesAreIgnored()
        {
            this.RunWithEngine(engine =>
            {
                DeviceUnmuteCommand command = new DeviceUnmuteCommand(false, this);
                command.ExecuteNext();

                engine.OnReceivedMessage(this, new ReceivedEventArgs(new UnmuteAdaptorResponse { requestId = command.RequestId + 1000 }));
                Assert.Empty(this.responses);
                engine.OnReceivedMessage(this, new ReceivedEventArgs(new UnmuteAdaptorResponse { requestId = command.RequestId, statusCode = (int)ReturnCode.RC_CERT_FAIL }));

                CommandBaseResponse response = Assert.Single(this.responses);
                Assert.Equal(SparkResponseStatusType.DeviceUnmuteReqFailed, response.ResponseType);
                // The stand-in's own (successful) answer comes later and is no longer listened to.
                SessionHarness.PumpUntil(() => false, 300);
                Assert.Single(this.responses);
            });
        }

        private void RunWithEngine(Action<SparkEngine> test)
        {
            ServiceTestSupport.WithStandIn((engine, standIn, container) =>
            {
                Assert.True(engine.Connected);
                test(engine);
            });
        }
    }
}
