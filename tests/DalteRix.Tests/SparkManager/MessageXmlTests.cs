using SparkManager;
using Xunit;

namespace DalteRix.Tests.Spark
{
    /// <summary>
    /// Messages written by SparkManager's own serialisers and read back by the engine's parser.
    /// </summary>
    public class MessageXmlTests
    {
        private readonly IEngine engine = new SparkEngine();

        [Fact]
        public void LoginRequestRoundTripsUnderItsClassName()
        {
            string xml = this.engine.SerializeAsXML(new LoginRequest { requestId = 7, username = "2001", password = "pw", forceLogin = true, networkRegion = 1, networkRegionSpecified = true });

            Assert.Contains("<LoginRequest xmlns=\"http://www.galdevia.com/schemas/UISchema.xsd\">", xml);
            LoginRequest parsed = Assert.IsType<LoginRequest>(SparkEngine.ParseMessage(xml));
            Assert.Equal(7, parsed.requestId);
            Assert.Equal("2001", parsed.username);
            Assert.Equal("pw", parsed.password);
            Assert.True(parsed.forceLogin);
            Assert.Equal(1, parsed.networkRegion);
        }

        [Fact]
        public void EstablishedEventCarriesConnectionAndMediaTypeByName()
        {
            string xml = this.engine.SerializeAsXML(new EstablishedEvent { connectionId = 11, remoteUserName = "Bob Baker", lineId = 1, mediaType = MediaType.TYPE.AUDIO });

            Assert.Contains("<mediaType>audio</mediaType>", xml);
            EstablishedEvent parsed = Assert.IsType<EstablishedEvent>(SparkEngine.ParseMessage(xml));
            Assert.Equal(11, parsed.connectionId);
            Assert.Equal("Bob Baker", parsed.remoteUserName);
            Assert.Equal(MediaType.TYPE.Audio, parsed.mediaType);
        }
    }
}
