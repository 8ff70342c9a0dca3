/*
 * Exercises AdapterService.ChangePassword over a scripted engine, whose sent messages the tests
 * read back from support.Sent. Adapter builds the service with a configuration whose client config
 * is the very object the test holds, so a stored password shows up in clientConfig.Password.
 * Raising a portal login status with code 0 marks the portal as connected before the change, and
 * the theory leaves that step out only for its last case. An accepted change sends one
 * SetSettingsRequest that carries the new password in two settings. A rejected change sends none
 * and leaves the old password in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.LoginService.Interfaces;
using Flare.OnexPService.Service;
using SparkManager;
using Xunit;
using ClientConfig = Flare.ConfigurationService.Service.ClientConfig;

namespace DalteRix.Tests.Services
{
    /// <summary>
    /// Change password (job 5) through the adapter service and the engine.
    /// </summary>
    [Collection("ServiceLocator")]
    public class AdapterTests
    {
        [Fact]
        public void PasswordChangeIsStoredInTheEngine()
        {
            ServiceTestSupport support = new ServiceTestSupport();
            ClientConfig clientConfig = new ClientConfig { Password = "1234" };
            AdapterService adapter = Adapter(support, clientConfig);
            // Status code 0 is the portal login that the change needs; without it, the theory's
            // last case expects GeneralError.
            support.Raise(new OneXPortalLoginStatusEvent { statusCode = 0 });

            Assert.Equal(ChangePasswordCode.CHANGE_PASSWORD_OK, adapter.ChangePassword("1234", "Secret9"));

            // Single also proves that the change went out as exactly one settings request.
            Parameter[] data = support.Sent.OfType<SetSettingsRequest>().Single().data;
            Assert.Equal("Secret9", data.Single(p => p.name == "OneXPortalPassword").value.stringValue);
            Assert.Equal("Secret9", data.Single(p => p.name == "SipUserPassword").value.stringValue);
            Assert.Equal("Secret9", clientConfig.Password);
        }

        /// <summary>
        /// The cases in order are a wrong old password, a new password equal to the old one, a
        /// two-character password under the minimum, a 32-character one over the maximum, and no
        /// portal login at all.
        /// </summary>
        [Theory]
        [InlineData(true, "9999", "Secret9", ChangePasswordCode.CHANGE_PASSWORD_ERROR_USER_NOT_VALID)]
        [InlineData(true, "1234", "1234", ChangePasswordCode.CHANGE_PASSWORD_MATCHING_POLICY_FAILED)]
        [InlineData(true, "1234", "12", ChangePasswordCode.CHANGE_PASSWORD_POLICY_MIN_LENGTH_NEW_PASSWORD)]
        [InlineData(true, "1234", "12345678901234567890123456789012", ChangePasswordCode.CHANGE_PASSWORD_POLICY_MAX_LENGTH_NEW_PASSWORD)]
        [InlineData(false, "1234", "Secret9", ChangePasswordCode.GeneralError)]
        public void RejectedPasswordChangeSendsNothing(bool portalConnected, string oldPassword, string newPassword, ChangePasswordCode expected)
        {
            ServiceTestSupport support = new ServiceTestSupport();
            ClientConfig clientConfig = new ClientConfig { Password = "1234" };
            AdapterService adapter = Adapter(support, clientConfig);
            if (portalConnected)
            {
                support.Raise(new OneXPortalLoginStatusEvent { statusCode = 0 });
            }

            Assert.Equal(expected, adapter.ChangePassword(oldPassword, newPassword));
            Assert.Empty(support.Sent.OfType<SetSettingsRequest>());
            Assert.Equal("1234", clientConfig.Password);
        }

        private static AdapterService Adapter(ServiceTestSupport support, IClientConfig clientConfig)
        {
            ServiceTestSupport.Container(support.ScriptedEngine);
            // The getter of OnexPServerClientConfig answers with the test's own object, so
            // whatever the adapter writes lands where the assertions read.
            IConfigurationService config = Fake.Of<IConfigurationService>(new Dictionary<string, Func<object[], object>>
            {
                { "get_OnexPServerClientConfig", args => clientConfig },
            });
            return new AdapterService(Fake.Of<ILoginService>(), config, Fake.Of<ILogger>());
        }
    }
}
