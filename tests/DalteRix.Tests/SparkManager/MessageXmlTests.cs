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
        public void GetSettingsResponseKeepsEachParameterAndItsValueKind()
        {
            GetSettingsResponse response = new GetSettingsResponse
            {
                requestId = 3,
                data = new[]
                {
                    new Parameter { name = "SipDomain", value = new Value { stringValue = "example.com" } },
                    new Parameter { name = "VideoConferenceStreamCount", value = new Value { intValue = 2, intValueSpecified = true } }
                }
            };

            GetSettingsResponse parsed = Assert.IsType<GetSettingsResponse>(SparkEngine.ParseMessage(this.engine.SerializeAsXML(response)));

            Assert.Equal(3, parsed.requestId);
            Assert.Equal(0, parsed.statusCode);
            Assert.Equal(2, parsed.data.Length);
            Assert.Equal("SipDomain", parsed.data[0].name);
            Assert.Equal("example.com", parsed.data[0].value.stringValue);
            Assert.Equal("VideoConferenceStreamCount", parsed.data[1].name);
            Assert.Equal(2, parsed.data[1].value.intValue);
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

        [Fact]
        public void EventWithoutDeclarationOrNamespaceIsRead()
        {
            LoginStatusEvent parsed = Assert.IsType<LoginStatusEvent>(SparkEngine.ParseMessage("<LoginStatusEvent><registered>true</registered></LoginStatusEvent>"));

            Assert.True(parsed.registered);
        }

        [Fact]
        public void UnknownMessageNameGivesNull()
        {
            Assert.Null(SparkEngine.ParseMessage("<?xml version=\"1.0\"?><NoSuchEvent><x>1</x></NoSuchEvent>"));
        }
    }
}
