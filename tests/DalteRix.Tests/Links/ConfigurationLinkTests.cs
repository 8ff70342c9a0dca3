using System.Collections.Generic;
using System.Json;
using System.Reflection;
using MainFlareView;
using Xunit;

namespace DalteRix.Tests.Links
{
    /// <summary>
    /// A dalterix:config link's JSON, read as URIHandler.ConfigFlare reads it (the download, the
    /// confirmation box and the hand-over to the configuration service need WPF, which Mono lacks;
    /// the readers they call don't).
    /// </summary>
    public class ConfigurationLinkTests
    {
        [Fact]
        public void TheUserIdAndTheSipControllerAreReadAsText()
        {
            JsonValue response = JsonValue.Parse("{ \"accounts\": [ { \"userid\": \"2044\", \"signaling\": { \"address\": \"sip.example.test\", \"port\": 5061, \"domain\": \"example.test\", \"protocol\": \"tls\" } } ] }");
            var baseAccount = (JsonObject)((JsonArray)response["accounts"])[0];
            var parameters = new Dictionary<string, string>();

            Read("GetUserIdConfig", parameters, baseAccount);
            Read("GetSipConfiguration", parameters, baseAccount);

            Assert.Equal("2044", parameters["SipUserAccount"]);
            Assert.Equal("sip.example.test:5061;transport=tls", parameters["SipControllerList"]);
            Assert.Equal("example.test", parameters["SipDomain"]);
        }

        private static void Read(string reader, Dictionary<string, string> parameters, JsonObject baseAccount)
        {
            typeof(URIHandler).GetMethod(reader, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { parameters, baseAccount });
        }
    }
}
