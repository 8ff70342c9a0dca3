using System.Collections.Generic;
using DalteRix.Tests.Services;
using Flare.Framework.Base;
using Flare.Framework.Commands;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.SessionService.Interfaces;
using Moq;
using SparkManager;
using Xunit;

namespace DalteRix.Tests.Framework
{
    /// <summary>
    /// A refused outgoing call is reported as failed and the session keeps its connection id
    /// (an accepted one takes the engine's, see Session/CallTests).
    /// </summary>
    [Collection("ServiceLocator")]
    public class CreateSessionResponseTests
    {
        [Fact]
        public void ARefusedCallKeepsTheSessionsConnectionId()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            ServiceTestSupport.Container(support.ScriptedEngine);
            Mock<ITwoPartySession> session = new Mock<ITwoPartySession>();
            session.SetupProperty(s => s.ConnectionId, 5);
            session.Setup(s => s.Participants).Returns(new List<IParticipant> { Mock.Of<IParticipant>(p => p.UriHandle == "2002") });
            Mock<ICommandResponseHandler> handler = new Mock<ICommandResponseHandler>();
            CreateP2PSessionCommand command = new CreateP2PSessionCommand(session.Object, true, handler.Object);

            command.ExecuteNext();
            support.Raise(new CreateSessionResponse { requestId = command.RequestId, connectionId = 9, statusCode = (int)ReturnCode.RC_FAILED });

            Assert.Equal(5, session.Object.ConnectionId);
            handler.Verify(h => h.HandleCommandRequestResponse(It.Is<CommandBaseResponse>(r => r.ResponseType == SparkResponseStatusType.CreateP2PSessionReqFailed)), Times.Once());
        }
    }
}
